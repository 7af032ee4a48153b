/*
 * Collects search criteria, runs a SearchService query on a worker thread and sends each hit both
 * to the main form's image list and to a result list view. The criteria are content text, a
 * file-name part, a folder, the author, when the file was annotated and the search mode. The
 * search button starts the thread. The search method reads the controls through Invoke, empties
 * the main form's Images, calls the service, and then resets the buttons and possibly the old
 * list. The service's ItemFound, ProcessFile and ProcessDirectory events are marshalled back to
 * the control's thread before they touch any control. Selecting a result row sets the main form's
 * ImageIndex, which relies on both lists being filled in the same order.
 */
namespace pink.main
{
  using System;
  using System.Drawing;
  using System.IO;
  using Infragistics.Win;
  using Infragistics.Win.Misc;
  using Infragistics.Win.UltraWinEditors;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Threading;

  /// <summary>
  /// Summary description for SearchDialog.
  /// </summary>
  public class SearchDialogLandscape : System.Windows.Forms.UserControl
  {
    #region Private Fields
    /// <summary>
    /// One service instance serves every search. Its three events are wired once in the
    /// constructor, and btnStop_Click sets its SearchStopped flag.
    /// </summary>
    private SearchService _searchService = new SearchService();
    /// <summary>
    /// Set true just before the worker thread starts and false in the search method's final Invoke.
    /// btnStop_Click reads it to decide whether to ask the service to stop.
    /// </summary>
    private bool _searchRunning = false;
    /// <summary>
    /// Each click on Search replaces this with a new thread that runs the search method.
    /// </summary>
    private Thread _searchThread = null;
    /// <summary>
    /// The three animators are created in the constructor after InitializeComponent, because the
    /// panels and header labels they wrap exist only from then on.
    /// </summary>
    private pink.controls.OpenShutAnimator osaAuthor;
    private pink.controls.OpenShutAnimator osaAnnotatedWhen;
    private pink.controls.OpenShutAnimator osaOtherOptions;
    private System.Windows.Forms.Panel panelHost;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.Panel panelSearchLandscapeImpl;
    private System.Windows.Forms.Panel panelFoundItems;
    private System.Windows.Forms.ListView lvFoundItems;
    private Infragistics.Win.Misc.UltraLabel labelFoundItems;
    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.Label labelProgress;
    private Infragistics.Win.Misc.UltraButton btnSearch;
    private Infragistics.Win.Misc.UltraButton btnStop;
    private System.Windows.Forms.Panel panelSearchOtherOptions;
    private System.Windows.Forms.Panel panelOtherOptionsSearchType;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet optOtherOptionsSearchType;
    private Infragistics.Win.Misc.UltraLabel labelOtherOptions;
    private System.Windows.Forms.Panel panelSearchAnnotationModified;
    private System.Windows.Forms.Panel panelSearchAnnotationModifiedOptions;
    private System.Windows.Forms.Panel panelDate;
    private Infragistics.Win.Misc.UltraLabel labelSearchDateFrom;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteSearchDateFrom;
    private Infragistics.Win.Misc.UltraLabel labelSearchDateTo;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteSearchDateTo;
    private System.Windows.Forms.Panel panelAnnotatedWhen;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet optAnnotatedWhen;
    private Infragistics.Win.Misc.UltraLabel labelSearchAnnotationModifiedHeader;
    private System.Windows.Forms.Panel panelSearchAuthor;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbOtherAuthor;
    private System.Windows.Forms.Panel panelSearchAuthorOptions;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet optAuthor;
    private Infragistics.Win.Misc.UltraLabel labelSearchAuthorHeader;
    private System.Windows.Forms.Panel panelLookIn;
    private Infragistics.Win.Misc.UltraButton btnLookIn;
    private Infragistics.Win.Misc.UltraLabel labelSearchLookIn;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbSearchFilePart;
    private Infragistics.Win.Misc.UltraLabel labelSearchFilePart;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor tbSearchContent;
    private Infragistics.Win.Misc.UltraLabel labelSearchContent;
    private Infragistics.Win.Misc.UltraLabel labelSearchTitle;
    private System.Windows.Forms.ColumnHeader colFileName;
    private System.Windows.Forms.ColumnHeader colFilePath;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ComboBox lookInCbx;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Set from outside through CallingForm. The search method, ItemFound and row selection use it
    /// without a null check, so it must be set before a search starts or a row is selected.
    /// </summary>
    private FormMain _callingForm = null;
    /// <summary>
    /// Updated on every MouseMove over the result list and read by setToolTipListResults, since
    /// hovering gives no position of its own.
    /// </summary>
    private Point _lastListResultsPosition;

    #endregion
    

    #region Public Construction

    public SearchDialogLandscape()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // The indexing catalog name comes from the preferences, with "System" as the default.
      _searchService.IndexCatalog = (string) pink.controls.PreferencesManager.Instance.GetValue("Search", "Catalog", "System");
      // These handlers are raised from the worker thread during a search, and each one re-invokes
      // itself on the control's thread.
      _searchService.ItemFound += new OnItemFound(SearchService_ItemFound);
      _searchService.ProcessDirectory += new OnProcessDirectory(SearchService_ProcessDirectory);
      _searchService.ProcessFile += new OnProcessFile(SearchService_ProcessFile);
      // Index 1 is "AllAuthors" in the designer's order, so by default sAuthor stays null and no
      // author filter is passed to the service.
      optAuthor.CheckedIndex = 1;
      // Index 0 is "Unknown", which leaves dateFrom and dateTo at MinValue and MaxValue in the
      // search method.
      optAnnotatedWhen.CheckedIndex = 0;
      // Index 0 is "SequentialSearch", so a new dialog searches sequentially and btnSearch_Click's
      // wildcard notice applies.
      optOtherOptionsSearchType.CheckedIndex = 0;
      // Setup look in combo box
      lookInCbx.Items.Add("My Pictures");
      // The order of these three items fixes slots 0 to 2 in addLastSearchPath, and their texts
      // are what getLookInPath matches.
      lookInCbx.Items.Add("My Files");
      lookInCbx.Items.Add("Current Picture Directory");
      // The last searched folder defaults to My Pictures when no preference exists.
      string lastSearchPath = (string) pink.controls.PreferencesManager.Instance.GetValue(
        "Internal", "SearchLookInPath", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
      // Must run after the three fixed items exist, because it compares by slot position and may
      // append a fourth item.
      addLastSearchPath(lastSearchPath);
      osaAuthor = new pink.controls.OpenShutAnimator(
        panelSearchAuthor, labelSearchAuthorHeader, 
        pink.controls.OpenDirection.Down, pink.controls.ButtonPosition.Right);
      osaAnnotatedWhen = new pink.controls.OpenShutAnimator(
        panelSearchAnnotationModified, labelSearchAnnotationModifiedHeader,
        pink.controls.OpenDirection.Down, pink.controls.ButtonPosition.Right);
      osaOtherOptions = new pink.controls.OpenShutAnimator(
        panelSearchOtherOptions, labelOtherOptions,
        pink.controls.OpenDirection.Down, pink.controls.ButtonPosition.Right);
      // Each section starts shut. Only the author section has unfolding explicitly allowed.
      osaAuthor.UnfoldSuppressed = false;
      osaAuthor.Shut();
      osaAnnotatedWhen.Shut();
      osaOtherOptions.Shut();
      btnStop.Enabled = false;
      // These calls sync the enabled state of the date editors and the author box with the checked
      // indices set above.
      optAnnotatedWhen_ValueChanged(this, new EventArgs());
      optAuthor_ValueChanged(this, new EventArgs());
      // These values override the tooltip delays set in InitializeComponent.
      toolTip.AutoPopDelay = 6000;
      toolTip.InitialDelay = 1000;
      toolTip.ReshowDelay  = 500;
      toolTip.ShowAlways = true;
    }

