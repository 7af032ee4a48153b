using System;
using System.Windows.Forms;
using System.Collections;

namespace pink.controls
{
	/// <summary>
	/// pink.controls.HostControl.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Version:   1.2
	/// </para>
	/// <para>
	/// Support of hosting single and multiple vertically docked controls using splitters.
	/// Uses a panel to host all controls and uses an automatic scrolling functionality.
	/// **LIMITATIONS:** 
	/// + _all_ controls you would like to display _must_ be of the same size to place all other 
	///   controls correctly (the use case will be a list of controls to browsing whilst choosing)
	/// + if you support multiple vertically docked controls, these controls will be sorted due to adding (Endless panel)
	/// </para>
	/// </remarks>
	/// <history>
	/// 20.01.2004 Initial revision.
	/// </history>
	public class HostControl //<visibility value="public"/>
	{
		/// <summary>
		/// Constants.
		/// </summary>
		#region Class constants

			private static readonly int DefaultItemDistance = 10;

		#endregion Class constants

		/// <summary>
		/// Event fired if a new item was selected.
		/// </summary>
		public OnSelectionChanged SelectionChanged = null;
		
		/// <summary>
		/// Event fired if a item will be shown in a dialog window.
		/// </summary>
		/// 
		public OnItemDoubleClicked ItemDoubleClicked = null;
		
		/// <summary>
		/// Mirror value of attribute 'HostingLayout'.
		/// </summary>
		private HostingLayout	_hostingLayout = HostingLayout.TopDown; 

		/// <summary>
		/// Mirror value of attribute 'MultiSelect'.
		/// </summary>
		private bool			_multiSelect = false;

		/// <summary>
		/// Mirror value of attribute 'HostPanel'.
		/// </summary>
		private Panel			_hostPanel = null;
		
		/// <summary>
		/// Panel containing all controls.
		/// </summary>
		private Panel			_containerPanel = null; 
			
		/// <summary>
		/// Distance between item controls.
		/// </summary>
		private int				_itemDistance = DefaultItemDistance;

		/// <summary>
		/// Item controls collection.
		/// </summary>
		private ArrayList		_items = new ArrayList();

		/// <summary>
		/// Key modifiers pressed
		/// </summary>
		private Keys			_keyModifiers = Keys.None;

		/// <summary>
		/// Indicates if selection is enabled.
		/// </summary>
		private bool			_enableSelectionChange = true;

		/// <summary>
		/// Creator. Add basic functionality and set parameters.
		/// </summary>
		/// <param name="hostPanel">Panel hosting all controls you want to add soon</param>
		/// <remarks>
		/// 20.01.2004 BUGFIX: scrolling is not enabled even if AutoScroll property will be set. (see **REMARK** paragraph)
		///  Moreover scrolling control not stable using mouse wheel. (see **REMARK** paragraph)
		/// </remarks>
		public HostControl(Panel hostPanel)
		{
			// hostPanel must not be null, because attachTo subscribes to its Resize event right
			// away.
			this.attachTo(hostPanel);
		}// CshCreateEndlessPanel

		/// <summary>
		/// Creator. Add basic functionality and set parameters.
		/// </summary>
		/// <param name="hostPanel">Panel hosting all controls you want to add soon</param>
		/// <param name="hostingLayout">HostingLayout for all controls you want to add soon using splitters</param>
		/// <param name="multiSelect">Indicates if multiple selection will be possible.</param>
		/// <remarks>
		/// 20.01.2004 BUGFIX: scrolling is not enabled even if AutoScroll property will be set. (see **REMARK** paragraph)
		///  Moreover scrolling control not stable using mouse wheel. (see **REMARK** paragraph)
		/// </remarks>
		public HostControl(Panel hostPanel, HostingLayout hostingLayout, bool multiSelect)
		{
			// The layout must be set before attachTo. The container panel's anchors are chosen
			// from it only when the container is first created, and changing HostingLayout later
			// does not re-anchor it.
			this.HostingLayout = hostingLayout;
			this.MultiSelect = multiSelect;

			this.attachTo(hostPanel);
		}// CshCreateEndlessPanel2
	
