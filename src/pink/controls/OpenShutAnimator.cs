using System;
using System.Windows.Forms;
using System.Drawing;

namespace pink.controls
{
	/// <summary>
	/// pink.controls.OpenShutAnimator.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Version:   1.2
	/// </para>
	/// <para>
	/// Add a very exciting open shut animated image to a control or header control. **Experimental**
	/// </para>
	/// </remarks>
	/// <history>
	/// 16.06.2004 Initial revision.
	/// </history>
	public class OpenShutAnimator
	{
		#region Constructors
	
		/// <summary>
		/// On open/shut state changed event.
		/// </summary>
		public event OnOpenStateChanged OpenStateChanged = null;

		#endregion //Constructors

		/// <summary>
		/// Mirror value of attribute 'IsOpen'.
		/// </summary>
		private bool		_isOpen = true;
	
		/// <summary>
		/// Mirror value of attribute 'IsFolding'.
		/// </summary>
		private bool		_isFolding = false;

		/// <summary>
		/// mirror value of attribute ForceOpen.
		/// </summary>
		private bool		_forceOpen = false;

		/// <summary>
		/// Mirror value of attribute 'UnfoldSuppressed'.
		/// </summary>
		private bool		_unfoldSuppressed = false;

		/// <summary>
		/// Mirror value of attribute 'Frame'.
		/// </summary>
		private Control		_frame = null;
	
		/// <summary>
		/// Mirror value of attribute 'Header'.
		/// </summary>
		private Control		_header = null;

		/// <summary>
		/// helper attribute for animations.
		/// </summary>
		private int			_frameHeight = -1;
	
		/// <summary>
		/// mirror value of attribute 'Button'.
		/// </summary>
		private Label		_btnLabel = null;
	
		/// <summary>
		/// mirror value of attribute 'OpenDirection'.
		/// </summary>
		private OpenDirection		_openDirection = OpenDirection.Down;

		/// <summary>
		/// mirror value of attribute 'ButtonPosition'.
		/// </summary>
		private ButtonPosition		_buttonPosition = ButtonPosition.Right;


		/// <summary>
		///mirror value of attribute 'ImageListButtons'.
		/// </summary>
		private ResourceComponent	_resourceComponent = new ResourceComponent();

		#region Construction and destructions
		/// <summary>
		/// Simple creator.
		/// </summary>
		public OpenShutAnimator()
		{
		}// CshCoPinkOpenShutAnimator2

		/// <summary>
		/// Creator 2.
		/// </summary>
		/// <param name="frame">Control containing entire structure.</param>
		/// <param name="header">Control that should act as button.</param>
		public OpenShutAnimator(Control frame, Control header)
		{
			// Frame must be assigned before Header. Only then does the Header setter build the
			// header panel and the arrow label, which Open, Shut, OpenDirection and ButtonPosition
			// use.
			this.Frame = frame;
			this.Header = header;
		}// CshCoPinkOpenShutAnimatorControls

		/// <summary>
		/// Creator 3.
		/// </summary>
		/// <param name="frame">Control containing entire structure.</param>
		/// <param name="header">Control that should act as button.</param>
		/// <param name="openDirection">Open close direction.</param>
		/// <param name="buttonPosition">Position of the open / shut button.</param>
		public OpenShutAnimator(Control frame, Control header, OpenDirection openDirection, ButtonPosition buttonPosition)
		{
			this.Frame = frame;
			this.Header = header;
			// Both setters use the label that Header created, so they run after it.
			this.OpenDirection = openDirection;
			this.ButtonPosition = buttonPosition;
		}// CshCoPinkOpenShutAnimator

		#endregion Construction and destructions

		#region Properties
		/// <summary>
		/// Gets/sets the IsOpen Property.
		/// IsOpen indicates whether the animator is open or shut.
		/// </summary>
		public bool IsOpen
		{//CshPrIsOpen
			get{ return this._isOpen; }
			// Changes only the flag; the frame height and the arrow stay as they are.
			set{ this._isOpen = value;}
		}// CshPrIsOpen


		/// <summary>
		/// Gets/sets the UnfoldSuppressed Property.
		/// Variable to be able to disable open behavior.
		/// </summary>
		public bool UnfoldSuppressed
		{
			get{ return this._unfoldSuppressed; }
			set
			{ 
				this._unfoldSuppressed = value; 

				// WORKAROUND 2004-06-21
				if(!value && this._isOpen)
				{
					// Open returns at once when already open, so _forceOpen pushes it through to
					// restore the height skipped while unfolding was suppressed. OpenStateChanged
					// fires again with true.
					this._forceOpen = true;
					this.Open();
					this._forceOpen = false;
				}
			}
		}//CshPrUnfoldSuppressed