    /// <summary>
    /// The designer container owns the tooltip. The child controls are disposed through
    /// base.Dispose as members of the control tree.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion


    #region Public Properties

    public FormMain CallingForm
    {
      set { _callingForm = value; }
      get { return _callingForm; }
    }

    /// <summary>
    /// Maps straight onto the search button, which the search method also re-enables when it ends.
    /// </summary>
    public bool SearchEnabled
    {
      set { btnSearch.Enabled = value; }
      get { return btnSearch.Enabled; }
    }
    #endregion
    

    #region Private Methods
    /// <summary>
    /// Slots 0 to 2 are the fixed choices. They are compared by the folder they resolve to, not by
    /// their text. Slot 3 onward holds the single custom path. A path that matches nothing
    /// overwrites slot 3, or is appended when only the three fixed slots exist. For example, with 3
    /// items and no match, the path is added as item 3 and selected. All comparisons ignore case.
    /// </summary>
    private void addLastSearchPath(string lastSearchPath)
    {
      // now check if our current picture directory is in there
      for (int i = 0; i < lookInCbx.Items.Count; i++)
      {
        switch(i)
        {
          case 0:
            if (Environment.GetFolderPath(Environment.SpecialFolder.MyPictures).ToLower() 
              == lastSearchPath.ToLower())
            {
              lookInCbx.SelectedIndex = i;
              return;
            }
            break;
          case 1:
            if (Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToLower()
              == lastSearchPath.ToLower())
            {
              lookInCbx.SelectedIndex = i;
              return;
            }
            break;
          case 2:
            // At construction CallingForm is not yet set, so this choice cannot match there. The
            // image index is range-checked before the path is read.
            if (_callingForm != null 
              && _callingForm.Images != null 
              && 0 <= _callingForm.ImageIndex  && _callingForm.ImageIndex < _callingForm.Images.Length
              && Path.GetDirectoryName(_callingForm.Images[_callingForm.ImageIndex]).ToLower() 
              == lastSearchPath.ToLower())
            {
              lookInCbx.SelectedIndex = i;
              return;
            }
            break;
          // Example: with a fourth item "C:\Old" and the path "C:\New", slots 0 to 2 do not match,
          // slot 3 is overwritten with "C:\New" and selected, and the loop ends.
          default:
            if (lookInCbx.Items[i].ToString().ToLower() == lastSearchPath.ToLower())
            {
              lookInCbx.SelectedIndex = i;
              return;
            }
            else
            {
              // A custom slot that differs is replaced rather than kept. The combo therefore never
              // holds more than four entries.
              lookInCbx.Items[i] = lastSearchPath;
              lookInCbx.SelectedIndex = i;
            }
            break;
        }
      }
      // Only reached when no slot matched. A fourth slot would already have been overwritten
      // above, so an item is added only when just the three fixed items exist.
      if (lookInCbx.Items.Count < 4)
      {
        lookInCbx.Items.Add(lastSearchPath);
        // select recently added item
        lookInCbx.SelectedIndex = lookInCbx.Items.Count - 1;
      }
    }

    /// <summary>
    /// The fixed choices are recognised by their lower-cased display text. Renaming the items added
    /// in the constructor requires changing these cases too. Any other text is taken as a literal
    /// folder path.
    /// </summary>
    private string getLookInPath()
    {
      // determine searchin paht
      switch(lookInCbx.Text.ToLower())
      {
        case "my pictures":
          return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        case "my files":
          return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        case "current picture directory":
          if (_callingForm != null 
            && _callingForm.Images != null 
            && 0 <= _callingForm.ImageIndex  && _callingForm.ImageIndex < _callingForm.Images.Length)
          {
            return Path.GetDirectoryName(_callingForm.Images[_callingForm.ImageIndex]);
          }
          else
          {
            // With no current image, the process working directory is used.
            return Directory.GetCurrentDirectory();
          }
        // A custom slot's text is the stored folder path itself, so it is returned unchanged.
        default:
          return lookInCbx.Text;
      }
    }