		/// <summary>
		/// Gets/sets if selection change is enabled.
		/// </summary>
		public bool EnableSelectionChange
		{
			get{ return this._enableSelectionChange;}
			set{ this._enableSelectionChange = value;}
		}// CshPrEnableSelectionChange

		#region Properties

		/// <summary>
		/// Gets/sets the HostingLayout for all controls you want to add soon using splitters.
		/// </summary>
		public HostingLayout HostingLayout
		{	//<visibility value="public"/>
			get{ return this._hostingLayout; }
			set{ this._hostingLayout = value; }
		}//CshPrHostingLayout

		/// <summary>
		///	Panel hosting all controls you want to add soon.
		/// </summary>
		public Panel HostPanel
		{	//<visibility value="public">
			get{ return this._hostPanel; }
			set{ this._hostPanel = value; }
		}//CshPrHostPanel

		/// <summary>
		/// Indicates if multiple selection will be possible.
		/// </summary>
		public bool MultiSelect
		{
			get{ return _multiSelect;}
			set{ _multiSelect = value;}
		}// CshGsMultiSelect

		/// <summary>
		/// Gets number of hosted elements
		/// </summary>
		public int ItemCount
		{
			get
			{ 
				return this._items.Count;
			}
		}// CshPrItemCount

		#endregion 

		#region Public methods

		/// <summary>
		/// Add an array of controls
		/// </summary>
		/// <param name="itemControls">Array of controls to add</param>
		public void Add(Control[] itemControls)
		{	//<visibility value="public"/>
			// KONON
			this._containerPanel.SuspendLayout();
			// The panel is hidden while the batch is inserted and shown again after ResumeLayout,
			// so the intermediate layouts are not drawn.
			this._containerPanel.Visible = false;
			// KONOFF

			// CshChemAdd
			ArrayList newOrderControl = new ArrayList();
			foreach(Control control in itemControls)
			{
				// CshInitSplitter
				// Initialize splitter control and bind event
				Splitter splitter = new Splitter();
				// Disabled so it cannot be dragged. The splitter is only a fixed gap of
				// DefaultItemDistance pixels.
				splitter.Enabled = false;  
				splitter.SplitterMoved += new SplitterEventHandler(this.Splitter_SplitterMoved);

				// CshStartAddingItem
				// aktuelle Größe von HostingLayout holen
				control.Resize += new EventHandler(this.Control_Resize);

				// Handlers go on the control and on the children it has now, so a click on any
				// nested child selects the item. Children added later are not tracked.
				addHandler(control);

				switch(this._hostingLayout)
				{
					case HostingLayout.TopDown:
						splitter.Dock = DockStyle.Top;
						splitter.Height = DefaultItemDistance;
						control.Dock = DockStyle.Top;
						break;
					case HostingLayout.BottomUp:
						splitter.Dock = DockStyle.Bottom;
						splitter.Height = DefaultItemDistance;
						control.Dock = DockStyle.Bottom;
						break;
					case HostingLayout.LeftRight:
						splitter.Dock = DockStyle.Left;
						splitter.Width = DefaultItemDistance;
						control.Dock = DockStyle.Left;
						break;
					case HostingLayout.RightLeft:
						splitter.Dock = DockStyle.Right;
						splitter.Width = DefaultItemDistance;
						control.Dock = DockStyle.Right;
						break;
				}// CshSwitchHostingLayout

				// CshPrepareNewControl
				newOrderControl.Add(control);
				newOrderControl.Add(splitter);

				HostItemInfo itemInfo = new HostItemInfo(control,splitter);
				this._items.Add(itemInfo);
				// The item takes over the control's Tag. getHostItemInfo finds the item through
				// it, so a hosted control's Tag must keep holding this HostItemInfo.
				control.Tag = itemInfo;
			}

			// now adding all in opposite direction to receive right sorting.
			// Because functions only add to front
			newOrderControl.Reverse();
			// AddRange appends behind the existing children. The SetChildIndex loop below sets the
			// final order.
			this._containerPanel.Controls.AddRange((Control[]) newOrderControl.ToArray(typeof(Control)));

			// and sort all again due to new view
			newOrderControl.Reverse();
			foreach(Control control in newOrderControl)
			{
				// Windows Forms docks children from the back of the z-order to the front. Moving
				// each new control and splitter to index 0 in list order docks it after everything
				// before it. The result is control, splitter, control, splitter, following the
				// existing items in the layout direction.
				this._containerPanel.Controls.SetChildIndex(control, 0);
			}// CshSortItemToView

			// Adapt container panel dimensions
			this.adaptContainerSize();
			// KONON
			this._containerPanel.ResumeLayout();
			this._containerPanel.Visible = true;
			// KONOFF
		}// CshMeAdd
		
