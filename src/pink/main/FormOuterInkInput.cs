/*
 * Lets the user edit one annotation's ink in two viewers: a short title strip and a larger note
 * area. The second tab shows recognized text, the third sets a background colour, and the last
 * shows author and dates. Setting Annotations fills the exif fields, and setting Annotation loads
 * both viewers and the meta labels. The two-argument constructor sets them in that order, then
 * Selected. Accepting in the note viewer writes ink, hosts, recognized text, author, time and the
 * exif value back, raises InkAccepted and closes with OK. Cancelling raises InkCanceled and
 * closes; any other close raises InkCanceled from the Closing handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using pink.data;
using pink.ink;
using pink.controls;

namespace pink.main
{
	public partial class FormOuterInkInput : System.Windows.Forms.Form
	{
    #region Properties
    private pink.data.Annotation _annotation = null;
    public pink.data.Annotation Annotation
    {
      get { return _annotation; }
      set 
      {
         // The value must not be null: the lines below dereference it at once. Both viewers must
         // already exist, so this is only set after the constructor has run.
         _annotation = value;

         // lazy: if image has changed, there must be new titleink provider 
         // and new outer host, so just reset them
         setTitleInk();
         setOuterInk();

         // annotation info:
         pageMetaInfo.Tab.Text = _annotation.Author + " ( " + _annotation.Modified.ToShortDateString() + " )";
         labelAuthor.Text = _annotation.Author;
         labelCreated.Text = _annotation.Created.ToLongDateString() + " " + _annotation.Created.ToShortTimeString();
         labelModified.Text = _annotation.Modified.ToLongDateString() + " " + _annotation.Modified.ToShortTimeString();
      }
    }

    /// <summary>
    /// Holds the annotation collection, which supplies and receives the exif tag value shown on the
    /// meta tab. The accept handler reads it later and skips the exif write while it is null.
    /// </summary>
    private pink.data.Annotations _annotations = null;
    public pink.data.Annotations Annotations
    {
      get { return _annotations; }
      set { _annotations = value;

	   // Null leaves the exif label and text box as they were.
	   if (_annotations == null)
	     return;
	     
	   try
	   {
	     string exifTagString = "";
       string exifTagValue = "";
       // When no stored value exists, only the label changes, to the default tag's description,
       // and only if that description is not empty.
       if (_annotations.getExifTagAddon(ref exifTagString, ref exifTagValue))
       {
         labelExifTag.Text = exifTagString + ":";
         txbExifTagValue.Text = exifTagValue;
       }
       else
       {
         exifTagString = data.PropertyTag.Description(data.Annotations.DefaultExifTagId);
         if (exifTagString.Length > 0)
           labelExifTag.Text = exifTagString + ":";
       }
     }
     catch (Exception e)
     {
       Trace.WriteLine("reading original exif tag values: " + e.ToString());
     }
      }
    }

    private bool _selected = false;
    public bool Selected
    {
      get { return _selected; }
      set { _selected = value;

            panelRoot.SuspendLayout();
            
            // RoyalBlue marks the selected form; the unselected colour is the same 241,240,245
            // grey the designer gives panelRoot.
            if (_selected) 
              panelRoot.BackColor = Color.RoyalBlue;
            else
              panelRoot.BackColor = _unselectedBackColor;

            panelRoot.ResumeLayout();
          }
    }
    #endregion Properties

    #region Ink Private methods
    private void setTitleInk()
    {
      // set ink into underlaying input panel
      _titleInk.SetInk(Annotation.TitleInkData, Annotation.TitleHost);
    }

    private void setOuterInk()
    {
      // set ink into underlaying input panel
      _inkViewerAnnotation.SetInk(this.Annotation.OuterInkData, Annotation.OuterHost);
    }
    #endregion Ink private methods

		public FormOuterInkInput()
		{
			// The viewers are wired and placed after InitializeComponent, because the panels they
			// go into are created there.
			InitializeComponent();
			// Mono's default font is wider than the one AutoScaleBaseSize names: scaled on Show, the dialog would grow at each opening
			this.AutoScale = false;

			// The note's ink, with the buttons that accept or cancel it, below the title's ink.
			_inkViewerAnnotation = new Viewer();
			_inkViewerAnnotation.DisplayMode = pink.ink.DisplayMode.Ink;
			_inkViewerAnnotation.Dock = DockStyle.Fill;
			_inkViewerAnnotation.InkAutoScale = true;
			// Only this viewer raises accept and cancel; the title viewer is set up with
			// InkControl false.
			_inkViewerAnnotation.InkControl = true;
			_inkViewerAnnotation.ScratchOutEnabled = true;
			_inkViewerAnnotation.SizeMode = pink.ink.SizeMode.BestFit;
			_inkViewerAnnotation.InkAccepted += new Viewer.InkControlAcceptHandler(_inkViewerAnnotation_InkAccepted);
			_inkViewerAnnotation.InkCanceled += new Viewer.InkControlCancelHandler(_inkViewerAnnotation_InkCanceled);
			_inkViewerAnnotation.InkOutOfBounds += new Viewer.InkOutOfBoundsEventHandler(_inkViewerAnnotation_InkOutOfBounds);
			// The two InkSelected handlers clear the other viewer's selection, so at most one
			// viewer holds selected ink.
			_inkViewerAnnotation.InkSelected += new Viewer.InkSelectionEventHandler(_inkViewerAnnotation_InkSelected);
			_titleInk.InkSelected += new Viewer.InkSelectionEventHandler(_titleInk_InkSelected);
			// panel1 is the 64-pixel strip at the top of the Ink page; panel2 fills the space
			// below it.
			panel1.Controls.Add(_titleInk);
			panel2.Controls.Add(_inkViewerAnnotation);

			panelRoot.MouseDown += new MouseEventHandler(panelRoot_MouseDown);
			panelRoot.MouseUp += new MouseEventHandler(panelRoot_MouseUp);
			panelRoot.MouseMove += new MouseEventHandler(panelRoot_MouseMove);
		  
      // recouser event
      addMouseEnterHandler(this);

			// Zusätzlicher Initialisierungscode
      Logger.Debug("FormOuterInkInput.InitializeComponent " +this.Name);
		}

		public FormOuterInkInput(pink.data.Annotation annotation, pink.data.Annotations annotations, bool selected)
			: this()
		{
			Annotations = annotations;
			// Annotations is set first, then Annotation, whose setter loads the ink.
			Annotation = annotation;
			Selected = selected;
		}

    #region Tabs
    private void tabAnnotation_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
    {
       try
       {
       // Handle changing of tabs in TabControl
       if (e.Tab == pageText.Tab)
       {
            Cursor = Cursors.WaitCursor;
       
            // trigger ink recognition
            _annotation.OuterText = _inkViewerAnnotation.GetRecognition(true);
            _annotation.TitleText = _titleInk.GetRecognition(true);
            
            // show annotation text in textbox 
            if (_annotation.TitleText != null)
              titleText.Text = _annotation.TitleText;
            else
              titleText.Text = "";

            // show annotation text in textbox
            if (_annotation.OuterText != null)
              noteText.Text = _annotation.OuterText;
            else
              noteText.Text = "";
            
            if (_annotation.InnerText != null)
              pictureText.Text = _annotation.InnerText;
            else
              pictureText.Text = "";
            
            Cursor = Cursors.Default;
       }
       else if (e.Tab == pageInk.Tab)
       {
         // nothing to do here
       }
       else if (e.Tab == pageMetaInfo.Tab)
       {
          // update From, Created, Modified
          pageMetaInfo.Tab.Text = _annotation.Author + " ( " + _annotation.Modified.ToShortDateString() + " )";
          labelAuthor.Text = _annotation.Author;
          labelCreated.Text = _annotation.Created.ToLongDateString() + " " + _annotation.Created.ToShortTimeString();
          labelModified.Text = _annotation.Modified.ToLongDateString() + " " + _annotation.Modified.ToShortTimeString();
       }
       }
       catch (Exception except)
       {
          // The cursor is reset here because an exception skips the reset at the end of the
          // branch.
          Cursor = Cursors.Default;
          MessageBox.Show(except.Message, FormMain.TITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
       }
    }
    #endregion Tabs


    /// <summary>
    /// Abort stays in force until a handler sets Cancel or Accept. The Closing handler reads it to
    /// tell a close from the window frame or the system apart from an explicit one.
    /// </summary>
    private enum ClosingMode { Abort, Cancel, Accept }
    ClosingMode _closingMode = ClosingMode.Abort;

    #region Underlaying input panel Event Handling
    private void _inkViewerAnnotation_InkCanceled(object sender, EventArgs e)
    {
       // Set before Close() so the Closing handler sees Cancel and does not raise InkCanceled a
       // second time.
       _closingMode = ClosingMode.Cancel; // explicit cancel
       if (InkCanceledHandler != null)
          InkCanceledHandler(this, new System.EventArgs());
       DialogResult = DialogResult.Cancel;
       Close();
    }

    private void _inkViewerAnnotation_InkAccepted(object sender, EventArgs e)
    {
      try
      {
        // cature ink from input panel
        Cursor = Cursors.WaitCursor;

        // adapt boundaries to ink size
        Rectangle host = new Rectangle(0, 0, 0, 0);

        // get ink and save it into annotation
        Annotation.OuterInkData = _inkViewerAnnotation.GetInk(ref host);
        // host is a struct passed by ref. Its value is stored here before the title GetInk call
        // below overwrites it with the title's bounds.
        Annotation.OuterHost = host;

        _annotation.OuterText = _inkViewerAnnotation.GetRecognition(true);

        Annotation.TitleInkData = _titleInk.GetInk(ref host);
        Annotation.TitleHost = host;

        _annotation.TitleText = _titleInk.GetRecognition(true);

        // set author from global settings
        String newAuthor = (String)PreferencesManager.Instance.GetValue("Common", "Author", Environment.UserName);
        // Without a stored preference, the default is the current login name; a null value keeps
        // the previous author.
        if (newAuthor != null)
          Annotation.Author = newAuthor;
        Annotation.Modified = DateTime.Now; // update modification date
        
        // write special exif tag value
        if (_annotations != null)
        {
           // An exif write failure is only traced; the accept still goes on.
           try
           {
             _annotations.addExifTagAddon(txbExifTagValue.Text);
           }
           catch (Exception e3)
           {
             Trace.WriteLine("writing original exif tag values: " + e3.ToString());
           }
        }

        // Set once the note is taken, before Close() so the Closing handler does not report
        // this close as a cancel; a failure before it leaves a later close a cancel.
        _closingMode = ClosingMode.Accept; // explicit accept

        if (InkAcceptedHandler != null)
          InkAcceptedHandler(this, new System.EventArgs());

        Cursor = Cursors.Default;
        DialogResult = DialogResult.OK;
        Close();
      }
      catch (Exception except)
      {
        Cursor = Cursors.Default;
        MessageBox.Show(except.Message, FormMain.TITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    private void _inkViewerAnnotation_InkOutOfBounds(object sender, EventArgs e)
    {
      // obsolet
    }
    #endregion Underlaying input panel Event Handling

    #region Dragging w/o title
    private void panelRoot_MouseDown(object sender, MouseEventArgs e)
    {
      Point pt = new Point(e.X,e.Y);
      if ((e.Button == MouseButtons.Left) && _dragRect.Contains(pt))
        _mdown = true;
      
      // The press point is kept on every press, in panel coordinates, as the reference for moves.
      _mx = e.X;
      _my = e.Y;
   }

   private void panelRoot_MouseUp(object sender, MouseEventArgs e)
   {
      if (e.Button == MouseButtons.Left)
        _mdown = false;
   }

   private void panelRoot_MouseMove(object sender, MouseEventArgs e)
   {
      if (_mdown && e.Button == MouseButtons.Left)
      {  
         // The form moves by the distance the cursor has travelled from the press point. For
         // example, a press at (10,5) and a move to (14,7) shift the form by (4,2). Since the
         // panel moves with the form, the next move is again measured against (10,5).
         Location = new Point(Location.X + e.X - _mx, Location.Y + e.Y - _my);
      }
   }
   #endregion Dragging w/o title

    private Color _unselectedBackColor = Color.FromArgb(241, 240, 245);
    private bool _mdown = false;
    private int _mx = 0;
    private int _my = 0;
    private Rectangle _dragRect = new Rectangle(0,0,0,0);

    private void FormOuterInkInput_MouseEnter(object sender, System.EventArgs e)
    {
       // Focus follows the mouse: entering any wired control gives the form focus if it lacks it.
       if (!Focused)
          this.Focus();
    }

    /// <summary>
    /// recursive implementation to setup event handling
    /// </summary>
    /// <param name="control"></param>
    private void addMouseEnterHandler(Control control)
    {
       control.MouseEnter += new EventHandler(FormOuterInkInput_MouseEnter);

       Control.ControlCollection controls = control.Controls;
       // Recursion covers nested panels, tab pages and the viewers inside them.
       foreach (Control childControl in controls)
       {
         addMouseEnterHandler(childControl);
       }       
    }

    /// <summary>
    /// The colour goes into the annotation, so it is kept with it, and is shown at once on both
    /// viewers and their common panel.
    /// </summary>
    private void colorBackGround_ColorChanged(object sender, System.EventArgs e)
    {
      // apply chosen user color to all
      if (_annotation != null)
        _annotation.BackColor = colorBackGround.Color;
      if (_inkViewerAnnotation != null)
        _inkViewerAnnotation.BackColor = colorBackGround.Color;
      if (_titleInk != null)
        _titleInk.BackColor = colorBackGround.Color;
      panel3.BackColor = colorBackGround.Color;
    }

    private void FormOuterInkInput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
       // Only Abort raises the event here. Cancel has already raised it, and Accept raises
       // InkAccepted instead.
       if (_closingMode == ClosingMode.Abort &&
           InkCanceledHandler != null)
          InkCanceledHandler(this, new System.EventArgs());
    }
	}
}