		/// <summary>
		/// Gets/sets the OpenDirection Property.
		/// OpenDirection determines in which direction the trigger button appears
		/// and animation occurs.
		/// </summary>
		public OpenDirection OpenDirection
		{//CshPrOpenDirection
			get{ return this._openDirection; }
			set
			{
				this._openDirection = value ;
				// There are two images per direction: direction × 2 is the shut arrow and + 1 the
				// open one. Example: direction value 2 gives 4 shut and 5 open. This depends on
				// the enum's integer values and the image list order.
				this._btnLabel.ImageIndex =
					    (this._isOpen ?
					    (int)this._openDirection * 2 + 1:
					    (int)this._openDirection * 2);//CshDeXOpenShutImages
			}
		}//CshPrOpenDirection

		/// <summary>
		/// Gets/sets the ButtonPosition Property.
		/// Button position determines the 'real' position of the pin.
		/// </summary>
		public ButtonPosition ButtonPosition
		{//CshPrButtonPosition
			get{ return this._buttonPosition; }
			set
			{
				this._buttonPosition = value ;
				this._btnLabel.Dock = (this._buttonPosition ==
					ButtonPosition.Right) ?
					 DockStyle.Right : DockStyle.Left; //CshDeXButtonPosition
			}
		}//CshPrButtonPosition


		/// <summary>
		/// Gets/sets the Frame Property.
		/// Frame is the control containing the entire structure.
		/// </summary>
		public Control Frame
		{//CshPrFrame
			get{ return this._frame; }
			set
			{
				// set SizeChanged event
				if(this._frame != null)
				{
					// Removing first means that assigning the same frame twice still leaves one
					// subscription, and a replaced frame keeps none.
					this._frame.SizeChanged -= new EventHandler(this.frame_SizeChanged);
				}
				this._frame = value;
				if(this._frame != null)
				{
					// This height is what Open restores later, so assign Frame while the frame is at
					// its full open height. frame_SizeChanged does nothing, so later resizes are not
					// remembered.
					this._frameHeight = this._frame.Height;
					this._frame.SizeChanged += new EventHandler(this.frame_SizeChanged);
				}
			}
		}//CshPrButton

		/// <summary>
		/// Gets/sets the Header Property.
		/// Header determines which control acts as open/shut trigger.
		/// </summary>
		public Control Header
		{//CshPrHeader
			get{ return this._header; }
			set
			{
				// remove possible old trigger handlers
				if(this._header != null)
				{
					this.removeClickHandler(this._header);	
				}

				// set new
				// init...
				this._header = value;

				// if frame was attached, fix former behaviour!
				if(this._frame != null)
				{
					// create header panel to set up dock order correctly.
					System.Windows.Forms.Panel panelHeader = new System.Windows.Forms.Panel();
					panelHeader.Dock = DockStyle.Top;
					panelHeader.Height = this._header.Height;
					this._frame.Controls.Add(panelHeader);

					// Moves the header into the new panel. The panel is docked at the top with the
					// header's height and holds the header and the arrow label.
					panelHeader.Controls.Add(this._header);

					// and add button to body if exists
					// create new button
					this._btnLabel = new Label();

					this._btnLabel.Text = "";

					// The width is the image width plus a third of it, using integer division.
					// Example: 16-pixel images give a label 21 wide and 16 high.
					this._btnLabel.Size = new Size(
						_resourceComponent.ImageListButtons_OpenShut.ImageSize.Width
						+ _resourceComponent.ImageListButtons_OpenShut.ImageSize.Width / 3,			
						_resourceComponent.ImageListButtons_OpenShut.ImageSize.Height
						);

					// add images...
					_btnLabel.ImageList = _resourceComponent.ImageListButtons_OpenShut;
					
					this._btnLabel.ImageIndex = ((int) this._openDirection) * 2 + 1;
						
					this._btnLabel.ImageAlign = 
						(this._buttonPosition == ButtonPosition.Right) ?
						ContentAlignment.TopRight:
						ContentAlignment.TopLeft;
			
					this._btnLabel.Dock = (this._buttonPosition == ButtonPosition.Right) ?
						DockStyle.Right : DockStyle.Left;
					panelHeader.Controls.Add(this._btnLabel);

					// Click handlers go on the panel and everything in it, so clicking the header,
					// its children or the arrow toggles.
					this.addClickHandlerAndCursor(panelHeader);
				}
				else
				{
					// addClickHandlerAndCursor sets the hand cursor on children only, so the
					// header itself gets it here.
					this._header.Cursor = System.Windows.Forms.Cursors.Hand;
					this.addClickHandlerAndCursor(this._header);
				}
			}
		}//CshPrBody
	
		#endregion Properties

		#region Methods

		#region Public