		/// <summary>
		/// Add an control
		/// </summary>
		/// <param name="control">Control to add</param>
		public int Add(Control control)
		{// Csh2MeAdd
			if(control == null)
			{
				// A null control returns -1, and nothing is added.
				return -1;
			}

			// KONON
			this._containerPanel.SuspendLayout();
			// KONOFF

			// CshInitSplitter2
			// Initialize splitter control and bind event
			Splitter splitter = new Splitter();
			splitter.Enabled = false;  
			splitter.SplitterMoved += new SplitterEventHandler(this.Splitter_SplitterMoved);

			// CshStartAddingItem
			// aktuelle Größe von HostingLayout holen
			control.Resize += new EventHandler(this.Control_Resize);

			addHandler(control);

			switch(this._hostingLayout)
			{
				case HostingLayout.TopDown:
					splitter.Dock = DockStyle.Top;
					splitter.Height = DefaultItemDistance;
					control.Dock = DockStyle.Top;
					break;
				case HostingLayout.BottomUp:
					splitter.Dock = DockStyle.Bottom;
					splitter.Height = DefaultItemDistance;
					control.Dock = DockStyle.Bottom;
					break;
				case HostingLayout.LeftRight:
					splitter.Dock = DockStyle.Left;
					splitter.Width = DefaultItemDistance;
					control.Dock = DockStyle.Left;
					break;
				case HostingLayout.RightLeft:
					splitter.Dock = DockStyle.Right;
					splitter.Width = DefaultItemDistance;
					control.Dock = DockStyle.Right;
					break;
			}// CshSwitchHostingLayout2

			// CshPrepareNewControl2
			// because only add to front prepare this way...
			this._containerPanel.Controls.Add(control);
			// Same docking rule as the bulk Add. The control goes to the front, then the splitter
			// in front of it, so the splitter docks right after its control and both follow
			// earlier items.
			this._containerPanel.Controls.SetChildIndex(control, 0);
			this._containerPanel.Controls.Add(splitter);
			this._containerPanel.Controls.SetChildIndex(splitter, 0);

			// finally add and return index
			HostItemInfo itemInfo = new HostItemInfo(control,splitter);
			// ArrayList.Add returns the new position, which is ItemCount - 1 and matches the
			// display order.
			int index = this._items.Add(itemInfo);
			control.Tag = itemInfo;

			// Adapt container panel dimensions
			this.adaptContainerSize();
			// KONOFF

			this._containerPanel.ResumeLayout();

			return index;
		}// CshMeAdd2

		/// <summary>
		/// Removes control
		/// </summary>
		/// <param name="control">Control to remove</param>
		public void Remove(Control control)
		{
			foreach(HostItemInfo itemInfo in this._items)
			{
				if(itemInfo.Control.Equals(control))
				{
					this._containerPanel.Controls.Remove(itemInfo.Control);
					this._containerPanel.Controls.Remove(itemInfo.Splitter);
					itemInfo.Splitter.Dispose();
				
					removeHandler(itemInfo.Control);
					itemInfo.Control.Resize -= new EventHandler(this.Control_Resize);

					this._items.Remove(itemInfo);
					// Adapt container panel dimensions
					this.adaptContainerSize();
					// Leave the loop at once. _items has just changed, and continuing the foreach
					// over the ArrayList would throw.
					break;
				}
			}// CshChemRemove
		}// CshMeRemove
	
