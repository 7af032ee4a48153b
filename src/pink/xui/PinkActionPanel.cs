/*
 * Hosts the main action strip: a row of large action buttons, an annotation counter, a show/hide
 * notes toggle, a preferences button and a small ink toolbar. Button clicks go through private
 * *_Click handlers into On* methods, which re-raise them as public events with the panel as
 * sender. Toolbar clicks go through inkFormatting_ToolClick and value changes through
 * inkFormatting_ToolValueChanged. Both update the shared _selectedPen, _selectedEraser and
 * _penPressure, refresh the Pens or Eraser icon from _case, and raise SelectPen, SelectEraser,
 * SelectStrokes or DeleteStrokes. The owner pushes state back in through the Enable* properties
 * and AnnotationCount. InitializeComponent has to run before any tool lookup by key, and the
 * constructor keeps that order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using pink.controls;
using pink.ink;
using CDIHelpBubble;

namespace pink.xui
{
    /// <summary>
    /// Toolbar panel that only raises events. The owner does the actual opening, editing, exporting
    /// and ink work, and feeds state back through the Enable* and AnnotationCount properties.
    /// </summary>
    public class PinkActionPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// AlphaLevel values used by every Enable* setter. Changing one changes how all the flat
        /// buttons look.
        /// </summary>
        private const int ALPHA_ENABLED    = 0;
        /// <summary>
        /// The setters write ALPHA_DISABLED in the same call that sets Enabled to false, so the
        /// faded look and the disabled state always change together.
        /// </summary>
        private const int ALPHA_DISABLED   = 80;

        /// <summary>
        /// Mirrors the Pressure tool's image state and is copied onto each pen sent out.
        /// </summary>
        private bool _penPressure = false;
        /// <summary>
        /// The current pen. The size entries change this object in place and Highlighter replaces
        /// it with a new one. Every SelectPen event is built from whatever this field holds at that
        /// moment.
        /// </summary>
        private InkPen _selectedPen = null;
        /// <summary>
        /// The current eraser. Each eraser size entry replaces it with a new object, and the Eraser
        /// tool sends it out as it stands.
        /// </summary>
        private Eraser _selectedEraser = null;
        /// <summary>
        /// Supplies the toolbar icons for the current pen and eraser.
        /// </summary>
        private InkPencilCase _case = new InkPencilCase();
        /// <summary>
        /// Parents the four toolbar dock areas. Only top docking is allowed, so the ink tools
        /// appear in the top area of this 160x32 panel.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Manager for the ink toolbar. Every ink tool, including the entries inside the Pens and
        /// Eraser popups, is looked up from its Tools collection by key, and its ToolClick and
        /// ToolValueChanged events drive the pen and eraser state.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager inkFormatting;
        /// <summary>
        /// The four dock areas are created and placed in InitializeComponent. The constructor only
        /// registers empty help bubble entries for them.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Right;
        /// <summary>
        /// Owns the toolbar manager and the tooltip, which are created with it. Dispose disposes
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Last value given to AnnotationCount, kept only so the getter can return it.
        /// </summary>
        private int _annotationCount = 0;
        private Infragistics.Win.Misc.UltraButton prefsButton;
        /// <summary>
        /// Shows the text built by AnnotationCount. It is empty while the count is zero or less.
        /// </summary>
        private System.Windows.Forms.Label anCountLabel;
        /// <summary>
        /// Backing value for EnableAnnotations. It starts true, and the constructor sets the
        /// property to true again so the button visibility matches the flag.
        /// </summary>
        private bool _enableAnnotations = true;
        /// <summary>
        /// Tooltip texts are set in two places: the show/hide buttons get theirs in
        /// InitializeComponent and the other buttons in the constructor.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraButton openButton;
        /// <summary>
        /// Visible while annotations are enabled. Its tooltip speaks of hiding all notes.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton disableAnnotations;
        /// <summary>
        /// Visible while annotations are disabled. It sits at the same location, 708,4, as
        /// disableAnnotations and shares its click handler.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton disableAnnotations2;
        
        //---- Help Bubble ----
        private CDIHelpBubble.HelpBubble helpBubble1;
        /// <summary>
        /// Title of the assistant bubble shown by ShowAssistant.
        /// </summary>
        private string ASSISTANT_TITLE = "p'Ink Assistant";

        /// <summary>
        /// Builds the designer controls first, then restores the pen and eraser from preferences,
        /// syncs the Pens and Pressure icons, adds tooltips, applies the annotation toggle and
        /// builds the help bubble. The tool lookups and tooltip calls need objects that
        /// InitializeComponent creates, so it must come first.
        /// </summary>
        public PinkActionPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // Preference values are read by section "Internal" and a key from this shared
            // instance.
            PreferencesManager pm = PreferencesManager.Instance ;
            // Pen and eraser come from stored preferences, with new defaults when absent. The
            // casts assume the stored values have these types.
            _selectedPen = (InkPen)pm.GetValue("Internal","MainInkPen",new InkPen());
            // Nothing in the constructor sets the Eraser tool's icon, so it keeps its designer
            // image until an eraser entry is picked.
            _selectedEraser = (Eraser)pm.GetValue("Internal","MainEraser",new Eraser());

            // The key "Pens" must match the popup menu key in InitializeComponent. A null result
            // would make the next line throw.
            PopupMenuTool pens = inkFormatting.Tools["Pens"] as PopupMenuTool ;
            // This must run after InitializeComponent, because the "Pens" tool is created there.
            // It shows the loaded pen's icon.
            pens.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedPen) ;

            // Looked up by key as well. A missing "Pressure" tool would throw on the next line.
            StateButtonTool sbt = inkFormatting.Tools["Pressure"] as StateButtonTool ;
            // A null image is the "pressure off" state tested in inkFormatting_ToolClick, matching
            // _penPressure starting false.
            sbt.SharedProps.AppearancesSmall.Appearance.Image = null ;

            // These calls cover every button that InitializeComponent gives no tooltip. The two
            // show/hide buttons already got theirs there.
            toolTip1.SetToolTip( this.openButton,"Open a Picture");
            toolTip1.SetToolTip( this.newInkButton,"Create a new Ink Annotation");
            toolTip1.SetToolTip( this.editInkButton,"Edit the selected Annotation");
            toolTip1.SetToolTip( this.deleteInkButton,"Delete the selected Annotation");
            toolTip1.SetToolTip( this.exportButton,"Export multiple files with Annotations");
            toolTip1.SetToolTip( this.mailButton,"Send this Picture with Annotations by email");
            toolTip1.SetToolTip( this.postcardButton,"Create a p'Ink Postcard");
            toolTip1.SetToolTip( this.prefsButton,"Open Preferences Dialog");
            toolTip1.SetToolTip( this.anCountLabel,"Number of Annotations in current Picture");
   
            // Starts with disableAnnotations shown and disableAnnotations2 hidden.
            this.EnableAnnotations = true ;
            // The bubble is created here rather than in InitializeComponent, and it is not added
            // to components.
            this.helpBubble1 = new CDIHelpBubble.HelpBubble();

            // ---- helpBubble1 ----
            this.helpBubble1.BackColor1 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(251)), ((System.Byte)(233)));
            // Both back colours are the same, so the diagonal gradient set below draws as one
            // solid colour.
            this.helpBubble1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(251)), ((System.Byte)(233)));
            this.helpBubble1.DefaultButton = CDIHelpBubble.DefaultButtons.Close;
            // Two fonts are created here. Dispose frees them itself, because the bubble is not
            // part of components.
            this.helpBubble1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.helpBubble1.Gradient = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.helpBubble1.InitialDelay = 500;
            this.helpBubble1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

            //---- set Help Bubble for this main control----
            this.helpBubble1.SetHelpLines(this, null);
            // Null help lines, text and title are registered for the panel and for each child
            // control below. The bubble gets real content only through the explicit Show call in
            // ShowAssistant.
            this.helpBubble1.SetHelpText(this, null);
            //Controls
            this.helpBubble1.SetHelpLines( this.xuiPanel1,null);
            this.helpBubble1.SetHelpText( this.xuiPanel1,null);
            this.helpBubble1.SetTitle(this.xuiPanel1, null);
            this.helpBubble1.SetHelpLines(this.disableAnnotations, null);
            this.helpBubble1.SetHelpText(this.disableAnnotations, null);
            this.helpBubble1.SetTitle(this.disableAnnotations, null);
            this.helpBubble1.SetHelpLines(this.openButton, null);
            this.helpBubble1.SetHelpText(this.openButton, null);
            this.helpBubble1.SetTitle(this.openButton, null);
            this.helpBubble1.SetHelpLines(this.anCountLabel, null);
            this.helpBubble1.SetHelpText(this.anCountLabel, null);
            this.helpBubble1.SetTitle(this.anCountLabel, null);
            this.helpBubble1.SetHelpLines(this.prefsButton, null);
            this.helpBubble1.SetHelpText(this.prefsButton, null);
            this.helpBubble1.SetTitle(this.prefsButton, null);
            this.helpBubble1.SetHelpLines(this.panel1, null);
            this.helpBubble1.SetHelpText(this.panel1, null);
            this.helpBubble1.SetTitle(this.panel1, null);
            this.helpBubble1.SetHelpLines(this._Form1_Toolbars_Dock_Area_Bottom, null);
            this.helpBubble1.SetHelpText(this._Form1_Toolbars_Dock_Area_Bottom, null);
            this.helpBubble1.SetTitle(this._Form1_Toolbars_Dock_Area_Bottom, null);
            this.helpBubble1.SetHelpLines(this._Form1_Toolbars_Dock_Area_Left, null);
            this.helpBubble1.SetHelpText(this._Form1_Toolbars_Dock_Area_Left, null);
            this.helpBubble1.SetTitle(this._Form1_Toolbars_Dock_Area_Left, null);
            this.helpBubble1.SetHelpLines(this._Form1_Toolbars_Dock_Area_Right, null);
            this.helpBubble1.SetHelpText(this._Form1_Toolbars_Dock_Area_Right, null);
            this.helpBubble1.SetTitle(this._Form1_Toolbars_Dock_Area_Right, null);
            this.helpBubble1.SetHelpLines(this._Form1_Toolbars_Dock_Area_Top, null);
            this.helpBubble1.SetHelpText(this._Form1_Toolbars_Dock_Area_Top, null);
            this.helpBubble1.SetTitle(this._Form1_Toolbars_Dock_Area_Top, null);
            this.helpBubble1.SetHelpLines(this.postcardButton, null);
            this.helpBubble1.SetHelpText(this.postcardButton, null);
            this.helpBubble1.SetTitle(this.postcardButton, null);
            this.helpBubble1.SetHelpLines(this.mailButton, null);
            this.helpBubble1.SetHelpText(this.mailButton, null);
            this.helpBubble1.SetTitle(this.mailButton, null);
            this.helpBubble1.SetHelpLines(this.exportButton, null);
            this.helpBubble1.SetHelpText(this.exportButton, null);
            this.helpBubble1.SetTitle(this.exportButton, null);
            this.helpBubble1.SetHelpLines(this.deleteInkButton, null);
            this.helpBubble1.SetHelpText(this.deleteInkButton, null);
            this.helpBubble1.SetTitle(this.deleteInkButton, null);
            this.helpBubble1.SetHelpLines(this.editInkButton, null);
            this.helpBubble1.SetHelpText(this.editInkButton, null);
            this.helpBubble1.SetTitle(this.editInkButton, null);
            this.helpBubble1.SetHelpLines(this.newInkButton, null);
            this.helpBubble1.SetHelpText(this.newInkButton, null);
            this.helpBubble1.SetTitle(this.newInkButton, null);
            this.helpBubble1.SetHelpLines(this.disableAnnotations2, null);
            this.helpBubble1.SetHelpText(this.disableAnnotations2, null);
            this.helpBubble1.SetTitle(this.disableAnnotations2, null);
            // The panel's own title is cleared last, after its lines and text were cleared at the
            // top of the list.
            this.helpBubble1.SetTitle(this, null);
            // Checkbox clicks inside the bubble come back as AssistantAction. Link clicks close
            // the bubble.
            this.helpBubble1.Control_Clicked += new CDIHelpBubble.HelpBubble.Control_ClickedEventHandler(this.helpBubble1_Control_Clicked);
            this.helpBubble1.HyperLink_Clicked += new CDIHelpBubble.HelpBubble.HyperLink_ClickedEventHandler(this.helpBubble1_HyperLink_Clicked);
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // inkFormatting and toolTip1 were created with components, so disposing the container
            // disposes them. The help bubble and its fonts are not in components.
            if( disposing )
            {
                // components is assigned at the very start of InitializeComponent, so it can be
                // null only when construction stopped before that.
                if (components != null) 
                {
                    components.Dispose();
                }
                // The bubble is disposed first. Then the two fonts handed to it in the constructor
                // are freed, read back through its Font and TitleFont properties.
                helpBubble1.Dispose();
                helpBubble1.Font.Dispose();
                helpBubble1.TitleFont.Dispose();
            }
            // Base disposal runs on both paths, after the managed cleanup above.
            base.Dispose( disposing );
        }

        //-- EVN
        public delegate void OpenFileEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by openButton. Each event below goes out through its matching On* method, which
        /// passes the panel as sender.
        /// </summary>
        public event OpenFileEventHandler OpenFile ;
        
        public delegate void NewInkEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by newInkButton.
        /// </summary>
        public event NewInkEventHandler NewInk ;

        public delegate void EditInkEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by editInkButton. The panel itself does not check for a selected annotation; the
        /// owner gates the button through EnableEditInk.
        /// </summary>
        public event EditInkEventHandler EditInk ;

        public delegate void DeleteInkEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by deleteInkButton. DeleteStrokes, by contrast, comes from the ink toolbar's
        /// Delete tool.
        /// </summary>
        public event DeleteInkEventHandler DeleteInk ;

        public delegate void ExportEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by exportButton.
        /// </summary>
        public event ExportEventHandler Export ;

        public delegate void MailEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by mailButton.
        /// </summary>
        public event MailEventHandler Mail ;

        public delegate void PostcardEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by postcardButton.
        /// </summary>
        public event PostcardEventHandler Postcard ;

        public delegate void PreferencesEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by prefsButton.
        /// </summary>
        public event PreferencesEventHandler Preferences ;

        public delegate void DisableAnnotationsEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by both show/hide buttons. The arguments do not say which one was clicked, but a
        /// handler can read EnableAnnotations to find out.
        /// </summary>
        public event DisableAnnotationsEventHandler DisableAnnotations ;

        public delegate void SelectStrokesEventHandler(object sender,StateEventArgs e) ;
        /// <summary>
        /// Raised by the Select tool. StateEventArgs carries that tool's Checked state.
        /// </summary>
        public event SelectStrokesEventHandler SelectStrokes ;

        public delegate void DeleteStrokesEventHandler(object sender,System.EventArgs e) ;
        /// <summary>
        /// Raised by the Delete tool on the ink toolbar, with the toolbar's click arguments.
        /// </summary>
        public event DeleteStrokesEventHandler DeleteStrokes ;

        public delegate void SelectPenEventHandler(object sender,PenEventArgs e) ;
        /// <summary>
        /// Raised on pen entry clicks, on Pressure toggles, on colour picks and on Pens value
        /// changes. Each time it carries the current pen, with PressureSensitive taken from
        /// _penPressure.
        /// </summary>
        public event SelectPenEventHandler SelectPen ;

        public delegate void SelectEraserEventHandler(object sender,EraserEventArgs e) ;
        /// <summary>
        /// Raised by the Eraser tool and by each eraser size entry.
        /// </summary>
        public event SelectEraserEventHandler SelectEraser ;

        public delegate void AssistantEventHandler(object sender,AssistantEventArgs e) ;
        /// <summary>
        /// Raised when a control inside the assistant bubble is clicked, such as its Show Assistant
        /// checkbox.
        /// </summary>
        public event AssistantEventHandler AssistantAction ;

        //---------------------------------------------------
        // InkFormatting Toolbar Evn 
        //---------------------------------------------------
        private void OnSelectStrokes( object sender,StateEventArgs e )
        {
            // Each On* method raises only when a handler is attached. The sender is always the
            // panel, never the inner button or toolbar.
            if ( SelectStrokes != null )
            {
                 SelectStrokes( this,e );
            }
        }
        
        private void OnDeleteStrokes( object sender,System.EventArgs e )
        {
            if ( DeleteStrokes != null )
            {
                 DeleteStrokes( this,e );
            }
        }
        
        private void OnSelectPen( object sender,PenEventArgs e )
        {
            if ( SelectPen != null )
            {
                 // The current pressure toggle is written onto the pen just before raising, so
                 // every handler sees it. With no subscriber the pen is left untouched.
                 e.Pen.PressureSensitive = _penPressure;
                 SelectPen( this,e );
            }
        }

        private void OnSelectEraser( object sender,EraserEventArgs e )
        {
            if ( SelectEraser != null )
            {
                 SelectEraser( this,e );
            }
        }
        
        //--- general
        
        private void OnOpenFile( object sender,System.EventArgs e )
        {
            if ( OpenFile != null )
            {
                 OpenFile( this,e );
            }
        }
        
        private void OnNewInk( object sender,System.EventArgs e )
        {
            if ( NewInk != null )
            {
                 NewInk( this,e );
            }
        }
        
        private void OnEditInk( object sender,System.EventArgs e )
        {
            if ( EditInk != null )
            {
                 EditInk( this,e );
            }
        }
        
        private void OnDeleteInk( object sender,System.EventArgs e )
        {
            if ( DeleteInk != null )
            {
                 DeleteInk( this,e );
            }
        }
        
        private void OnExport( object sender,System.EventArgs e )
        {
            if ( Export != null )
            {
                 Export( this,e );
            }
        }
        
        private void OnMail( object sender,System.EventArgs e )
        {
            if ( Mail != null )
            {
                 Mail( this,e );
            }
        }
        
        private void OnPostcard( object sender,System.EventArgs e )
        {
            if ( Postcard != null )
            {
                 Postcard( this,e );
            }
        }
        
        private void OnPreferences( object sender,System.EventArgs e )
        {
            if ( Preferences != null )
            {
                 Preferences( this,e );
            }
        }
        
        private void OnDisableAnnotations( object sender,System.EventArgs e )
        {
            if ( DisableAnnotations != null )
            {
                 DisableAnnotations( this,e );
            }
        }

        //---

        private void OnAssistantAction( object sender,AssistantEventArgs e )
        {
            if ( AssistantAction != null )
            {
                 AssistantAction( this,e );
            }
        }
        

        //=============================================
        // Properties
        //
        /// <summary>Indicates if control is enable or now.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableFormatting
        {
            // Enables or disables the whole ink toolbar at once. The designer starts it disabled.
            get { return inkFormatting.Enabled; }
            set { inkFormatting.Enabled = value ; }
        }
        
        /// <summary>
        /// Hidden from the property grid. Each set rewrites the label at once.
        /// </summary>
        [
        Browsable(false),
        ]
        public int AnnotationCount
        {
            set 
            { 
                _annotationCount = value;
                // A count of zero or less empties the label, and 3 shows "Annotations (3)". The
                // getter returns the stored value as given, negatives included.
                if ( _annotationCount > 0 )
                     this.anCountLabel.Text = "Annotations (" + _annotationCount.ToString() + ")";
                else
                     this.anCountLabel.Text = "" ; 
            }
            // Returns the stored number, not a value parsed back from the label.
            get { return _annotationCount; }
        }
        
        /// <summary>
        /// Fills the whole control and parents every button, the count label and the toolbar panel.
        /// </summary>
        private XUIPanel xuiPanel1;
        /// <summary>
        /// The action buttons are 60x55 each and sit in a row 62 pixels apart: openButton at x =
        /// 42, then new, edit, delete, export, mail and postcard at 104, 166, 228, 290, 352 and
        /// 414.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton newInkButton;
        private Infragistics.Win.Misc.UltraButton editInkButton;
        private Infragistics.Win.Misc.UltraButton deleteInkButton;
        private Infragistics.Win.Misc.UltraButton exportButton;
        private Infragistics.Win.Misc.UltraButton mailButton;
        private Infragistics.Win.Misc.UltraButton postcardButton;

        /// <summary>Indicates if OpenButton is enable</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableOpenFile
        {
            // Reads only the button's real Enabled state. The alpha level has no part in the
            // getter.
            get { return this.openButton.Enabled; }
            // For example, EnableOpenFile = false sets AlphaLevel to 80 and then disables the
            // button, and true sets 0 and then enables it. Every Enable* setter below follows the
            // same order.
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.openButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.openButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.openButton.Enabled = value ; 
            }
        }
        
        /// <summary>Indicates if NewInkButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableNewInk
        {
            get { return this.newInkButton.Enabled; }
            set 
            { 
                // hack to disable flat button
                if ( value == true )
                     this.newInkButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.newInkButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.newInkButton.Enabled = value ; 
            }
        }

        /// <summary>Indicates if EditInkButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableEditInk
        {
            // Setting true here makes the button clickable whether or not an annotation is
            // selected; that check belongs to the owner.
            get { return this.editInkButton.Enabled; }
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.editInkButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.editInkButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.editInkButton.Enabled = value ; 
            }
        }

        /// <summary>Indicates if DeleteInkButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableDeleteInk
        {
            get { return this.deleteInkButton.Enabled; }
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.deleteInkButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.deleteInkButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.deleteInkButton.Enabled = value ; 
            }
        }
        
        /// <summary>Indicates if ExportButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableExport
        {
            get { return this.exportButton.Enabled; }
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.exportButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.exportButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.exportButton.Enabled = value ; 
            }
        }
        
        /// <summary>Indicates if MailButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableMail
        {
            get { return this.mailButton.Enabled; }
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.mailButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.mailButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.mailButton.Enabled = value ;
            }
        }
        
        /// <summary>Indicates if PostcardButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnablePostcard
        {
            get { return this.postcardButton.Enabled; }
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.postcardButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.postcardButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.postcardButton.Enabled = value ; 
            }
        }
        
        /// <summary>Indicates if PreferenceButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnablePreferences
        {
            // This setter writes AlphaLevel like the others, although prefsButton is drawn from
            // Image appearances rather than background images.
            get { return this.prefsButton.Enabled; }
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.prefsButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.prefsButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.prefsButton.Enabled = value ; 
            }
        }
        
        /// <summary>Indicates if DisableAnnotationsButton is enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableDisableAnnotations
        {
            // Enabled stays set on this button while it is hidden, so the value survives an
            // EnableAnnotations swap.
            get { return this.disableAnnotations.Enabled ; }
            set { 
                // hack to disable flat button
                if ( value == true )
                     this.disableAnnotations.Appearance.AlphaLevel = ALPHA_ENABLED;
                else
                     this.disableAnnotations.Appearance.AlphaLevel = ALPHA_DISABLED;
                
                this.disableAnnotations.Enabled = value ; 
            }
        }

        /// <summary>Indicates if annotations are enable.</summary>
        [
        Browsable(true),
        Category("Behavior"),
        ]
        public bool EnableAnnotations
        {
            // Returns the stored flag. The setter keeps it in step with which button is visible.
            get { return _enableAnnotations ; }
            set 
            {
                 // Exactly one of the two buttons is visible. They sit at the same location, so
                 // the pair acts as one toggle. EnableDisableAnnotations changes only
                 // disableAnnotations, and disableAnnotations2 keeps its own Enabled state.
                 _enableAnnotations = value ;
                 if ( value == true )
                 {
                      this.disableAnnotations.Visible = true ;
                      this.disableAnnotations2.Visible = false ;
                 }
                 else 
                 {
                      this.disableAnnotations.Visible = false ;
                      this.disableAnnotations2.Visible = true ; 
                 }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PinkActionPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("Mode");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("InkFormatting");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Pens");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Eraser");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Pens");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenThin");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenMedium");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenLarge");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Highlighter");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pressure", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Eraser");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Small");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Medium");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Large");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Stroke");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Strokes");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Line");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Small");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Medium");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Large");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Stoke");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stokes");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("------");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool4 = new Infragistics.Win.UltraWinToolbars.LabelTool("Stroke");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Strokes");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenThin");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenMedium");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenLarge");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Highlighter");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pressure", "");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            this.xuiPanel1 = new XUIPanel();
            this.disableAnnotations = new Infragistics.Win.Misc.UltraButton();
            this.openButton = new Infragistics.Win.Misc.UltraButton();
            this.anCountLabel = new System.Windows.Forms.Label();
            this.prefsButton = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this._Form1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.inkFormatting = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._Form1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Form1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Form1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.postcardButton = new Infragistics.Win.Misc.UltraButton();
            this.mailButton = new Infragistics.Win.Misc.UltraButton();
            this.exportButton = new Infragistics.Win.Misc.UltraButton();
            this.deleteInkButton = new Infragistics.Win.Misc.UltraButton();
            this.editInkButton = new Infragistics.Win.Misc.UltraButton();
            this.newInkButton = new Infragistics.Win.Misc.UltraButton();
            this.disableAnnotations2 = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.xuiPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inkFormatting)).BeginInit();
            this.SuspendLayout();
            // 
            // xuiPanel1
            // 
            this.xuiPanel1.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("xuiPanel1.BackGroundImage")));
            this.xuiPanel1.BreakPointX = 650;
            this.xuiPanel1.BreakPointY = 0;
            this.xuiPanel1.Controls.Add(this.disableAnnotations);
            this.xuiPanel1.Controls.Add(this.openButton);
            this.xuiPanel1.Controls.Add(this.anCountLabel);
            this.xuiPanel1.Controls.Add(this.prefsButton);
            this.xuiPanel1.Controls.Add(this.panel1);
            this.xuiPanel1.Controls.Add(this.postcardButton);
            this.xuiPanel1.Controls.Add(this.mailButton);
            this.xuiPanel1.Controls.Add(this.exportButton);
            this.xuiPanel1.Controls.Add(this.deleteInkButton);
            this.xuiPanel1.Controls.Add(this.editInkButton);
            this.xuiPanel1.Controls.Add(this.newInkButton);
            this.xuiPanel1.Controls.Add(this.disableAnnotations2);
            this.xuiPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xuiPanel1.Location = new System.Drawing.Point(0, 0);
            this.xuiPanel1.Mode = XUIPanelMode.Split;
            this.xuiPanel1.Name = "xuiPanel1";
            this.xuiPanel1.Orientation = XUIPanelOrientation.Horizontal;
            this.xuiPanel1.OrigSizeX = 758;
            this.xuiPanel1.OrigSizeY = 1;
            this.xuiPanel1.Size = new System.Drawing.Size(768, 97);
            this.xuiPanel1.TabIndex = 0;
            // 
            // disableAnnotations
            // 
            this.disableAnnotations.AcceptsFocus = false;
            this.disableAnnotations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
            this.disableAnnotations.Appearance = appearance1;
            this.disableAnnotations.BackColor = System.Drawing.Color.Transparent;
            this.disableAnnotations.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.disableAnnotations.FlatMode = true;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
            this.disableAnnotations.HotTrackAppearance = appearance2;
            this.disableAnnotations.HotTracking = true;
            this.disableAnnotations.Location = new System.Drawing.Point(708, 4);
            this.disableAnnotations.Name = "disableAnnotations";
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
            this.disableAnnotations.PressedAppearance = appearance3;
            this.disableAnnotations.ShowFocusRect = false;
            this.disableAnnotations.ShowOutline = false;
            this.disableAnnotations.Size = new System.Drawing.Size(24, 23);
            this.disableAnnotations.SupportThemes = false;
            this.disableAnnotations.TabIndex = 10;
            this.toolTip1.SetToolTip(this.disableAnnotations, "Hides all Notes");
            this.disableAnnotations.Click += new System.EventHandler(this.disableAnnotations_Click);
            // 
            // openButton
            // 
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            this.openButton.Appearance = appearance4;
            this.openButton.BackColor = System.Drawing.Color.Transparent;
            this.openButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.openButton.FlatMode = true;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
            this.openButton.HotTrackAppearance = appearance5;
            this.openButton.HotTracking = true;
            this.openButton.Location = new System.Drawing.Point(42, 20);
            this.openButton.Name = "openButton";
            appearance6.BorderColor = System.Drawing.Color.Transparent;
            appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
            this.openButton.PressedAppearance = appearance6;
            this.openButton.ShowFocusRect = false;
            this.openButton.ShowOutline = false;
            this.openButton.Size = new System.Drawing.Size(60, 55);
            this.openButton.SupportThemes = false;
            this.openButton.TabIndex = 9;
            this.openButton.TabStop = false;
            this.openButton.Click += new System.EventHandler(this.openFileButton_Click);
            // 
            // anCountLabel
            // 
            this.anCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.anCountLabel.BackColor = System.Drawing.Color.Transparent;
            this.anCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.anCountLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(77)), ((System.Byte)(128)));
            this.anCountLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.anCountLabel.Location = new System.Drawing.Point(560, 6);
            this.anCountLabel.Name = "anCountLabel";
            this.anCountLabel.Size = new System.Drawing.Size(144, 22);
            this.anCountLabel.TabIndex = 8;
            this.anCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // prefsButton
            // 
            this.prefsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            this.prefsButton.Appearance = appearance7;
            this.prefsButton.BackColor = System.Drawing.Color.Transparent;
            this.prefsButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            this.prefsButton.HotTrackAppearance = appearance8;
            this.prefsButton.HotTracking = true;
            this.prefsButton.Location = new System.Drawing.Point(738, 4);
            this.prefsButton.Name = "prefsButton";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            this.prefsButton.PressedAppearance = appearance9;
            this.prefsButton.ShowFocusRect = false;
            this.prefsButton.ShowOutline = false;
            this.prefsButton.Size = new System.Drawing.Size(22, 23);
            this.prefsButton.SupportThemes = false;
            this.prefsButton.TabIndex = 7;
            this.prefsButton.TabStop = false;
            this.prefsButton.Click += new System.EventHandler(this.prefsButton_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Bottom);
            this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Left);
            this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Right);
            this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Top);
            this.panel1.Location = new System.Drawing.Point(555, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 32);
            this.panel1.TabIndex = 6;
            // 
            // _Form1_Toolbars_Dock_Area_Bottom
            // 
            this._Form1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(218)), ((System.Byte)(244)));
            this._Form1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._Form1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 32);
            this._Form1_Toolbars_Dock_Area_Bottom.Name = "_Form1_Toolbars_Dock_Area_Bottom";
            this._Form1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(160, 0);
            this._Form1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.inkFormatting;
            // 
            // inkFormatting
            // 
            this.inkFormatting.AlwaysShowFullMenus = true;
            appearance10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(218)), ((System.Byte)(244)));
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.inkFormatting.Appearance = appearance10;
            this.inkFormatting.DesignerFlags = 1;
            this.inkFormatting.DockWithinContainer = this;
            this.inkFormatting.Enabled = false;
            this.inkFormatting.ImageSizeSmall = new System.Drawing.Size(20, 20);
            this.inkFormatting.LockToolbars = true;
            this.inkFormatting.MdiMergeable = false;
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.inkFormatting.MenuSettings.Appearance = appearance11;
            optionSet1.AllowAllUp = false;
            this.inkFormatting.OptionSets.Add(optionSet1);
            this.inkFormatting.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.inkFormatting.ShowMenuShadows = Infragistics.Win.DefaultableBoolean.True;
            this.inkFormatting.ShowQuickCustomizeButton = false;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "InkFormatting";
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupColorPickerTool1,
            stateButtonTool1,
            buttonTool1});
            this.inkFormatting.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.inkFormatting.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.inkFormatting.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.inkFormatting.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.inkFormatting.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.inkFormatting.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            this.inkFormatting.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.inkFormatting.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            popupMenuTool3.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            popupMenuTool3.SharedProps.AppearancesSmall.Appearance = appearance12;
            popupMenuTool3.SharedProps.Caption = "Pens";
            popupMenuTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            stateButtonTool2});
            popupMenuTool4.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            popupMenuTool4.SharedProps.AppearancesSmall.Appearance = appearance13;
            popupMenuTool4.SharedProps.Caption = "Eraser";
            popupMenuTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool7,
            buttonTool8,
            labelTool1,
            buttonTool9});
            popupMenuTool5.SharedProps.Caption = "Line";
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            stateButtonTool3.SharedProps.AppearancesSmall.Appearance = appearance14;
            stateButtonTool3.SharedProps.Caption = "Select";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance15;
            buttonTool10.SharedProps.Caption = "Delete";
            popupColorPickerTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            popupColorPickerTool2.SharedProps.AppearancesLarge.Appearance = appearance16;
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            popupColorPickerTool2.SharedProps.AppearancesSmall.Appearance = appearance17;
            popupColorPickerTool2.SharedProps.Caption = "Color";
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance18;
            buttonTool11.SharedProps.Caption = "Small";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance19;
            buttonTool12.SharedProps.Caption = "Medium";
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            appearance20.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool13.SharedProps.Caption = "Large";
            labelTool2.SharedProps.Caption = "Stoke";
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            appearance21.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            buttonTool14.SharedProps.AppearancesSmall.Appearance = appearance21;
            buttonTool14.SharedProps.Caption = "Stokes";
            labelTool3.SharedProps.Caption = "------";
            labelTool4.SharedProps.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            appearance22.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            appearance22.BackGradientAlignment = Infragistics.Win.GradientAlignment.Control;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            labelTool4.SharedProps.AppearancesSmall.Appearance = appearance22;
            labelTool4.SharedProps.Caption = "Stroke";
            labelTool4.SharedProps.Enabled = false;
            labelTool4.SharedProps.ShowInCustomizer = false;
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            appearance23.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            buttonTool15.SharedProps.AppearancesSmall.Appearance = appearance23;
            buttonTool15.SharedProps.Caption = "Strokes";
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance24;
            buttonTool16.SharedProps.Caption = "Pen (Thin)";
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance25;
            buttonTool17.SharedProps.Caption = "Pen (Medium)";
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance26;
            buttonTool18.SharedProps.Caption = "Pen (Large)";
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance27;
            buttonTool19.SharedProps.Caption = "Highlighter";
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            stateButtonTool4.SharedProps.AppearancesSmall.Appearance = appearance28;
            stateButtonTool4.SharedProps.Caption = "Pressure";
            this.inkFormatting.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool3,
            popupMenuTool4,
            popupMenuTool5,
            stateButtonTool3,
            buttonTool10,
            popupColorPickerTool2,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            labelTool2,
            buttonTool14,
            labelTool3,
            labelTool4,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            stateButtonTool4});
            this.inkFormatting.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.inkFormatting_AfterToolCloseup);
            this.inkFormatting.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.inkFormatting_ToolClick);
            this.inkFormatting.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.inkFormatting_ToolValueChanged);
            // 
            // _Form1_Toolbars_Dock_Area_Left
            // 
            this._Form1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(218)), ((System.Byte)(244)));
            this._Form1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._Form1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._Form1_Toolbars_Dock_Area_Left.Name = "_Form1_Toolbars_Dock_Area_Left";
            this._Form1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 4);
            this._Form1_Toolbars_Dock_Area_Left.ToolbarsManager = this.inkFormatting;
            // 
            // _Form1_Toolbars_Dock_Area_Right
            // 
            this._Form1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(218)), ((System.Byte)(244)));
            this._Form1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._Form1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(160, 28);
            this._Form1_Toolbars_Dock_Area_Right.Name = "_Form1_Toolbars_Dock_Area_Right";
            this._Form1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 4);
            this._Form1_Toolbars_Dock_Area_Right.ToolbarsManager = this.inkFormatting;
            // 
            // _Form1_Toolbars_Dock_Area_Top
            // 
            this._Form1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(218)), ((System.Byte)(244)));
            this._Form1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._Form1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._Form1_Toolbars_Dock_Area_Top.Name = "_Form1_Toolbars_Dock_Area_Top";
            this._Form1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(160, 28);
            this._Form1_Toolbars_Dock_Area_Top.ToolbarsManager = this.inkFormatting;
            // 
            // postcardButton
            // 
            appearance29.BorderColor = System.Drawing.Color.Transparent;
            appearance29.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance29.ImageBackground")));
            appearance29.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.postcardButton.Appearance = appearance29;
            this.postcardButton.BackColor = System.Drawing.Color.Transparent;
            this.postcardButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.postcardButton.CausesValidation = false;
            appearance30.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance30.ImageBackground")));
            appearance30.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.postcardButton.HotTrackAppearance = appearance30;
            this.postcardButton.HotTracking = true;
            this.postcardButton.Location = new System.Drawing.Point(414, 20);
            this.postcardButton.Name = "postcardButton";
            appearance31.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance31.ImageBackground")));
            appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.postcardButton.PressedAppearance = appearance31;
            this.postcardButton.ShowFocusRect = false;
            this.postcardButton.ShowOutline = false;
            this.postcardButton.Size = new System.Drawing.Size(60, 55);
            this.postcardButton.SupportThemes = false;
            this.postcardButton.TabIndex = 5;
            this.postcardButton.TabStop = false;
            this.postcardButton.Click += new System.EventHandler(this.postcardButton_Click);
            // 
            // mailButton
            // 
            appearance32.BorderColor = System.Drawing.Color.Transparent;
            appearance32.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance32.ImageBackground")));
            appearance32.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.mailButton.Appearance = appearance32;
            this.mailButton.BackColor = System.Drawing.Color.Transparent;
            this.mailButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            appearance33.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance33.ImageBackground")));
            appearance33.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.mailButton.HotTrackAppearance = appearance33;
            this.mailButton.HotTracking = true;
            this.mailButton.Location = new System.Drawing.Point(352, 20);
            this.mailButton.Name = "mailButton";
            appearance34.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance34.ImageBackground")));
            appearance34.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.mailButton.PressedAppearance = appearance34;
            this.mailButton.ShowFocusRect = false;
            this.mailButton.ShowOutline = false;
            this.mailButton.Size = new System.Drawing.Size(60, 55);
            this.mailButton.SupportThemes = false;
            this.mailButton.TabIndex = 4;
            this.mailButton.TabStop = false;
            this.mailButton.Click += new System.EventHandler(this.mailButton_Click);
            // 
            // exportButton
            // 
            appearance35.BorderColor = System.Drawing.Color.Transparent;
            appearance35.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance35.ImageBackground")));
            appearance35.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.exportButton.Appearance = appearance35;
            this.exportButton.BackColor = System.Drawing.Color.Transparent;
            this.exportButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            appearance36.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance36.ImageBackground")));
            appearance36.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.exportButton.HotTrackAppearance = appearance36;
            this.exportButton.HotTracking = true;
            this.exportButton.Location = new System.Drawing.Point(290, 20);
            this.exportButton.Name = "exportButton";
            appearance37.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance37.ImageBackground")));
            appearance37.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.exportButton.PressedAppearance = appearance37;
            this.exportButton.ShowFocusRect = false;
            this.exportButton.ShowOutline = false;
            this.exportButton.Size = new System.Drawing.Size(60, 55);
            this.exportButton.SupportThemes = false;
            this.exportButton.TabIndex = 3;
            this.exportButton.TabStop = false;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // deleteInkButton
            // 
            appearance38.BorderColor = System.Drawing.Color.Transparent;
            appearance38.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance38.ImageBackground")));
            appearance38.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.deleteInkButton.Appearance = appearance38;
            this.deleteInkButton.BackColor = System.Drawing.Color.Transparent;
            this.deleteInkButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            appearance39.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance39.ImageBackground")));
            appearance39.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.deleteInkButton.HotTrackAppearance = appearance39;
            this.deleteInkButton.HotTracking = true;
            this.deleteInkButton.Location = new System.Drawing.Point(228, 20);
            this.deleteInkButton.Name = "deleteInkButton";
            appearance40.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance40.ImageBackground")));
            appearance40.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.deleteInkButton.PressedAppearance = appearance40;
            this.deleteInkButton.ShowFocusRect = false;
            this.deleteInkButton.ShowOutline = false;
            this.deleteInkButton.Size = new System.Drawing.Size(60, 55);
            this.deleteInkButton.SupportThemes = false;
            this.deleteInkButton.TabIndex = 2;
            this.deleteInkButton.TabStop = false;
            this.deleteInkButton.Click += new System.EventHandler(this.deleteInkButton_Click);
            // 
            // editInkButton
            // 
            appearance41.BorderColor = System.Drawing.Color.Transparent;
            appearance41.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance41.ImageBackground")));
            appearance41.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.editInkButton.Appearance = appearance41;
            this.editInkButton.BackColor = System.Drawing.Color.Transparent;
            this.editInkButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            appearance42.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance42.ImageBackground")));
            appearance42.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.editInkButton.HotTrackAppearance = appearance42;
            this.editInkButton.HotTracking = true;
            this.editInkButton.Location = new System.Drawing.Point(166, 20);
            this.editInkButton.Name = "editInkButton";
            appearance43.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance43.ImageBackground")));
            appearance43.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.editInkButton.PressedAppearance = appearance43;
            this.editInkButton.ShowFocusRect = false;
            this.editInkButton.ShowOutline = false;
            this.editInkButton.Size = new System.Drawing.Size(60, 55);
            this.editInkButton.SupportThemes = false;
            this.editInkButton.TabIndex = 1;
            this.editInkButton.TabStop = false;
            this.editInkButton.Click += new System.EventHandler(this.editInkButton_Click);
            // 
            // newInkButton
            // 
            this.newInkButton.AcceptsFocus = false;
            appearance44.BorderColor = System.Drawing.Color.Transparent;
            appearance44.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance44.ImageBackground")));
            appearance44.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.newInkButton.Appearance = appearance44;
            this.newInkButton.BackColor = System.Drawing.Color.Transparent;
            this.newInkButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            appearance45.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance45.ImageBackground")));
            appearance45.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.newInkButton.HotTrackAppearance = appearance45;
            this.newInkButton.HotTracking = true;
            this.newInkButton.Location = new System.Drawing.Point(104, 20);
            this.newInkButton.Name = "newInkButton";
            appearance46.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance46.ImageBackground")));
            appearance46.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.newInkButton.PressedAppearance = appearance46;
            this.newInkButton.ShowFocusRect = false;
            this.newInkButton.ShowOutline = false;
            this.newInkButton.Size = new System.Drawing.Size(60, 55);
            this.newInkButton.SupportThemes = false;
            this.newInkButton.TabIndex = 0;
            this.newInkButton.TabStop = false;
            this.newInkButton.Click += new System.EventHandler(this.newInkButton_Click);
            // 
            // disableAnnotations2
            // 
            this.disableAnnotations2.AcceptsFocus = false;
            this.disableAnnotations2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance47.BorderColor = System.Drawing.Color.Transparent;
            appearance47.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance47.ImageBackground")));
            this.disableAnnotations2.Appearance = appearance47;
            this.disableAnnotations2.BackColor = System.Drawing.Color.Transparent;
            this.disableAnnotations2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.disableAnnotations2.FlatMode = true;
            appearance48.BorderColor = System.Drawing.Color.Transparent;
            appearance48.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance48.ImageBackground")));
            this.disableAnnotations2.HotTrackAppearance = appearance48;
            this.disableAnnotations2.HotTracking = true;
            this.disableAnnotations2.Location = new System.Drawing.Point(708, 4);
            this.disableAnnotations2.Name = "disableAnnotations2";
            appearance49.BorderColor = System.Drawing.Color.Transparent;
            appearance49.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance49.ImageBackground")));
            this.disableAnnotations2.PressedAppearance = appearance49;
            this.disableAnnotations2.ShowFocusRect = false;
            this.disableAnnotations2.ShowOutline = false;
            this.disableAnnotations2.Size = new System.Drawing.Size(24, 23);
            this.disableAnnotations2.SupportThemes = false;
            this.disableAnnotations2.TabIndex = 11;
            this.toolTip1.SetToolTip(this.disableAnnotations2, "Shows Notes");
            this.disableAnnotations2.Click += new System.EventHandler(this.disableAnnotations_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // PinkActionPanel
            // 
            this.Controls.Add(this.xuiPanel1);
            this.Name = "PinkActionPanel";
            this.Size = new System.Drawing.Size(768, 97);
            this.xuiPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inkFormatting)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        //-------------------------------------------------
        // Handle menu events handlers
        //-------------------------------------------------

        private void openFileButton_Click(object sender, System.EventArgs e)
        {
            // Disabled buttons raise no Click, so turning a button off through its Enable*
            // property also stops its event. Each handler passes the button as sender, and the On*
            // method replaces it with the panel.
            OnOpenFile( sender,e );
        }

        private void newInkButton_Click(object sender, System.EventArgs e)
        {
            OnNewInk( sender,e );
        }
        
        private void editInkButton_Click(object sender, System.EventArgs e)
        {
             OnEditInk( sender,e );
        }

        private void deleteInkButton_Click(object sender, System.EventArgs e)
        {
            OnDeleteInk( sender,e );
        }
        
        private void exportButton_Click(object sender, System.EventArgs e)
        {
            OnExport( sender,e );
        }
        
        private void mailButton_Click(object sender, System.EventArgs e)
        {
            OnMail( sender,e );
        }
        
        private void postcardButton_Click(object sender, System.EventArgs e)
        {
            OnPostcard( sender,e );
        }
        
        private void prefsButton_Click(object sender, System.EventArgs e)
        {
            // Forwards the click like the others. EnablePreferences is the only gate on this path.
            OnPreferences( sender,e );
        }
        
        /// <summary>
        /// Both show/hide buttons share this handler. The panel does not flip EnableAnnotations
        /// itself, so the owner must set it to swap which button is visible.
        /// </summary>
        private void disableAnnotations_Click(object sender, System.EventArgs e)
        {
            OnDisableAnnotations( sender,e );
        }


        /// <summary>
        /// For example, a 60x55 button gives the local point (30,27), because the integer division
        /// drops the half pixel, and that point is then converted to screen coordinates.
        /// </summary>
        private Point _getCenter( Control c )
        {
            // The control's centre in screen coordinates. ShowAssistant anchors the bubble at the
            // result.
            return c.PointToScreen(new Point(c.Width/2,c.Height/2)) ;
        }

        /// <summary>
        /// Unselect all the selected controls inside UserControl
        /// </summary>
        public void Unselect( )
        {
            // Moving focus to openButton takes it away from the other controls. While openButton
            // is disabled or hidden, Focus does nothing.
            this.openButton.Focus() ;
        }
        
        /// <summary>
        /// Show Assistant Message
        /// </summary>
        public void ShowAssistant( string step )
        {
            // The try covers building the link path from the startup folder and showing the
            // bubble.
            try
            {
                // Only the "OpenFile" step shows anything. Other values, null included, fall
                // through silently, and any exception from the bubble is swallowed.
                switch( step )
                {
                    // openButton supplies the anchor point and is also passed as the last argument
                    // to Show.
                    case "OpenFile":
                        // The bubble text is HTML, where &#38; renders as an ampersand. The link
                        // points at help\pink.help.chm under the startup folder. The checkbox name
                        // "ShowAssistant" is what comes back in AssistantEventArgs.
                        helpBubble1.Show(_getCenter(openButton),"<br>Use 'Open File' or Drag&#38;Drop a picture.<br>"
                            + "<a href='pink/Welcome.html' uri='" + Application.StartupPath
                            + System.IO.Path.DirectorySeparatorChar + "help"
                            + System.IO.Path.DirectorySeparatorChar + "pink.help.chm'>Help</a>"
                            + "<br><br>"
                            + "<input type='checkbox' Name='ShowAssistant' Value='x' Checked> Show Assistant",ASSISTANT_TITLE,false,openButton);
                        break;
                }
            }
            catch {}
        }

        /// <summary>
        /// Handles every click on the ink toolbar by tool key. The pen, eraser and Select tools
        /// uncheck the other two modes, and each handled key raises at most one panel event. Color
        /// raises nothing here.
        /// </summary>
        private void inkFormatting_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // These keys must match the tool keys created in InitializeComponent. A missing key
            // gives null here, and the first use below throws.
            PopupMenuTool pens = inkFormatting.Tools["Pens"] as PopupMenuTool ;
            PopupMenuTool ert = inkFormatting.Tools["Eraser"] as PopupMenuTool ;
            StateButtonTool st = inkFormatting.Tools["Select"] as StateButtonTool ;
            
            // Every tool in the manager, including entries inside the popup menus, arrives here by
            // key. Keys are unique within the manager, which is why the pen sizes use
            // "PenThin"/"PenMedium"/"PenLarge" while "Small"/"Medium"/"Large" are the eraser
            // entries.
            switch( e.Tool.Key )
            {
                case "Pens" : // pens
                    // Unchecking the eraser and select tools leaves pen mode as the only active
                    // mode. The eraser and select cases do the same for the other tools.
                    ert.Checked = false ;
                    st.Checked = false ;
                    // The pen goes out unchanged. A click on the Pens button itself alters no
                    // size, type or colour.
                    OnSelectPen(this,new PenEventArgs(_selectedPen));
                    break ;
                    
                case "PenThin" : // thin
                    ert.Checked = false ;
                    st.Checked = false ;
                    // Each size case also resets type and tip. Choosing a size after Highlighter
                    // therefore returns to a plain pen with a ball tip.
                    _selectedPen.Width  = 40 ;
                    _selectedPen.Height = 40 ;
                    _selectedPen.PenType = pink.ink.PenType.Pen ;
                    _selectedPen.PenTipType = PenTipType.Ball ;
                    // The Pens button icon is redrawn from the pen before the event, so the
                    // toolbar shows what listeners receive.
                    pens.SharedProps.AppearancesSmall.Appearance.Image = 
                              this._case.GetImage( _selectedPen ) ;
                    OnSelectPen(this,new PenEventArgs(_selectedPen));
                    break;
                    
                case "PenMedium" : // medium
                    ert.Checked = false ;
                    st.Checked = false ;
                    // Medium is three times the thin size, 120 against 40, and keeps width and
                    // height equal.
                    _selectedPen.Width  = 120 ;
                    _selectedPen.Height = 120 ;
                    _selectedPen.PenType = pink.ink.PenType.Pen ;
                    _selectedPen.PenTipType = PenTipType.Ball ;
                    pens.SharedProps.AppearancesSmall.Appearance.Image = 
                              this._case.GetImage( _selectedPen ) ;
                    OnSelectPen(this,new PenEventArgs(_selectedPen));
                    break ;
                    
                case "PenLarge" : // large    
                    ert.Checked = false ;
                    st.Checked = false ;
                    // Large sets 220, still below the 350 that Highlighter uses.
                    _selectedPen.Width  = 220 ;
                    _selectedPen.Height = 220 ;
                    _selectedPen.PenType = pink.ink.PenType.Pen ;
                    _selectedPen.PenTipType = PenTipType.Ball ;
                    pens.SharedProps.AppearancesSmall.Appearance.Image = 
                              this._case.GetImage( _selectedPen ) ;
                    OnSelectPen(this,new PenEventArgs(_selectedPen));
                    break ;
                    
                case "Highlighter" : // highlighter
                    ert.Checked = false ;
                    st.Checked = false ;
               
                    // Highlighter replaces the pen object, while the size entries change the
                    // existing one. Anything still holding the old reference keeps the old
                    // settings. Only the colour carries over. The two trailing flag arguments stay
                    // on this object after a later Thin, Medium or Large choice, because those set
                    // only size, type and tip.
                    _selectedPen = new InkPen(_selectedPen.Color,pink.ink.PenType.Marker,350,350,false,true);
                    // The rectangle tip is set after construction, so it replaces whatever tip the
                    // constructor gave.
                    _selectedPen.PenTipType = PenTipType.Rectangle ;

                    pens.SharedProps.AppearancesSmall.Appearance.Image = 
                                 this._case.GetImage( _selectedPen ) ;
                 
                    OnSelectPen(this,new PenEventArgs(_selectedPen));
                    break ;
                       
                case "Pressure" : // pressure
                    ert.Checked = false ;
                    st.Checked = false ;
               
                    // Looked up by key again. This is the same tool whose image the constructor
                    // cleared.
                    StateButtonTool sbt = inkFormatting.Tools["Pressure"] as StateButtonTool ;
               
                    // Pressure on/off is read from whether the Pressure tool has an image, not
                    // from its Checked state. The constructor clears the image, so the first click
                    // turns pressure on. Keep _penPressure and the image in step.
                    if( sbt.SharedProps.AppearancesSmall.Appearance.Image != null )
                    {
                        sbt.SharedProps.AppearancesSmall.Appearance.Image = null ;
                        _penPressure = false;
                    } 
                    else 
                    {
                        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PinkActionPanel));
                        // The "on" image is loaded by the designer resource key
                        // "appearance28.Image", the image of the "Pressure" entry.
                        // Renumbering the designer appearances would change or break this lookup.
                        sbt.SharedProps.AppearancesSmall.Appearance.Image = resources.GetObject("appearance28.Image");
                        _penPressure = true ;
                    }
               
                    // The flag goes onto the pen here as well. OnSelectPen sets it again only when
                    // a handler is attached.
                    _selectedPen.PressureSensitive = _penPressure ;
                    OnSelectPen(this,new PenEventArgs(_selectedPen));   
                    break ;

                // Sends the current eraser as it stands. Its mode changes only through the size
                // entries below.
                case "Eraser" : // eraser
                    pens.Checked = false ;
                    st.Checked = false ;
                 
                    OnSelectEraser(this,new EraserEventArgs(_selectedEraser));
                    break ;

                // The eraser entries build a new Eraser each time. Unlike the "Eraser" case, they
                // do not uncheck the Pens and Select tools. Small gives a Stroke eraser, the same
                // as Strokes.
                case "Small" : // small
                    _selectedEraser = new Eraser(EraserMode.Stroke);
                    // The Eraser button icon is redrawn from the new eraser before the event, as
                    // the pen cases do for Pens.
                    ert.SharedProps.AppearancesSmall.Appearance.Image = this._case.GetImage( _selectedEraser ) ;             
                    OnSelectEraser(this,new EraserEventArgs(_selectedEraser));
                    break ;

                case "Medium" : // medium
                    _selectedEraser = new Eraser(EraserMode.Medium);
                    ert.SharedProps.AppearancesSmall.Appearance.Image = this._case.GetImage( _selectedEraser ) ;             
                    OnSelectEraser(this,new EraserEventArgs(_selectedEraser));
                    break ;
          
                case "Large" : // large
                    _selectedEraser = new Eraser(EraserMode.Large);
                    ert.SharedProps.AppearancesSmall.Appearance.Image = this._case.GetImage( _selectedEraser ) ;             
                    OnSelectEraser(this,new EraserEventArgs(_selectedEraser));
                    break ;
         
                case "Strokes" : // stroke
                    // Strokes builds the same mode as Small, so both give the same icon and the
                    // same event.
                    _selectedEraser = new Eraser(EraserMode.Stroke);
                    ert.SharedProps.AppearancesSmall.Appearance.Image = this._case.GetImage( _selectedEraser ) ;             
                    OnSelectEraser(this,new EraserEventArgs(_selectedEraser));
                    break ;

                // Colour picks are handled in ToolValueChanged. A click alone changes nothing.
                case "Color" :
                    break ;
                   
                case "Select" : // select
                    pens.Checked = false ;
                    ert.Checked = false ;
                    // Sends the Select tool's current Checked state, so listeners can tell
                    // entering selection from leaving it.
                    OnSelectStrokes(this,new StateEventArgs(st.Checked));
                    break ;                   

                case "Delete" : // delete
                    // The toolbar's click arguments are passed on unchanged as plain EventArgs.
                    OnDeleteStrokes(this,e);
                    break ;

            }
        }

        /// <summary>
        /// Reacts to value changes on the ink tools rather than to clicks. Only Pens and Color
        /// raise anything, and both send the current pen.
        /// </summary>
        private void inkFormatting_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            switch( e.Tool.Key )
            {
                case "Pens" :
                     // Re-raises SelectPen with the unchanged current pen.
                     OnSelectPen( this,new PenEventArgs(this._selectedPen));
                     break ;
                     
                // Value changes on Eraser, Select and Delete are ignored.
                case "Eraser" :
                     break ;
                     
                case "Color" :
                     // The colour goes onto whatever pen is current, including a highlighter. The
                     // selected eraser is not affected.
                     PopupColorPickerTool color = inkFormatting.Tools["Color"] as PopupColorPickerTool ;
                     // The as-cast gives null if the Color key held some other tool type, and in
                     // that case nothing happens.
                     if ( color != null )
                     {
                          // For example, picking red recolours the current pen. The Pens icon is
                          // then redrawn from the recoloured pen before SelectPen goes out.
                          this._selectedPen.Color = color.SelectedColor ;
                          PopupMenuTool pens = inkFormatting.Tools["Pens"] as PopupMenuTool ;
                          pens.SharedProps.AppearancesSmall.Appearance.Image =
                                  this._case.GetImage( _selectedPen ) ;
                          OnSelectPen( this,new PenEventArgs(this._selectedPen));
                     }
                     break ;

                case "Select" :
                case "Delete" :
                     break ;
            }
        }
        
        /// <summary>
        /// Every listed key falls through to an empty break, so closing a dropdown has no effect.
        /// The catch also takes any exception from reading the tool key.
        /// </summary>
        private void inkFormatting_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
        {
            try
            {
                switch( e.Tool.Key )
                {
                    case "Pens" :  
                    case "Eraser" :
                    case "Color" :    
                    case "Select" :
                        break ;  
                }
            }
            catch (Exception){}
        }
        
        private void helpBubble1_Control_Clicked(object sender, CDIHelpBubble.HelpBubbleControlEventArgs e)
        {
             // Forwards the clicked control's name and checked state. For example, unticking the
             // box sends "ShowAssistant" with false.
             OnAssistantAction(this,new AssistantEventArgs(e.Name,e.Checked));
        }

        /// <summary>
        /// Clicking the Help link only hides the bubble. Nothing in this handler opens the link's
        /// target.
        /// </summary>
        private void helpBubble1_HyperLink_Clicked(object sender, CDIHelpBubble.HelpBubbleEventArgs e)
        {
            try
            {
                // Any link click hides the bubble, and failures while hiding are ignored.
                helpBubble1.Hide();
            }
            catch {}
        }


    }
}