		/// <summary>
		/// Open animated object.
		/// </summary>
		/// <remarks>
		/// 2004-06-21 BUGFIX: Added missing height adaption of frame.
		/// </remarks>
		public void Open()
		{//CshMeOpen
			if(this._isOpen && !this._forceOpen)
			{
				return;
			}

			this._isFolding = true;

			if(this._frame != null && this._header != null)
			{
				this._frame.SuspendLayout();
			
				// With unfolding suppressed, only the arrow and the state change. The frame keeps
				// its shut height until UnfoldSuppressed is cleared.
				if(!this._unfoldSuppressed)
				{
					//use 2004 approach (faster and easier ;-))
					this._frame.Height = this._frameHeight;
				}
			
				// also adapt button image; a Header set before the Frame has none
				if(this._btnLabel != null)
				{
					this._btnLabel.ImageIndex = ((int) this._openDirection) * 2 + 1;
				}
			
				this._frame.ResumeLayout();
			}
			
			// The state flips and the event fires even when Frame or Header is missing.
			this._isFolding = false;
			this._isOpen = true;
			if(this.OpenStateChanged != null)
			{
				this.OpenStateChanged(this._isOpen);
			}

		}//CshMeOpen

		/// <summary>
		/// Shut animated object.
		/// </summary>
		/// <remarks>
		/// 2004-06-21 BUGFIX: Fixed padding dimension search for container controls.
		/// </remarks>
		public void Shut()
		{//CshMeShut
			if(!this._isOpen)
			{
				return;
			}

			this._isFolding = true;
			if(this._frame != null && this._header != null)
			{
				this._frame.SuspendLayout();

				// find out dimension of select tool bar
				// try to find _frame padding info with reflection...
				int paddingTotalHeight = 0;

				// search for Docking Padding
				System.Reflection.PropertyInfo[] a_pinfo = this._frame.GetType().GetProperties();
				// now loop over properties to find padding infos
				foreach(System.Reflection.PropertyInfo pinfo in a_pinfo)
				{
					// Looks for any public property of type DockPaddingEdges; the type name uses +
					// for the nested type. A frame without one counts as zero padding, and the
					// first match is used.
					if(pinfo.PropertyType.ToString() == 
						"System.Windows.Forms.ScrollableControl+DockPaddingEdges")
					{
						// found it...
						ScrollableControl.DockPaddingEdges paddingEdges = 
							(ScrollableControl.DockPaddingEdges) pinfo.GetValue(this._frame, null);

						paddingTotalHeight += paddingEdges.Top;
						paddingTotalHeight += paddingEdges.Bottom;
						//... and keep calm, because process should already be able to finish.
						break;
					}// CshIfPaddingInfoFound
				}// CshForeachPropertyInfo
		
				// The shut height is the header plus top and bottom padding. Example: header 24
				// and padding 4 and 4 give 32.
				this._frame.Height = this._header.Height 
					+ paddingTotalHeight;

				// also adapt button image; a Header set before the Frame has none
				if(this._btnLabel != null)
				{
					this._btnLabel.ImageIndex = ((int) this._openDirection) * 2;
				}
			
				this._frame.ResumeLayout();
			}
			this._isFolding = false;
			this._isOpen = false;
			if(this.OpenStateChanged != null)
			{
				this.OpenStateChanged(this._isOpen);
			}

		}//CshMeShut

		#endregion Public

		#region Private

		/// <summary>
		/// Add Handler and Cursor to any attached control, due to opening and closing.
		/// Recursive internal.
		/// </summary>
		/// <param name="control">Control receiving handler and cursor.</param>
		private void addClickHandlerAndCursor(Control control)
		{
			// add event handlers
			control.Click += new System.EventHandler(this._header_Click);
			
			// iterate over child controls, if exists.
			foreach(Control child in control.Controls)
			{
				// this was added at 21.06.2004
				this.addClickHandlerAndCursor(child);

				child.Cursor = System.Windows.Forms.Cursors.Hand;
			} // CshForEachChildControl
		}//CshMeAddClickHandlerAndCursor

		/// <summary>
		/// Remove Handler to any attached control, internal
		/// </summary>
		/// <param name="control">Control losing the handler.</param>
		private void removeClickHandler(Control control)
		{
			// remove event handlers
			control.Click -= new System.EventHandler(this._header_Click);

			// iterate over child controls, if exists.
			foreach(Control child in control.Controls)
			{
				//recursion
				this.removeClickHandler(child);
			} // CshForEachChildControl
		}// CshMeRemoveClickHandler

		#endregion Private

		#endregion Methods

		#region Event Control Handling

		/// <summary>
		/// Frame size changed handler.
		/// </summary>
		private void frame_SizeChanged(object sender, EventArgs e)
		{
		}//CshMeFrame_SizeChanged

		/// <summary>
		/// Animate OpenShut
		/// </summary>
		private void _header_Click(object sender, System.EventArgs e)
		{//CshMeBtnLabel_Click
			if(this._isOpen)
			{
				// close it
				this.Shut();
			}
			else
			{
				// open it
				this.Open();
			}
		}//CshMeBtnLabel_Click
		#endregion //Events

		#region Events

		#endregion //Events
	}//CshClass_OpenShutAnimator
}//CshNamespace_pink.controls_OpenShutControl