		/// <summary>
		/// Remove the item by index
		/// </summary>
		/// <param name="index">Index of item</param>
		/// <returns>The removed item with all things. If item was not found NULL.</returns>
		public Control Remove(int index)
		{
			if(0 <= index && index < this._items.Count)
			{
				HostItemInfo itemInfo = (HostItemInfo)this._items[index];
				this._containerPanel.Controls.Remove(itemInfo.Control);
				this._containerPanel.Controls.Remove(itemInfo.Splitter);
				itemInfo.Splitter.Dispose();
				
				removeHandler(itemInfo.Control);
				itemInfo.Control.Resize -= new EventHandler(this.Control_Resize);

				this._items.Remove(itemInfo);
				// Adapt container panel dimensions
				this.adaptContainerSize();

				// The removed control is returned, not disposed, so the caller owns it again; swap
				// adds it to another host.
				return itemInfo.Control;
			}
			else
			{
				return null;
			}
		}// Csh2MeRemove

		/// <summary>
		/// Remove _all_ hosted controls.
		/// </summary>
		public void RemoveAll()
		{
			// KONON
			this._containerPanel.SuspendLayout();
			this._containerPanel.Visible = false;
			// KONOFF
			foreach(HostItemInfo itemInfo in this._items)
			{
				removeHandler(itemInfo.Control);
				itemInfo.Control.Resize -= new EventHandler(this.Control_Resize);
				itemInfo.Splitter.Dispose();
			}// CshChemRemoveAll

			this._containerPanel.Controls.Clear();
			this._items.Clear();
			// Adapt container panel dimensions
			this.adaptContainerSize();

			// KONON
			this._containerPanel.ResumeLayout();
			this._containerPanel.Visible = true;
			// KONOFF
		}// CshMeRemoveAll

		/// <summary>
		/// Get the control identified by index.
		/// </summary>
		/// <param name="index">Index Range [0;ItemCount-1]</param>
		public Control GetControl(int index)
		{
			if(index < 0 || this._items.Count <= index)
			{
				return null;
			}
			else
			{
				return ((HostItemInfo) this._items[index]).Control;
			}
		}// CshMeGetControl

		/// <summary>
		/// Select a control by index
		/// </summary>
		/// <param name="index">Index of selectable control.</param>
		public void Select(int index)
		{
			// CshChemSelect
			if(0 <= index && index < this._items.Count)
			{
				Control selectedControl = null;
				int i = 0;

				foreach(HostItemInfo itemInfo in this._items)
				{
					if(i == index)
					{
						itemInfo.Selected = true;
						// The scroll below puts the item's bottom edge on the host panel's bottom
						// edge. Example: an item at Y 300 and 50 high in a host 200 high gives 300
						// - (200 - 50) = 150.
						selectedControl = itemInfo.Control;

						// now correct scroll pos.
						// AutoScrollPosition has setter and getter 
						// so in this case the new setter will be called!!
						this._hostPanel.AutoScrollPosition = new System.Drawing.Point(
							this._hostPanel.AutoScrollPosition.X,
							selectedControl.Location.Y 
							- (this._hostPanel.Height - selectedControl.Height)
							);

						// the items after it are deselected too
						i++;
						continue;
					}
					// else
					itemInfo.Selected = false;
					i++;
				}// CshChemSelecting

				// fire selection change event
				if(this.SelectionChanged != null)
				{
					// Fires with the one control even if it was already selected.
					// EnableSelectionChange is not checked on this path.
					this.SelectionChanged(new Control[]{selectedControl});
				}
			}// CshIfIndexCorrect
		}// Csh2MeSelect

		#endregion

		#region Performance issues
		
		/// <summary>
		/// Swap two lists.
		/// </summary>
		public void swap(HostControl targetHost)
		{
			while( this.ItemCount > 0)
			{
				// Always take index 0, so the target receives the items in their original order.
				// Each item gets a new splitter, new handlers and a new Tag from the target.
				Control control = this.Remove(0);
				targetHost.Add(control);
			}
		}// CshMeSwapHostControl
						
		#endregion 
		
		#region Helper functions
		