    private void search()
    {
      // This runs on the search thread (btnSearch_Click): the controls and the main form are read
      // and changed on their own thread, through Invoke, and only the service searches here.
      string sSearchFilePart = null;
      string lookInPath = null;
      // Stays null if the first Invoke fails before the main form's Images are read, and then the
      // final block restores nothing.
      string[] oldSearchResults = null;
      string sAuthor = null;
      // MinValue and MaxValue mean an open range. The annotated-when choices below narrow one or
      // both ends.
      DateTime dateFrom = DateTime.MinValue;
      DateTime dateTo = DateTime.MaxValue;
      bool sequentialSearch = false;
      string sSearchContent = null;
      try
      {
        Invoke((MethodInvoker)delegate
        {
          lvFoundItems.Items.Clear();
          labelFoundItems.Text = "Found Items";
          // determine file part of search criteria
          sSearchFilePart = tbSearchFilePart.Text.TrimStart().TrimEnd();
      
          // determine searchin paht
          lookInPath = getLookInPath();
          oldSearchResults = _callingForm.Images;
          // The main form's list is emptied so that the hits reported through ItemFound fill it from
          // index 0. The old list is kept so it can be put back when nothing is found.
          _callingForm.Images = new string[0];
          // determine author
          // The strings must match the DataValue set on the option items. With "AllAuthors", sAuthor
          // stays null and is passed on as such.
          switch(optAuthor.Items[optAuthor.CheckedIndex].DataValue.ToString())
          {
            case "Me":
              sAuthor = (string) pink.controls.PreferencesManager.Instance.GetValue("Common", "Author", Environment.UserName);
              break;
            case "OtherAuthor":
              sAuthor = tbOtherAuthor.Text;
              break;
            default:
              break;
          }
      
          // determine dates annotations were modified
          switch (optAnnotatedWhen.Items[optAnnotatedWhen.CheckedIndex].DataValue.ToString())
          {
            case "LastWeek":
              // The relative choices set only the lower bound, and dateTo stays MaxValue.
              dateFrom = DateTime.Now.Subtract(new TimeSpan(7, 0, 0, 0));
              break;
            case "LastMonth":
              // This is a fixed 31 days, not a calendar month. On the 1st of March it reaches back
              // to the 29th or 30th of January.
              dateFrom = DateTime.Now.Subtract(new TimeSpan(31, 0, 0, 0));
              break;
            case "LastYear":
              // This is a fixed 365 days, so in a span that holds a leap day it reaches one
              // calendar day short of a full year.
              dateFrom = DateTime.Now.Subtract(new TimeSpan(365, 0, 0, 0));
              break;
            case "DateRange":
              // The editors hold the values VisibleChanged put there unless the user changed them.
              dateFrom = dteSearchDateFrom.DateTime;
              dateTo =  dteSearchDateTo.DateTime;
              if (dateTo < dateFrom)
              {
                // This is caught below and shown as a message box, so no search starts.
                throw new Exception("Invalid date range, the 'To' date is smaller then 'From' date.");
              }
              break;
          }
          // Any DataValue other than "SequentialSearch", such as "IndexSearch", selects the
          // indexing-service branch below.
          sequentialSearch = optOtherOptionsSearchType.Items[optOtherOptionsSearchType.CheckedIndex].DataValue.ToString() == "SequentialSearch";
          sSearchContent = tbSearchContent.Text;
        });
      
        // The sequential search gets the content text trimmed. The indexing service gets it
        // exactly as typed.
        if (sequentialSearch)
        {
          // The call runs on the worker thread. Progress and hits reach the controls only through
          // the handlers wired in the constructor.
          _searchService.search(
            SearchService.SearchModeValue.Sequentially, 
            lookInPath, sSearchFilePart, sSearchContent.Trim(), 
            sAuthor, dateFrom, dateTo);
        }
        else
        {
          _searchService.search(
            SearchService.SearchModeValue.IndexService, 
            lookInPath, sSearchFilePart, sSearchContent, 
            sAuthor, dateFrom, dateTo);
        }
        // The resolved folder is stored, not the combo text, and the constructor reloads it
        // through addLastSearchPath.
        pink.controls.PreferencesManager.Instance.SetValue("Internal", "SearchLookInPath", lookInPath);
      }
      catch (Exception e)
      {
        // Mono's Invoke hands on what the invoked code throws as the inner exception.
        if (e is System.Reflection.TargetInvocationException) e = e.InnerException;
        // A date-range error is thrown after Images was emptied. The final block below then puts
        // the old list back, because no hit was added.
        MessageBox.Show("Error while searching" + Environment.NewLine + Environment.NewLine + e.Message, 
          FormMain.TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      // This runs after the catch as well, so the buttons are reset and the previous list comes
      // back whether the search succeeded or failed.
      Invoke((MethodInvoker)delegate
      {
        // When the search found no file, the previous list is restored, so the viewer does not end
        // up with an empty image list.
        if (oldSearchResults != null && _callingForm._images.Count == 0)
        {
          _callingForm.Images = oldSearchResults;
        }
        labelProgress.Text = "";
        // Reset on the control's thread, the same thread btnStop_Click reads it on, so the two
        // never interleave.
        _searchRunning = false;
        btnSearch.Enabled = true;
        btnStop.Enabled = false;
      });
    }

    /// <summary>
    /// Clears only the list view. The main form's image list is left as it is, so row and image
    /// indices may differ until the next search refills both.
    /// </summary>
    public void clearFoundItems()
    {
      lvFoundItems.Items.Clear();
    }


    private void setToolTipListResults()
    {
      try
      {
        // GetItemAt returns null over empty space. In that case the tooltip is left unchanged.
        ListViewItem item = lvFoundItems.GetItemAt(_lastListResultsPosition.X, _lastListResultsPosition.Y);
        if (item != null)
        {
          // Tag holds the full path set in SearchService_ItemFound, while the visible columns show
          // only the name and folder.
          toolTip.SetToolTip(lvFoundItems, item.Tag.ToString());                
        }
      }
      catch
      {
        // Any failure while looking up the row blanks the tooltip instead of leaving a stale path.
        toolTip.SetToolTip(lvFoundItems, "");                
      } 
    }


    #endregion

    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      this.panelHost = new System.Windows.Forms.Panel();
      this.panelSearchLandscapeImpl = new System.Windows.Forms.Panel();
      this.panelFoundItems = new System.Windows.Forms.Panel();
      this.lvFoundItems = new System.Windows.Forms.ListView();
      this.colFileName = new System.Windows.Forms.ColumnHeader();
      this.colFilePath = new System.Windows.Forms.ColumnHeader();
      this.labelFoundItems = new Infragistics.Win.Misc.UltraLabel();
      this.panelButtons = new System.Windows.Forms.Panel();
      this.labelProgress = new System.Windows.Forms.Label();
      this.btnSearch = new Infragistics.Win.Misc.UltraButton();
      this.btnStop = new Infragistics.Win.Misc.UltraButton();
      this.panelSearchOtherOptions = new System.Windows.Forms.Panel();
      this.panelOtherOptionsSearchType = new System.Windows.Forms.Panel();
      this.optOtherOptionsSearchType = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
      this.labelOtherOptions = new Infragistics.Win.Misc.UltraLabel();
      this.panelSearchAnnotationModified = new System.Windows.Forms.Panel();
      this.panelSearchAnnotationModifiedOptions = new System.Windows.Forms.Panel();
      this.panelDate = new System.Windows.Forms.Panel();
      this.labelSearchDateFrom = new Infragistics.Win.Misc.UltraLabel();
      this.dteSearchDateFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
      this.labelSearchDateTo = new Infragistics.Win.Misc.UltraLabel();
      this.dteSearchDateTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
      this.panelAnnotatedWhen = new System.Windows.Forms.Panel();
      this.optAnnotatedWhen = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
      this.labelSearchAnnotationModifiedHeader = new Infragistics.Win.Misc.UltraLabel();
      this.panelSearchAuthor = new System.Windows.Forms.Panel();
      this.tbOtherAuthor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.panelSearchAuthorOptions = new System.Windows.Forms.Panel();
      this.optAuthor = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
      this.labelSearchAuthorHeader = new Infragistics.Win.Misc.UltraLabel();
      this.panelLookIn = new System.Windows.Forms.Panel();
      this.lookInCbx = new System.Windows.Forms.ComboBox();
      this.btnLookIn = new Infragistics.Win.Misc.UltraButton();
      this.labelSearchLookIn = new Infragistics.Win.Misc.UltraLabel();
      this.tbSearchFilePart = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.labelSearchFilePart = new Infragistics.Win.Misc.UltraLabel();
      this.tbSearchContent = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.labelSearchContent = new Infragistics.Win.Misc.UltraLabel();
      this.labelSearchTitle = new Infragistics.Win.Misc.UltraLabel();
      this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.panelHost.SuspendLayout();
      this.panelSearchLandscapeImpl.SuspendLayout();
      this.panelFoundItems.SuspendLayout();
      this.panelButtons.SuspendLayout();
      this.panelSearchOtherOptions.SuspendLayout();
      this.panelOtherOptionsSearchType.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.optOtherOptionsSearchType)).BeginInit();
      this.panelSearchAnnotationModified.SuspendLayout();
      this.panelSearchAnnotationModifiedOptions.SuspendLayout();
      this.panelDate.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dteSearchDateFrom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dteSearchDateTo)).BeginInit();
      this.panelAnnotatedWhen.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.optAnnotatedWhen)).BeginInit();
      this.panelSearchAuthor.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbOtherAuthor)).BeginInit();
      this.panelSearchAuthorOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.optAuthor)).BeginInit();
      this.panelLookIn.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbSearchFilePart)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbSearchContent)).BeginInit();
      this.SuspendLayout();
      // 
      // panelHost
      // 
      this.panelHost.AutoScroll = true;
      this.panelHost.Controls.Add(this.panelSearchLandscapeImpl);
      this.panelHost.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelHost.Location = new System.Drawing.Point(0, 0);
      this.panelHost.Name = "panelHost";
      this.panelHost.Size = new System.Drawing.Size(376, 912);
      this.panelHost.TabIndex = 0;
      // 
      // panelSearchLandscapeImpl
      // 
      this.panelSearchLandscapeImpl.Controls.Add(this.panelFoundItems);
      this.panelSearchLandscapeImpl.Controls.Add(this.panelButtons);
      this.panelSearchLandscapeImpl.Controls.Add(this.panelSearchOtherOptions);
      this.panelSearchLandscapeImpl.Controls.Add(this.panelSearchAnnotationModified);
      this.panelSearchLandscapeImpl.Controls.Add(this.panelSearchAuthor);
      this.panelSearchLandscapeImpl.Controls.Add(this.panelLookIn);
      this.panelSearchLandscapeImpl.Controls.Add(this.labelSearchLookIn);
      this.panelSearchLandscapeImpl.Controls.Add(this.tbSearchFilePart);
      this.panelSearchLandscapeImpl.Controls.Add(this.labelSearchFilePart);
      this.panelSearchLandscapeImpl.Controls.Add(this.tbSearchContent);
      this.panelSearchLandscapeImpl.Controls.Add(this.labelSearchContent);
      this.panelSearchLandscapeImpl.Controls.Add(this.labelSearchTitle);
      this.panelSearchLandscapeImpl.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSearchLandscapeImpl.DockPadding.All = 10;
      this.panelSearchLandscapeImpl.Location = new System.Drawing.Point(0, 0);
      this.panelSearchLandscapeImpl.Name = "panelSearchLandscapeImpl";
      this.panelSearchLandscapeImpl.Size = new System.Drawing.Size(376, 912);
      this.panelSearchLandscapeImpl.TabIndex = 3;
      // 
      // panelFoundItems
      // 
      this.panelFoundItems.BackColor = System.Drawing.Color.Transparent;
      this.panelFoundItems.Controls.Add(this.lvFoundItems);
      this.panelFoundItems.Controls.Add(this.labelFoundItems);
      this.panelFoundItems.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelFoundItems.DockPadding.Top = 20;
      this.panelFoundItems.Location = new System.Drawing.Point(10, 656);
      this.panelFoundItems.Name = "panelFoundItems";
      this.panelFoundItems.Size = new System.Drawing.Size(356, 400);
      this.panelFoundItems.TabIndex = 12;
      // 
      // lvFoundItems
      // 
      this.lvFoundItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colFilePath});
      this.lvFoundItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvFoundItems.FullRowSelect = true;
      this.lvFoundItems.HideSelection = false;
      this.lvFoundItems.Location = new System.Drawing.Point(0, 43);
      this.lvFoundItems.Name = "lvFoundItems";
      this.lvFoundItems.Size = new System.Drawing.Size(356, 357);
      this.lvFoundItems.TabIndex = 11;
      this.lvFoundItems.View = System.Windows.Forms.View.Details;
      this.lvFoundItems.SelectedIndexChanged += new System.EventHandler(this.lvFoundItems_SelectedIndexChanged);
      this.lvFoundItems.MouseHover += new System.EventHandler(this.lvFoundItems_MouseHover);
      this.lvFoundItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvFoundItems_MouseMove);
      // 
      // colFileName
      // 
      this.colFileName.Text = "Filename";
      this.colFileName.Width = 113;
      // 
      // colFilePath
      // 
      this.colFilePath.Text = "Path";
      this.colFilePath.Width = 257;
      // 
      // labelFoundItems
      // 
      this.labelFoundItems.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelFoundItems.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelFoundItems.Location = new System.Drawing.Point(0, 20);
      this.labelFoundItems.Name = "labelFoundItems";
      this.labelFoundItems.Size = new System.Drawing.Size(356, 23);
      this.labelFoundItems.TabIndex = 10;
      this.labelFoundItems.Text = "Found Items";
      // 
      // panelButtons
      // 
      this.panelButtons.BackColor = System.Drawing.Color.Transparent;
      this.panelButtons.Controls.Add(this.labelProgress);
      this.panelButtons.Controls.Add(this.btnSearch);
      this.panelButtons.Controls.Add(this.btnStop);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtons.DockPadding.Top = 5;
      this.panelButtons.Location = new System.Drawing.Point(10, 568);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(356, 88);
      this.panelButtons.TabIndex = 10;
      // 
      // labelProgress
      // 
      this.labelProgress.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelProgress.Location = new System.Drawing.Point(0, 5);
      this.labelProgress.Name = "labelProgress";
      this.labelProgress.Size = new System.Drawing.Size(356, 51);
      this.labelProgress.TabIndex = 2;
      // 
      // btnSearch
      // 
      this.btnSearch.Location = new System.Drawing.Point(0, 64);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.TabIndex = 1;
      this.btnSearch.Text = "Search";
      this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
      // 
      // btnStop
      // 
      this.btnStop.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.btnStop.Location = new System.Drawing.Point(277, 64);
      this.btnStop.Name = "btnStop";
      this.btnStop.TabIndex = 0;
      this.btnStop.Text = "Stop";
      this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
      // 
      // panelSearchOtherOptions
      // 
      this.panelSearchOtherOptions.BackColor = System.Drawing.Color.Transparent;
      this.panelSearchOtherOptions.Controls.Add(this.panelOtherOptionsSearchType);
      this.panelSearchOtherOptions.Controls.Add(this.labelOtherOptions);
      this.panelSearchOtherOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSearchOtherOptions.DockPadding.Top = 20;
      this.panelSearchOtherOptions.Location = new System.Drawing.Point(10, 489);
      this.panelSearchOtherOptions.Name = "panelSearchOtherOptions";
      this.panelSearchOtherOptions.Size = new System.Drawing.Size(356, 79);
      this.panelSearchOtherOptions.TabIndex = 9;
      // 
      // panelOtherOptionsSearchType
      // 
      this.panelOtherOptionsSearchType.Controls.Add(this.optOtherOptionsSearchType);
      this.panelOtherOptionsSearchType.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelOtherOptionsSearchType.Location = new System.Drawing.Point(0, 43);
      this.panelOtherOptionsSearchType.Name = "panelOtherOptionsSearchType";
      this.panelOtherOptionsSearchType.Size = new System.Drawing.Size(356, 37);
      this.panelOtherOptionsSearchType.TabIndex = 10;
      // 
      // optOtherOptionsSearchType
      // 
      this.optOtherOptionsSearchType.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.optOtherOptionsSearchType.Dock = System.Windows.Forms.DockStyle.Left;
      this.optOtherOptionsSearchType.ItemAppearance = appearance6;
      valueListItem1.DataValue = "SequentialSearch";
      valueListItem1.DisplayText = "SequentialSearch";
      valueListItem2.DataValue = "IndexSearch";
      valueListItem2.DisplayText = "Using Indexing Service";
      this.optOtherOptionsSearchType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
      this.optOtherOptionsSearchType.ItemSpacingVertical = 1;
      this.optOtherOptionsSearchType.Location = new System.Drawing.Point(0, 0);
      this.optOtherOptionsSearchType.Name = "optOtherOptionsSearchType";
      this.optOtherOptionsSearchType.Size = new System.Drawing.Size(320, 37);
      this.optOtherOptionsSearchType.TabIndex = 0;
      this.optOtherOptionsSearchType.ValueChanged += new System.EventHandler(this.optOtherOptionsSearchType_ValueChanged);
      // 
      // labelOtherOptions
      // 
      this.labelOtherOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelOtherOptions.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelOtherOptions.Location = new System.Drawing.Point(0, 20);
      this.labelOtherOptions.Name = "labelOtherOptions";
      this.labelOtherOptions.Size = new System.Drawing.Size(356, 23);
      this.labelOtherOptions.TabIndex = 9;
      this.labelOtherOptions.Text = "More advanced options";
      // 
      // panelSearchAnnotationModified
      // 
      this.panelSearchAnnotationModified.BackColor = System.Drawing.Color.Transparent;
      this.panelSearchAnnotationModified.Controls.Add(this.panelSearchAnnotationModifiedOptions);
      this.panelSearchAnnotationModified.Controls.Add(this.labelSearchAnnotationModifiedHeader);
      this.panelSearchAnnotationModified.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSearchAnnotationModified.DockPadding.Top = 20;
      this.panelSearchAnnotationModified.Location = new System.Drawing.Point(10, 304);
      this.panelSearchAnnotationModified.Name = "panelSearchAnnotationModified";
      this.panelSearchAnnotationModified.Size = new System.Drawing.Size(356, 185);
      this.panelSearchAnnotationModified.TabIndex = 8;
      // 
      // panelSearchAnnotationModifiedOptions
      // 
      this.panelSearchAnnotationModifiedOptions.Controls.Add(this.panelDate);
      this.panelSearchAnnotationModifiedOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelSearchAnnotationModifiedOptions.Location = new System.Drawing.Point(0, 43);
      this.panelSearchAnnotationModifiedOptions.Name = "panelSearchAnnotationModifiedOptions";
      this.panelSearchAnnotationModifiedOptions.Size = new System.Drawing.Size(356, 142);
      this.panelSearchAnnotationModifiedOptions.TabIndex = 9;
      // 
      // panelDate
      // 
      this.panelDate.Controls.Add(this.labelSearchDateFrom);
      this.panelDate.Controls.Add(this.dteSearchDateFrom);
      this.panelDate.Controls.Add(this.labelSearchDateTo);
      this.panelDate.Controls.Add(this.dteSearchDateTo);
      this.panelDate.Controls.Add(this.panelAnnotatedWhen);
      this.panelDate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelDate.Location = new System.Drawing.Point(0, 0);
      this.panelDate.Name = "panelDate";
      this.panelDate.Size = new System.Drawing.Size(356, 142);
      this.panelDate.TabIndex = 5;
      // 
      // labelSearchDateFrom
      // 
      this.labelSearchDateFrom.Location = new System.Drawing.Point(16, 88);
      this.labelSearchDateFrom.Name = "labelSearchDateFrom";
      this.labelSearchDateFrom.Size = new System.Drawing.Size(48, 23);
      this.labelSearchDateFrom.TabIndex = 5;
      this.labelSearchDateFrom.Text = "From:";
      // 
      // dteSearchDateFrom
      // 
      this.dteSearchDateFrom.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.dteSearchDateFrom.DateTime = new System.DateTime(2004, 12, 14, 0, 0, 0, 0);
      this.dteSearchDateFrom.Location = new System.Drawing.Point(64, 88);
      this.dteSearchDateFrom.Name = "dteSearchDateFrom";
      this.dteSearchDateFrom.Size = new System.Drawing.Size(285, 21);
      this.dteSearchDateFrom.TabIndex = 4;
      this.dteSearchDateFrom.Value = new System.DateTime(2004, 12, 14, 0, 0, 0, 0);
      // 
      // labelSearchDateTo
      // 
      this.labelSearchDateTo.Location = new System.Drawing.Point(16, 112);
      this.labelSearchDateTo.Name = "labelSearchDateTo";
      this.labelSearchDateTo.Size = new System.Drawing.Size(48, 23);
      this.labelSearchDateTo.TabIndex = 6;
      this.labelSearchDateTo.Text = "To:";
      // 
      // dteSearchDateTo
      // 
      this.dteSearchDateTo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.dteSearchDateTo.DateTime = new System.DateTime(2004, 12, 14, 0, 0, 0, 0);
      this.dteSearchDateTo.Location = new System.Drawing.Point(64, 112);
      this.dteSearchDateTo.Name = "dteSearchDateTo";
      this.dteSearchDateTo.Size = new System.Drawing.Size(285, 21);
      this.dteSearchDateTo.TabIndex = 3;
      this.dteSearchDateTo.Value = new System.DateTime(2004, 12, 14, 0, 0, 0, 0);
      // 
      // panelAnnotatedWhen
      // 
      this.panelAnnotatedWhen.Controls.Add(this.optAnnotatedWhen);
      this.panelAnnotatedWhen.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelAnnotatedWhen.Location = new System.Drawing.Point(0, 0);
      this.panelAnnotatedWhen.Name = "panelAnnotatedWhen";
      this.panelAnnotatedWhen.Size = new System.Drawing.Size(356, 80);
      this.panelAnnotatedWhen.TabIndex = 2;
      // 
      // optAnnotatedWhen
      // 
      this.optAnnotatedWhen.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.optAnnotatedWhen.CheckedIndex = 0;
      this.optAnnotatedWhen.Dock = System.Windows.Forms.DockStyle.Left;
      this.optAnnotatedWhen.ItemAppearance = appearance8;
      valueListItem3.DataValue = "Unknown";
      valueListItem3.DisplayText = "Unknown";
      valueListItem4.DataValue = "LastWeek";
      valueListItem4.DisplayText = "Last Week";
      valueListItem5.DataValue = "LastMonth";
      valueListItem5.DisplayText = "Last Month";
      valueListItem6.DataValue = "LastYear";
      valueListItem6.DisplayText = "Last Year";
      valueListItem7.DataValue = "DateRange";
      valueListItem7.DisplayText = "Date Range";
      this.optAnnotatedWhen.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
      this.optAnnotatedWhen.ItemSpacingVertical = 1;
      this.optAnnotatedWhen.Location = new System.Drawing.Point(0, 0);
      this.optAnnotatedWhen.Name = "optAnnotatedWhen";
      this.optAnnotatedWhen.Size = new System.Drawing.Size(360, 80);
      this.optAnnotatedWhen.TabIndex = 1;
      this.optAnnotatedWhen.Text = "Unknown";
      this.optAnnotatedWhen.ValueChanged += new System.EventHandler(this.optAnnotatedWhen_ValueChanged);
      // 
      // labelSearchAnnotationModifiedHeader
      // 
      this.labelSearchAnnotationModifiedHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSearchAnnotationModifiedHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelSearchAnnotationModifiedHeader.Location = new System.Drawing.Point(0, 20);
      this.labelSearchAnnotationModifiedHeader.Name = "labelSearchAnnotationModifiedHeader";
      this.labelSearchAnnotationModifiedHeader.Size = new System.Drawing.Size(356, 23);
      this.labelSearchAnnotationModifiedHeader.TabIndex = 8;
      this.labelSearchAnnotationModifiedHeader.Text = "When was it annotated?";
      // 
      // panelSearchAuthor
      // 
      this.panelSearchAuthor.BackColor = System.Drawing.Color.Transparent;
      this.panelSearchAuthor.Controls.Add(this.tbOtherAuthor);
      this.panelSearchAuthor.Controls.Add(this.panelSearchAuthorOptions);
      this.panelSearchAuthor.Controls.Add(this.labelSearchAuthorHeader);
      this.panelSearchAuthor.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSearchAuthor.DockPadding.Top = 20;
      this.panelSearchAuthor.Location = new System.Drawing.Point(10, 186);
      this.panelSearchAuthor.Name = "panelSearchAuthor";
      this.panelSearchAuthor.Size = new System.Drawing.Size(356, 118);
      this.panelSearchAuthor.TabIndex = 7;
      // 
      // tbOtherAuthor
      // 
      this.tbOtherAuthor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbOtherAuthor.Location = new System.Drawing.Point(0, 101);
      this.tbOtherAuthor.Name = "tbOtherAuthor";
      this.tbOtherAuthor.Size = new System.Drawing.Size(356, 21);
      this.tbOtherAuthor.TabIndex = 11;
      // 
      // panelSearchAuthorOptions
      // 
      this.panelSearchAuthorOptions.Controls.Add(this.optAuthor);
      this.panelSearchAuthorOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSearchAuthorOptions.Location = new System.Drawing.Point(0, 48);
      this.panelSearchAuthorOptions.Name = "panelSearchAuthorOptions";
      this.panelSearchAuthorOptions.Size = new System.Drawing.Size(356, 53);
      this.panelSearchAuthorOptions.TabIndex = 10;
      // 
      // optAuthor
      // 
      this.optAuthor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.optAuthor.Dock = System.Windows.Forms.DockStyle.Left;
      this.optAuthor.ItemAppearance = appearance10;
      valueListItem8.DataValue = "Me";
      valueListItem8.DisplayText = "Me";
      valueListItem9.DataValue = "AllAuthors";
      valueListItem9.DisplayText = "All Authors";
      valueListItem10.DataValue = "OtherAuthor";
      valueListItem10.DisplayText = "Other Author";
      this.optAuthor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9,
            valueListItem10});
      this.optAuthor.ItemSpacingVertical = 1;
      this.optAuthor.Location = new System.Drawing.Point(0, 0);
      this.optAuthor.Name = "optAuthor";
      this.optAuthor.Size = new System.Drawing.Size(320, 53);
      this.optAuthor.TabIndex = 0;
      this.optAuthor.ValueChanged += new System.EventHandler(this.optAuthor_ValueChanged);
      // 
      // labelSearchAuthorHeader
      // 
      this.labelSearchAuthorHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSearchAuthorHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelSearchAuthorHeader.Location = new System.Drawing.Point(0, 20);
      this.labelSearchAuthorHeader.Name = "labelSearchAuthorHeader";
      this.labelSearchAuthorHeader.Size = new System.Drawing.Size(356, 28);
      this.labelSearchAuthorHeader.TabIndex = 9;
      this.labelSearchAuthorHeader.Text = "Who annotated it?";
      // 
      // panelLookIn
      // 
      this.panelLookIn.BackColor = System.Drawing.Color.Transparent;
      this.panelLookIn.Controls.Add(this.lookInCbx);
      this.panelLookIn.Controls.Add(this.btnLookIn);
      this.panelLookIn.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelLookIn.Location = new System.Drawing.Point(10, 156);
      this.panelLookIn.Name = "panelLookIn";
      this.panelLookIn.Size = new System.Drawing.Size(356, 30);
      this.panelLookIn.TabIndex = 6;
      // 
      // lookInCbx
      // 
      this.lookInCbx.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.lookInCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.lookInCbx.Location = new System.Drawing.Point(0, 0);
      this.lookInCbx.Name = "lookInCbx";
      this.lookInCbx.Size = new System.Drawing.Size(328, 21);
      this.lookInCbx.TabIndex = 7;
      this.lookInCbx.SelectedIndexChanged += new System.EventHandler(this.lookInCbx_SelectedIndexChanged);
      // 
      // btnLookIn
      // 
      this.btnLookIn.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.btnLookIn.Location = new System.Drawing.Point(331, 0);
      this.btnLookIn.Name = "btnLookIn";
      this.btnLookIn.Size = new System.Drawing.Size(24, 23);
      this.btnLookIn.TabIndex = 6;
      this.btnLookIn.Text = "...";
      this.btnLookIn.Click += new System.EventHandler(this.btnLookIn_Click);
      // 
      // labelSearchLookIn
      // 
      appearance12.TextVAlign = Infragistics.Win.VAlign.Bottom;
      this.labelSearchLookIn.Appearance = appearance12;
      this.labelSearchLookIn.BackColor = System.Drawing.Color.Transparent;
      this.labelSearchLookIn.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSearchLookIn.Location = new System.Drawing.Point(10, 132);
      this.labelSearchLookIn.Name = "labelSearchLookIn";
      this.labelSearchLookIn.Size = new System.Drawing.Size(356, 24);
      this.labelSearchLookIn.TabIndex = 5;
      this.labelSearchLookIn.Text = "Look in:";
      // 
      // tbSearchFilePart
      // 
      this.tbSearchFilePart.AccessibleName = "SearchFilePartBox";
      this.tbSearchFilePart.Dock = System.Windows.Forms.DockStyle.Top;
      this.tbSearchFilePart.Location = new System.Drawing.Point(10, 111);
      this.tbSearchFilePart.Name = "tbSearchFilePart";
      this.tbSearchFilePart.Size = new System.Drawing.Size(356, 21);
      this.tbSearchFilePart.TabIndex = 4;
      // 
      // labelSearchFilePart
      // 
      appearance19.TextVAlign = Infragistics.Win.VAlign.Bottom;
      this.labelSearchFilePart.Appearance = appearance19;
      this.labelSearchFilePart.BackColor = System.Drawing.Color.Transparent;
      this.labelSearchFilePart.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSearchFilePart.Location = new System.Drawing.Point(10, 87);
      this.labelSearchFilePart.Name = "labelSearchFilePart";
      this.labelSearchFilePart.Size = new System.Drawing.Size(356, 24);
      this.labelSearchFilePart.TabIndex = 3;
      this.labelSearchFilePart.Text = "All or Part of the file name:";
      // 
      // tbSearchContent
      // 
      this.tbSearchContent.Dock = System.Windows.Forms.DockStyle.Top;
      this.tbSearchContent.Location = new System.Drawing.Point(10, 66);
      this.tbSearchContent.Name = "tbSearchContent";
      this.tbSearchContent.Size = new System.Drawing.Size(356, 21);
      this.tbSearchContent.TabIndex = 2;
      // 
      // labelSearchContent
      // 
      appearance3.TextVAlign = Infragistics.Win.VAlign.Bottom;
      this.labelSearchContent.Appearance = appearance3;
      this.labelSearchContent.BackColor = System.Drawing.Color.Transparent;
      this.labelSearchContent.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSearchContent.Location = new System.Drawing.Point(10, 42);
      this.labelSearchContent.Name = "labelSearchContent";
      this.labelSearchContent.Size = new System.Drawing.Size(356, 24);
      this.labelSearchContent.TabIndex = 1;
      this.labelSearchContent.Text = "A word or phrase in the file:";
      // 
      // labelSearchTitle
      // 
      this.labelSearchTitle.BackColor = System.Drawing.Color.Transparent;
      this.labelSearchTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSearchTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelSearchTitle.Location = new System.Drawing.Point(10, 10);
      this.labelSearchTitle.Name = "labelSearchTitle";
      this.labelSearchTitle.Size = new System.Drawing.Size(356, 32);
      this.labelSearchTitle.TabIndex = 0;
      this.labelSearchTitle.Text = "Search by any or all criteria below.";
      // 
      // toolTip
      // 
      this.toolTip.AutoPopDelay = 3000;
      this.toolTip.InitialDelay = 500;
      this.toolTip.ReshowDelay = 100;
      // 
      // SearchDialogLandscape
      // 
      this.Controls.Add(this.panelHost);
      this.Name = "SearchDialogLandscape";
      this.Size = new System.Drawing.Size(376, 912);
      this.VisibleChanged += new System.EventHandler(this.SearchDialogLandscape_VisibleChanged);
      this.panelHost.ResumeLayout(false);
      this.panelSearchLandscapeImpl.ResumeLayout(false);
      this.panelFoundItems.ResumeLayout(false);
      this.panelButtons.ResumeLayout(false);
      this.panelSearchOtherOptions.ResumeLayout(false);
      this.panelOtherOptionsSearchType.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.optOtherOptionsSearchType)).EndInit();
      this.panelSearchAnnotationModified.ResumeLayout(false);
      this.panelSearchAnnotationModifiedOptions.ResumeLayout(false);
      this.panelDate.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dteSearchDateFrom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dteSearchDateTo)).EndInit();
      this.panelAnnotatedWhen.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.optAnnotatedWhen)).EndInit();
      this.panelSearchAuthor.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tbOtherAuthor)).EndInit();
      this.panelSearchAuthorOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.optAuthor)).EndInit();
      this.panelLookIn.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tbSearchFilePart)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbSearchContent)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion


    #region Event Handling Methods
    private void btnSearch_Click(object sender, System.EventArgs e)
    {
      btnSearch.Enabled = false;
      // Index 0 is "SequentialSearch" in the designer's item order. The warning only informs the
      // user; the search still starts.
      if (tbSearchContent.Text.IndexOf("*")!= -1 
        && optOtherOptionsSearchType.CheckedIndex == 0)
      {
        MessageBox.Show("Please note that wildcard search is not supported for sequential search in this version of the program.", 
          FormMain.TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      // Stop is enabled before the thread exists, and btnStop_Click checks _searchRunning before
      // acting.
      btnStop.Enabled = true;
      // The search runs on its own thread. _searchRunning is set before Start so Stop is honoured
      // from the first moment.
      _searchThread = new Thread(new ThreadStart(search));
      _searchRunning = true;
      // The search button stays disabled until the search method's final Invoke enables it again,
      // so this button cannot start a second search while one runs.
      _searchThread.Start();
    }

    /// <summary>
    /// Only sets the service flag. The search thread itself decides when to return.
    /// </summary>
    private void btnStop_Click(object sender, System.EventArgs e)
    {
      if (_searchRunning == true)
      {
        // Stopping is requested only through the service flag. The search method itself resets the
        // buttons when it returns.
        _searchService.SearchStopped = true;
      }
      // Disabled at once. The search button comes back only when the search method finishes.
      btnStop.Enabled = false;
    }

    private void SearchService_ProcessFile(string file)
    {
      // The service raises it on the search thread.
      if (InvokeRequired)
      {
        // Invoke is synchronous, so the worker thread waits until the label has been updated.
        Invoke(new OnProcessFile(SearchService_ProcessFile), new object[] { file });
        return;
      }
      // Each call overwrites the label, so only the most recent file or folder is shown.
      labelProgress.Text = "Process File: " + file;
    }

    private void SearchService_ProcessDirectory(string directory)
    {
      // The service raises it on the search thread.
      if (InvokeRequired)
      {
        Invoke(new OnProcessDirectory(SearchService_ProcessDirectory), new object[] { directory });
        return;
      }
      labelProgress.Text = "Process Directory: " + directory;
    }

    private void SearchService_ItemFound(string item)
    {
      // The service raises it on the search thread.
      if (InvokeRequired)
      {
        // Marshalled like the progress handlers, so both lists are changed only on the control's
        // thread.
        Invoke(new OnItemFound(SearchService_ItemFound), new object[] { item });
        return;
      }
      // The hit goes to the main form's list first, then to the list view. Both must grow together
      // for the index mapping on selection.
      _callingForm._images.Add(item);
      ListViewItem listItem = new ListViewItem();
      // Tag keeps the full path. The columns show only the name and the folder.
      listItem.Tag = item;
      listItem.Text = Path.GetFileName(item);
      listItem.SubItems.Add(Path.GetDirectoryName(item));
      lvFoundItems.Items.Add(listItem);
      // The count comes from the list view, which the first Invoke in the search method cleared.
      // For example, three hits give "Found Items (3)".
      labelFoundItems.Text = "Found Items (" + lvFoundItems.Items.Count.ToString() + ")";
    }

    private void lvFoundItems_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      try
      {
        // Nothing happens when a click clears the selection and no row is selected.
        if (lvFoundItems.SelectedItems.Count > 0)
        {
          // The list row index is used directly as the image index. This holds only because
          // ItemFound appends each hit to both lists in the same order, starting from the emptied
          // list.
          _callingForm.ImageIndex = lvFoundItems.SelectedIndices[0];
        }
      }
      catch (Exception ex)
      {
        // The failing row's full path is taken from its Tag for the message.
        string message = "Can not load " + System.Environment.NewLine
          + System.Environment.NewLine + (string) lvFoundItems.SelectedItems[0].Tag
          + System.Environment.NewLine + ex.Message;
        MessageBox.Show(message, FormMain.TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// MouseHover carries no coordinates, so the last mouse position is kept for the hover tooltip.
    /// </summary>
    private void lvFoundItems_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Coordinates are relative to the list view, which is what GetItemAt expects.
      _lastListResultsPosition.X = e.X;
      _lastListResultsPosition.Y = e.Y;
    }

    private void optAnnotatedWhen_ValueChanged(object sender, System.EventArgs e)
    {
      // Only "DateRange" enables the editors. Every other choice computes its bounds in the search
      // method without reading them.
      if (optAnnotatedWhen.Items[optAnnotatedWhen.CheckedIndex].DataValue.ToString() == "DateRange")
      {
        dteSearchDateFrom.Enabled = true;
        dteSearchDateTo.Enabled = true;
      }
      else
      {
        dteSearchDateFrom.Enabled = false;
        dteSearchDateTo.Enabled = false;
      }
    }

    private void optAuthor_ValueChanged(object sender, System.EventArgs e)
    {
      // Only "OtherAuthor" enables the text box, and the search method reads that box only for
      // this choice.
      if (optAuthor.Items[optAuthor.CheckedIndex].DataValue.ToString() == "OtherAuthor")
      {
        tbOtherAuthor.Enabled = true;
      }
      else
      {
        tbOtherAuthor.Enabled = false;
      }
    }

    private void btnLookIn_Click(object sender, System.EventArgs e)
    {
      // The dialog opens at the folder the current choice resolves to, including the working
      // directory fallback.
      string dir = getLookInPath();
      // A missing folder is not handed to the dialog, which then opens at its previous path.
      if (Directory.Exists(dir))
      {
        folderBrowserDialog.SelectedPath = dir;
      }
      // Cancel leaves the combo as it is. OK stores the pick through addLastSearchPath, and
      // setting SelectedIndex there can raise lookInCbx_SelectedIndexChanged, which refreshes the
      // tooltip.
      if(folderBrowserDialog.ShowDialog() == DialogResult.OK )
      {
        addLastSearchPath(folderBrowserDialog.SelectedPath);
      }
    }

    private void SearchDialogLandscape_VisibleChanged(object sender, System.EventArgs e)
    {
      // This is refreshed on every show or hide, so a changed author preference is picked up. The
      // date range is reset to the last three days ending now.
      optAuthor.Items[0].DisplayText = "Me (" + pink.controls.PreferencesManager.Instance.GetValue("Common", "Author", Environment.UserName) + ")";
      // The To editor is set first because From is computed from it. For example, shown at noon,
      // From becomes noon three days earlier.
      dteSearchDateTo.DateTime = DateTime.Now;
      dteSearchDateFrom.Value = dteSearchDateTo.DateTime.Subtract(new TimeSpan(3, 0, 0, 0));
    }


    #endregion

    /// <summary>
    /// Any exception from the tooltip update is swallowed, so hovering never shows an error.
    /// </summary>
    private void lvFoundItems_MouseHover(object sender, System.EventArgs e)
    {
      try
      {
        setToolTipListResults();
      }
      catch(Exception)
      {
      }
    }

    /// <summary>
    /// The selected mode is read only when a search runs, so nothing needs doing here.
    /// </summary>
    private void optOtherOptionsSearchType_ValueChanged(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// This handler already runs in the constructor, when addLastSearchPath first sets the
    /// selection.
    /// </summary>
    private void lookInCbx_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The tooltip shows the folder the choice resolves to. The folder browser starts there only
      // if it exists.
      string dir = getLookInPath();
      if (Directory.Exists(dir))
      {
        folderBrowserDialog.SelectedPath = dir;
      }      
      // Shown even when the folder does not exist, so the user sees the path the search would use.
      toolTip.SetToolTip(lookInCbx, dir);
    }
  }
}