		/// <summary>
		/// Attach this control to a host panel.
		/// </summary>
		/// <param name="hostPanel">Panel to attach this control.</param>
		/// <remarks>20.02.2003 BUGFIX: Fixed event bind and container panel attribute.</remarks>
		private void attachTo(Panel hostPanel)
		{
			// CshRemoveFormerHostPanel
			// remove old event handler
			if(this._hostPanel != null)
			{
				// A new delegate for the same target and method compares equal, so this removes
				// the earlier subscription.
				this._hostPanel.Resize -= new EventHandler(this.HostPanel_Resize);
			}

			// CshSetNewHostPanel
			// set new host panel
			this._hostPanel = hostPanel;
			
			// CshSetEventHandlerHostPanel
			// set event handler
			this._hostPanel.Resize += new EventHandler(this.HostPanel_Resize);

			// CshCreateContainerPanel
			// create new container panel to store controls
			if(this._containerPanel == null)
			{
				// Created only once. The anchors tie it to the edges of the direction that does
				// not scroll, so the host stretches it that way, while adaptContainerSize sets the
				// scrolling size.
				this._containerPanel = new Panel();

				// CshSwitchHostingLayout3
				// adapt to new dimensions during initialisation
				switch(this._hostingLayout)
				{
					case HostingLayout.TopDown:
						this._containerPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right| AnchorStyles.Top;
						break;
					case HostingLayout.BottomUp:
						this._containerPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
						break;
					case HostingLayout.LeftRight:
						this._containerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
						break;
					case HostingLayout.RightLeft:
						this._containerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
						break;
				}// CshSwitchHostingLayout3					

				this._containerPanel.Location = new System.Drawing.Point(0,0);
				this._containerPanel.Size = this._hostPanel.ClientSize;
			}// CshIfContainerPanel
			

			// CshAddContainerToHost
			// finally add container panel.
			this._hostPanel.Controls.Add(this._containerPanel);

			// CshAdaptionContainerdimension
			// do some initial dimension settings
			this.adaptContainerSize();
		}// CshMeAttachTo

		/// <summary>
		/// Adapt size of container according to item control sizes
		/// </summary>
		/// <remarks>20.02.2003 BUGFIX: Fixed scrolling problems. @see CshSwitchHostingLayout
		///	</remarks>
		public void adaptContainerSize()
		{
			int maxDim = 0;
			int fullDim = 0;

			// In vertical layouts fullDim sums the item heights and maxDim keeps the widest. In
			// horizontal layouts the roles swap: maxDim sums the widths and fullDim keeps the
			// tallest. Only the summed value is used below.
			foreach(HostItemInfo itemInfo in this._items)
			{
				// CshGetDimension
				// get distances to fit scrolling
				switch(this._hostingLayout)
				{
					case HostingLayout.TopDown:
						maxDim = Math.Max(itemInfo.Control.Width, maxDim);
						fullDim += itemInfo.Control.Height;
						break;
					case HostingLayout.BottomUp:
						maxDim = Math.Max(itemInfo.Control.Width, maxDim);
						fullDim += itemInfo.Control.Height;
						break;
					case HostingLayout.LeftRight:
						fullDim = Math.Max(itemInfo.Control.Height, fullDim);
						maxDim += itemInfo.Control.Width;
						break;
					case HostingLayout.RightLeft:
						fullDim = Math.Max(itemInfo.Control.Height, fullDim);
						maxDim += itemInfo.Control.Width;
						break;
				}// CshGetDimensionSwitch
			}// CshItemForeach

			// CshSwitchHostingLayout2
			switch(this._hostingLayout)
			{
				case HostingLayout.TopDown:
					// CshAdaptDimensionPanel
					fullDim += this._containerPanel.DockPadding.Top;
					// Splitter gaps are not summed. The factor 1.5 covers them as long as items
					// are at least 2 × DefaultItemDistance = 20 high. Example: 4 items 50 high
					// with no padding give 200 × 1.5 = 300, while items plus gaps need 240. With
					// no items the height becomes 1.5 × padding.
					this._containerPanel.Size = new System.Drawing.Size(
						this._containerPanel.Size.Width
						, (int)(1.5 * fullDim)
						);
					break;
				case HostingLayout.BottomUp:
					// CshAdaptDimensionPanel2
					fullDim += this._containerPanel.DockPadding.Bottom;
					this._containerPanel.Size = new System.Drawing.Size(
						this._containerPanel.Size.Width
						, (int)(1.5 * fullDim)
						);
					break;
				case HostingLayout.LeftRight:
					// CshAdaptDimensionPanel3
					maxDim += this._containerPanel.DockPadding.Left;
					// The same sizing along the width: summed item widths plus left padding, times
					// 1.5, truncated to int.
					this._containerPanel.Size = new System.Drawing.Size(
						(int)(1.5 * maxDim)
						, this._containerPanel.Size.Height
						);
					break;
				case HostingLayout.RightLeft:
					// CshAdaptDimensionPanel4
					maxDim += this._containerPanel.DockPadding.Right;
					this._containerPanel.Size = new System.Drawing.Size(
						(int)(1.5 * maxDim)
						, this._containerPanel.Size.Height
						);
					break;
			}// CshSwitchHostingLayout2
		}// CshMeAdaptPanelDimensions

		/// <summary>
		/// Adds event handler to control and its child controls.
		/// </summary>
		/// <param name="control">Control you would like to track the event.</param>
		private void addHandler(Control control)
		{// CshMeAddHandler
			// add controls
			control.Click += new System.EventHandler(this.ItemControl_Click);
			control.DoubleClick += new System.EventHandler(this.ItemControl_DoubleClick);
			control.KeyDown += new KeyEventHandler(this.ItemControl_KeyDown);
			control.KeyUp += new KeyEventHandler(this.ItemControl_KeyUp);

			foreach(Control child in control.Controls)
			{
				addHandler(child);
			}// CshChemChildForeach
		
		}// CshMeAddHandler

		/// <summary>
		/// Remove handler from control and its child controls
		/// </summary>
		/// <param name="control">Control to stop tracking.</param>
		private void removeHandler(Control control)
		{
			control.Click -= new System.EventHandler(this.ItemControl_Click);
			control.DoubleClick -= new System.EventHandler(this.ItemControl_DoubleClick);
			control.KeyDown -= new KeyEventHandler(this.ItemControl_KeyDown);
			control.KeyUp -= new KeyEventHandler(this.ItemControl_KeyUp);

			foreach(Control child in control.Controls)
			{
				removeHandler(child);
			}
		}// CshMeRemoveHandler

		/// <summary>
		/// Search host item info by control. Interates over all parents if not found
		/// </summary>
		/// <param name="control">Control to find HostItemInfo</param>
		/// <returns>HostItemInfo</returns>
		private HostItemInfo getHostItemInfo(Control control)
		{
			if(control.Tag != null && control.Tag is HostItemInfo)
			{
				return control.Tag as HostItemInfo;
			}
			// else
			if(control.Parent != null)
			{
				// Walks up from a nested child to the item control whose Tag holds the
				// HostItemInfo. Returns null when no ancestor has one.
				return this.getHostItemInfo(control.Parent);
			}
			// else
			return null;
		}//CshMeGetHostItemInfo

		#endregion 


		#region Event handling

		/// <summary>
		/// Adapt to new position size
		/// </summary>
		/// <remarks>20.02.2003 BUGFIX: Fixed scrolling problems. @see CshSwitchHostingLayout2</remarks>
		private void HostPanel_Resize(object sender, System.EventArgs e)
		{// CshGgHostPanelResize
			// CshSwitchHostingLayout3
			switch(this._hostingLayout)
			{
				// Only the size in the direction that does not scroll follows the host panel. The
				// scrolling size stays as adaptContainerSize set it.
				case HostingLayout.TopDown:
					// CshAdaptPanelDimensions
					this._containerPanel.Width = this._hostPanel.ClientSize.Width;
					break;
				case HostingLayout.BottomUp:
					// CshAdaptPanelDimensions2
					this._containerPanel.Width = this._hostPanel.ClientSize.Width;
					break;
				case HostingLayout.LeftRight:
					// CshAdaptPanelDimensions3
					this._containerPanel.Height = this._hostPanel.ClientSize.Height;
					break;
				case HostingLayout.RightLeft:
					// CshAdaptPanelDimensions4
					this._containerPanel.Height = this._hostPanel.ClientSize.Height;
					break;
			}// CshSwitchHostingLayout3
		}// CshMeHostPanelResize


		/// <summary>
		/// Adapt container size when an item control is resized.
		/// </summary>
		private void Control_Resize(object sender, EventArgs e)
		{
			// do only adapt size ;-)
			this.adaptContainerSize();
		}// CshMeControl_Resize


		private void Splitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			//do nothing ;-)
		}// CshMeSplitter_SplitterMoved


		/// <summary>
		/// Select the clicked item.
		/// </summary>
		private void ItemControl_Click(object sender, EventArgs e)
		{
			// select: 1. get sender 2. find controlItem 3. (de-)select controlItem 4. fire event
			if(!this._enableSelectionChange)
				return;

			// else
			HostItemInfo itemInfoSelected = this.getHostItemInfo(sender as Control);

			if(itemInfoSelected != null)
			{
				if(!this._multiSelect)
				{
					foreach(HostItemInfo itemInfo in this._items)
					{
						if(itemInfo.Equals(itemInfoSelected))
						{
							// In single selection the clicked item is also scrolled into view.
							itemInfo.Selected=true;
							
							//auto scroll
							this._hostPanel.ScrollControlIntoView(itemInfo.Control);
						}// CshIfSelectedControl
						else
						{
							itemInfo.Selected=false;
						}
					}// CshForChooseControl

					if(this.SelectionChanged != null)
					{
						// fire selection change event
						this.SelectionChanged(new Control[]{itemInfoSelected.Control});
					}
				}// CshIfSingleSelection
				else
				{
					// Multi-select reacts only when Ctrl alone is held, as recorded by KeyDown. A
					// plain click or Ctrl+Shift click does nothing, and this path never deselects.
					switch(this._keyModifiers)
					{
						case Keys.Control:
							itemInfoSelected.Selected = true;
							ArrayList selectedControlls = new ArrayList();
							foreach(HostItemInfo itemInfo in this._items)
							{
								if(itemInfo.Selected)
								{
									// The event lists every selected item in _items order, not
									// only the clicked one.
									selectedControlls.Add(itemInfo.Control);
								}
							}// CshForUpdateSelectedControls

							if(this.SelectionChanged != null)
							{
								// fire selection change event
								this.SelectionChanged(
									(Control[]) selectedControlls.ToArray(typeof(Control)));
							}

							break;
						default:
							break;
					}
				}// CshIfMultiSelect
			}// CshIfItemInfoControlSelected
		}// CshMeItemControl_Click

		private void ItemControl_DoubleClick(object sender, EventArgs e)
		{
			// Multi-select mode never raises ItemDoubleClicked.
			if(this.ItemDoubleClicked != null && !this._multiSelect)
			{
				// select: 1. get sender 2. find controlItem 3. (de-)select controlItem 4. fire event
				HostItemInfo itemInfoSelected = this.getHostItemInfo(sender as Control);

				// Only a selected item raises the event. Click fires before DoubleClick and
				// selects the item first, so with EnableSelectionChange off an unselected item
				// never raises it.
				if(itemInfoSelected != null && itemInfoSelected.Selected)
				{
					// 1. make sure control is visible ;-)
					this._hostPanel.ScrollControlIntoView(itemInfoSelected.Control);

					// 2. finally fire event ;-)
					this.ItemDoubleClicked(itemInfoSelected.Control);
				}// CshIfItemInfoControlSelected
			}// CshIfEventAssigned
		}// CshMeItemControl_DoubleClick


		private void ItemControl_KeyDown(object sender, KeyEventArgs e)
		{
			if(!this._enableSelectionChange)
				return;

			// Modifiers are seen only while an item control has focus and EnableSelectionChange is
			// on.
			this._keyModifiers = e.Modifiers;
		}// CshMeItemControl_KeyDown

		private void ItemControl_KeyUp(object sender, KeyEventArgs e)
		{
			if(!this._enableSelectionChange)
				return;

			this._keyModifiers = Keys.None;
		}// CshMeItemControl_KeyUp

		#endregion

	}// CshClassHostingPanel

	#region Helper classes
	/// <summary>
	/// Helper class to save some relevant item information.
	/// </summary>
	internal class HostItemInfo//<visibility value="private"/>
	{
		public Control Control = null;
		public Splitter Splitter = null;
		public bool Selected = false;

		public HostItemInfo(Control control, Splitter splitter)
		{
			this.Control = control;
			this.Splitter = splitter;
		}// CshCoItemInfo
	}//CshChemItemInfoClass
		#endregion 
}//CshNamespace_pink_HostControlClass
