/*
 * Stacks AnnotationDisplay controls inside a caller's Panel, each paired with a disabled Splitter
 * that serves as a fixed gap, and tracks which of them are selected. attachTo wires the host by
 * putting an inner container panel into the host panel. Add docks items into that container, and
 * adaptContainerSize grows the container along the stacking axis so the host panel can scroll it.
 * Each display's Tag points at its AnnotationHostItemInfo, so click and key handlers hooked on a
 * display and its children can walk up to that Tag to find the item. Selection changes and clicks
 * are reported through the public delegate fields SelectionChanged, ItemClicked, ItemDoubleClicked
 * and ItemEdit.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;


namespace pink.xui
{

	// Summary:
	//		класс, служащий хостом дл¤ всех контролов,
	//		показывающих объекты AnnotationHostItemInfo.
	public class AnnotationDisplayHost
	{

		/// <summary>
		/// Thickness in pixels given to every splitter in Add, and so the gap between neighbouring
		/// displays along the stacking axis. The splitters are disabled, so the user cannot drag
		/// them.
		/// </summary>
		private static readonly int DefaultItemDistance = 3;

		// Summary:
		//		хранит текущее размещение объектов
		//		AnnotationDisplay в контейнере
		private AnnotationHostingLayout _hostingLayout = AnnotationHostingLayout.TopDown;

		// Summary:
		//		true, если проиходит множественный выбор
		private bool _multiSelect = false;

		/// <summary>
		/// Panel supplied by the caller. It holds _containerPanel, and its Resize and Click are
		/// hooked in attachTo. Scrolling in Select and the click handlers goes through its
		/// AutoScrollPosition.
		/// </summary>
		private System.Windows.Forms.Panel _hostPanel = null;
		/// <summary>
		/// Inner panel that holds the displays and splitters. attachTo creates it once, and
		/// adaptContainerSize and HostPanel_Resize resize it.
		/// </summary>
		private System.Windows.Forms.Panel _containerPanel = null;

		// Summary:
		//		хранит расстояние между объектами, отображаемыми
		//		в хосте.
		private int _itemDistance = DefaultItemDistance;

		// Summary:
		//		массив с объектами AnnotationHostItemInfo, отображаемых
		//		в данный момент в хосте
		private ArrayList _items = new ArrayList();
		/// <summary>
		/// Modifier keys last seen by KeyDown on any item, set back to None by KeyUp.
		/// ItemControl_Click reads it in multi-select mode.
		/// </summary>
		private Keys _keyModifiers = Keys.None;

		// Summary:
		//		если true - выбор объектов AnnotationDisplay,
		//		отображаемых в хосте, можно изменять.
		private bool _enableSelectionChange = true;
		
		#region C-Tors and overrided methods

		/// <summary>
		/// Layout stays TopDown and multi-select stays off.
		/// </summary>
		public AnnotationDisplayHost(Panel hostPanel)
		{
			attachTo( hostPanel );
		}

		/// <summary>
		/// Layout must be set before attachTo, because attachTo picks the container's Anchor from
		/// the current layout when it creates the container. Setting the property later changes
		/// neither that anchor nor the Dock of items already added.
		/// </summary>
		public AnnotationDisplayHost(Panel hostPanel, AnnotationHostingLayout hostingLayout, bool multiSelect)
		{
			AnnotationHostingLayout = hostingLayout;
			MultiSelect = multiSelect;
			attachTo( hostPanel );
		}

		#endregion

		#region Properties


		/// <summary>
		/// Turning it off disables editing on every item not currently selected and leaves selected
		/// ones editable. Turning it on enables editing on all items. While it is off, item clicks
		/// and key tracking are ignored.
		/// </summary>
		public bool EnableSelectionChange
		{
			get { return _enableSelectionChange; }
			set
			{
				_enableSelectionChange = value;
				foreach( AnnotationHostItemInfo ainfo in _items )
				{
					if( !_enableSelectionChange && !ainfo.Selected )
						ainfo.DisplayControl.EditEnabled = false;
					else
						ainfo.DisplayControl.EditEnabled = true;
				}
			}
		}

		/// <summary>
		/// Read only when items are added, the container is created, or sizes are recomputed.
		/// </summary>
		public AnnotationHostingLayout AnnotationHostingLayout
		{
			get{ return _hostingLayout; }
			set{ _hostingLayout = value; }
		}

		public Panel HostPanel
		{
			get{ return _hostPanel; }
		}

		public bool MultiSelect
		{
			get{ return _multiSelect; }
			set{ _multiSelect = value; }
		}

		public int ItemCount
		{
			get{ return _items.Count; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Adds a batch with the container hidden and layout suspended, so the whole batch appears
		/// at once. Items are wired and docked as in the single-item Add and end up after existing
		/// items, in array order.
		/// </summary>
		public void Add(AnnotationDisplay[] DisplayItems)
		{
			_containerPanel.Visible = false;
			_containerPanel.SuspendLayout();
			ArrayList controlList = new ArrayList();
			foreach( AnnotationDisplay display in DisplayItems )
			{
				#region Control initialization

				Splitter splitter = new Splitter();
				splitter.Enabled = false;
				splitter.SplitterMoved += new SplitterEventHandler( Splitter_SplitterMoved );

				display.Resize += new EventHandler( ItemControl_Resize );
				display.EditInvoked+=new pink.xui.OnEdit(AnnotationEditInvoked);
				addHandler( display );

				switch( _hostingLayout )
				{
					case AnnotationHostingLayout.TopDown:
						splitter.Dock = DockStyle.Top;
						splitter.Height = DefaultItemDistance;

						// Summary:
						//		–азмещаем контрол в контейнере так, что сначала
						//		пользователь видел этот контрол, потом - сплиттер,
						//		и только потом - слудующий контрол
						display.Dock = DockStyle.Top;
						break;

					case AnnotationHostingLayout.BottomUp:
						splitter.Dock = DockStyle.Bottom;
						splitter.Height = DefaultItemDistance;

						// Summary:
						//		–азмещаем контрол в контейнере так, что сначала
						//		пользователь видел этот контрол, потом - сплиттер,
						//		и только потом - слудующий контрол
						display.Dock = DockStyle.Bottom;
						break;

					case AnnotationHostingLayout.LeftRight:
						splitter.Dock = DockStyle.Left;
						splitter.Width = DefaultItemDistance;

						display.Dock = DockStyle.Left;
						break;

					case AnnotationHostingLayout.RightLeft:
						splitter.Dock = DockStyle.Right;
						splitter.Width = DefaultItemDistance;

						display.Dock = DockStyle.Right;
						break;
				}

				// Collects the display and then its splitter, so the list holds the visual order
				// display1, splitter1, display2, splitter2 and so on.
				controlList.Add( display );
				controlList.Add( splitter );
				// Summary:
				//		создаем запись в базе данных отображаемой информации
				AnnotationHostItemInfo itemInfo  = new AnnotationHostItemInfo( display, splitter );
				_items.Add( itemInfo );
				// The Tag lets getAnnotationHostItemInfo find this item from any child control
				// that raises an event.
				display.Tag = itemInfo;

				#endregion
			}
			// Sizes the container from the items' current sizes, before the controls are placed in
			// it.
			adaptContainerSize();

			// Summary:
			//		обращаем ¤щик дл¤ корректного добавлени¤
			controlList.Reverse();
			// AddRange appends at the end of Controls; the loop below corrects the positions.
			_containerPanel.Controls.AddRange(
				(Control[])controlList.ToArray( typeof( System.Windows.Forms.Control ) ) );
			// Summary:
			//		из за кривого добавлени¤ элементов нужен повторный ¤щик
			controlList.Reverse();
			// Reverse works in place, so the list is back to display1, splitter1 and so on. Moving
			// each control to index 0 in that order leaves, for two items, splitter2=0,
			// display2=1, splitter1=2, display1=3. WinForms docks children from the highest index
			// down, so display1 docks first, then splitter1, and every new control comes after the
			// existing ones.
			foreach( Control tmpControl in controlList )
				_containerPanel.Controls.SetChildIndex( tmpControl, 0 );

			// Summary:
			//		возобновл¤ем процедуру перевыравнивани¤ элементов
			_containerPanel.ResumeLayout();
			_containerPanel.Visible = true;
		}

		/// <summary>
		/// Returns the new item's position in the item list, which ArrayList.Add gives back. A null
		/// argument returns -1 without touching anything. Unlike the batch overload, the container
		/// stays visible.
		/// </summary>
		public int Add( AnnotationDisplay DisplayControl )
		{
			if( DisplayControl == null )
				return -1;
			_containerPanel.SuspendLayout();
			#region Добавление (инициализаци¤) размещени¤ сплитера

			// Summary:
			//		инициализируем сплитер так, чтобы он одинаково выглядел
			//		при любом расположении отображаемых контролов
			Splitter splitter = new Splitter();
			splitter.Enabled = false;
			splitter.SplitterMoved += new SplitterEventHandler( Splitter_SplitterMoved );

			DisplayControl.Resize += new EventHandler( ItemControl_Resize );
			DisplayControl.EditInvoked+=new pink.xui.OnEdit(AnnotationEditInvoked);
			addHandler( DisplayControl );

			switch( _hostingLayout )
			{
				case AnnotationHostingLayout.TopDown:
					splitter.Dock = DockStyle.Top;
					splitter.Height = DefaultItemDistance;

					// Summary:
					//		–азмещаем контрол в контейнере так, что сначала
					//		пользователь видел этот контрол, потом - сплиттер,
					//		и только потом - слудующий контрол
					DisplayControl.Dock = DockStyle.Top;
					break;

				case AnnotationHostingLayout.BottomUp:
					splitter.Dock = DockStyle.Bottom;
					splitter.Height = DefaultItemDistance;

					// Summary:
					//		–азмещаем контрол в контейнере так, что сначала
					//		пользователь видел этот контрол, потом - сплиттер,
					//		и только потом - слудующий контрол
					DisplayControl.Dock = DockStyle.Bottom;
					break;

				case AnnotationHostingLayout.LeftRight:
					splitter.Dock = DockStyle.Left;
					splitter.Width = DefaultItemDistance;

					DisplayControl.Dock = DockStyle.Left;
					break;

				case AnnotationHostingLayout.RightLeft:
					splitter.Dock = DockStyle.Right;
					splitter.Width = DefaultItemDistance;

					DisplayControl.Dock = DockStyle.Right;
					break;
			}
			// Moving the display to index 0 and then the splitter to index 0 docks them after
			// every existing control, in the order display then splitter, because docking runs
			// from the highest child index down.
			_containerPanel.Controls.Add( DisplayControl );
			_containerPanel.Controls.SetChildIndex( DisplayControl, 0 );
			_containerPanel.Controls.Add( splitter );
			_containerPanel.Controls.SetChildIndex( splitter, 0 );

			// Summary:
			//		создаем запись в базе данных отображаемой информации
			AnnotationHostItemInfo itemInfo = new AnnotationHostItemInfo( DisplayControl, splitter );
			int index = _items.Add( itemInfo );
			DisplayControl.Tag = itemInfo;

			#endregion

			// Summary:
			//		подгон¤ем размеры крайнего контрол¤ 
			//		под размер контейнера
			adaptContainerSize();
			_containerPanel.ResumeLayout();

			return index;
		}

		/// <summary>
		/// Finds the first item whose display Equals the argument, unhooks every handler, removes
		/// and disposes both display and splitter, then resizes the container. If no item matches,
		/// nothing happens. The loop breaks right after _items.Remove, so the list is not
		/// enumerated again once it has changed.
		/// </summary>
		public void Remove( AnnotationDisplay DisplayControl )
		{
			int cur = 0;
			foreach( AnnotationHostItemInfo itemInfo in _items )
				if( itemInfo.DisplayControl.Equals( DisplayControl ) )
				{
					itemInfo.Splitter.SplitterMoved -= new SplitterEventHandler( Splitter_SplitterMoved );
					itemInfo.DisplayControl.Resize -= new EventHandler( ItemControl_Resize );
					itemInfo.DisplayControl.EditInvoked-=new pink.xui.OnEdit(AnnotationEditInvoked);
					removeHandler( itemInfo.DisplayControl );

					_containerPanel.Controls.Remove( itemInfo.DisplayControl );
					_containerPanel.Controls.Remove( itemInfo.Splitter );
					itemInfo.DisplayControl.Dispose();
					itemInfo.Splitter.Dispose();
					_items.Remove( itemInfo );

					// Summary:
					//		подгон¤ем размеры крайнего контрол¤ 
					//		под размер контейнера
					adaptContainerSize();
					break;
				}
				else
					cur++;
		}

		/// <summary>
		/// Detaches the item at index and returns its display. An out-of-range index returns null
		/// and changes nothing. Later items shift down by one, so index 0 can be removed repeatedly
		/// until the host is empty.
		/// </summary>
		public AnnotationDisplay Remove( int index )
		{
			if( 0 <= index && index < _items.Count )
			{
				AnnotationHostItemInfo itemInfo  = (AnnotationHostItemInfo)_items[index];

				itemInfo.Splitter.SplitterMoved -= new SplitterEventHandler( Splitter_SplitterMoved );
				itemInfo.DisplayControl.Resize -= new EventHandler( ItemControl_Resize );
				itemInfo.DisplayControl.EditInvoked-=new pink.xui.OnEdit(AnnotationEditInvoked);
				removeHandler( itemInfo.DisplayControl );

				_containerPanel.Controls.Remove( itemInfo.DisplayControl );
				_containerPanel.Controls.Remove( itemInfo.Splitter );
				// The display is handed back, not disposed, so the caller owns it again; swap adds
				// it to another host.
				itemInfo.Splitter.Dispose();
				_items.Remove( itemInfo );

				// Summary:
				//		подгон¤ем размеры крайнего контрол¤ 
				//		под размер контейнера
				adaptContainerSize();

				return itemInfo.DisplayControl;
			}
			return null;
		}

		/// <summary>
		/// удаляет все элементы из хоста
		/// </summary>
		public void RemoveAll()
		{
			// Disposes every display and splitter. Unlike Remove(int), nothing is handed back to
			// the caller.
			_containerPanel.Visible = false;
			_containerPanel.SuspendLayout();
			foreach( AnnotationHostItemInfo itemInfo in _items )
			{
				itemInfo.Splitter.SplitterMoved -= new SplitterEventHandler( Splitter_SplitterMoved );
				itemInfo.DisplayControl.Resize -= new EventHandler( ItemControl_Resize );
				itemInfo.DisplayControl.EditInvoked-=new pink.xui.OnEdit(AnnotationEditInvoked);
				removeHandler( itemInfo.DisplayControl );

				itemInfo.DisplayControl.Dispose();
				itemInfo.Splitter.Dispose();
			}
			_containerPanel.Controls.Clear();
			_items.Clear();
			_containerPanel.ResumeLayout();
			_containerPanel.Visible = true;
		}

		/// <summary>
		/// Returns null for any index outside 0..ItemCount-1.
		/// </summary>
		public AnnotationDisplay GetControl( int index )
		{
			if( 0 > index || index >= _items.Count )
				return null;

			return ((AnnotationHostItemInfo)_items[index]).DisplayControl;
		}

		/// <summary>
		/// -1 clears the selection flag on every item info and on every display, then reports an
		/// empty array. A valid index marks only that item's info as selected, scrolls to it and
		/// reports a one-element array. Any other index does nothing and raises no event.
		/// </summary>
		public void Select( int index )
		{
			// Summary:
			//		сбрасываем текущий выбор
			if( index == -1 )
			{
				foreach( AnnotationHostItemInfo itemInfo in _items )
				{
					itemInfo.Selected = false;
					itemInfo.DisplayControl.Selected = false;
				}
				// Summary:
				//		даЄм знать остальным, что выбор был изменен
				if( SelectionChanged != null )
					SelectionChanged( new AnnotationDisplay[ 0 ] );
			}
			// Summary:
			//		выставл¤ем текущий выбор
			else if( 0 <= index && index < _items.Count )
			{
				AnnotationDisplay control = null;
				int cur = 0;
				foreach( AnnotationHostItemInfo itemInfo in _items )
				{
					if( cur == index )
					{
						itemInfo.Selected = true;
						control = itemInfo.DisplayControl;
						// AutoScrollPosition reads back negated, so -X keeps the current
						// horizontal scroll. The vertical value puts the item's bottom at the
						// host's bottom edge: Y 500, Height 100 and host Height 300 give 500 - 200
						// = 300.
						_hostPanel.AutoScrollPosition = new Point( 
							-_hostPanel.AutoScrollPosition.X,
							control.Location.Y - ( _hostPanel.Height - control.Height ) );
					}
					else
						itemInfo.Selected = false;
					cur++;
				}

				// Summary:
				//		даЄм знать остальным, что выбор был изменен
				if( SelectionChanged != null )
					SelectionChanged( new AnnotationDisplay[] { control } );
			}
		}

		/// <summary>
		/// Moves every item into targetHost in order. Remove(0) hands each display back without
		/// disposing it, and targetHost.Add appends it, re-hooks its handlers and docks it by the
		/// target's layout. This host ends up empty.
		/// </summary>
		public void swap( AnnotationDisplayHost targetHost )
		{
			while( ItemCount > 0 )
			{
				AnnotationDisplay display = Remove( 0 );
				targetHost.Add( display );
			}
		}

		/// <summary>
		/// Reads the display's own Selected property, not the item info flag. Unselected displays
		/// always get false, and selected ones get activate.
		/// </summary>
		public void UpdateSelectionFocus( bool activate )
		{
			foreach( AnnotationHostItemInfo info in _items )
			{
				AnnotationDisplay display = info.DisplayControl;
				if( display.Selected )
					display.SetSelectedFocus( activate );
				else
					display.SetSelectedFocus( false );
			}

		}

		#endregion Public methods

		/// <summary>
		/// привязывает хост к панели и создаёт контейнер для элементов
		/// </summary>
		/// <param name="hostPanel"></param>
		private void attachTo( Panel hostPanel )
		{
			// Only the Resize hook is taken off a previously attached panel.
			if( _hostPanel != null )
				_hostPanel.Resize -= new EventHandler( HostPanel_Resize );
			_hostPanel = hostPanel;
			_hostPanel.Resize += new EventHandler( HostPanel_Resize );
			_hostPanel.Click += new EventHandler (_hostPanel_Click);

			// The container is created only once. On later calls the same container, with its
			// existing anchor and size, is added to the new host panel.
			if( _containerPanel == null )
			{
				_containerPanel = new Panel();
				switch( _hostingLayout )
				{
					case AnnotationHostingLayout.TopDown:
						_containerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						break;
					case AnnotationHostingLayout.BottomUp:
						_containerPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
						break;
					case AnnotationHostingLayout.LeftRight:
						_containerPanel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
						break;
					case AnnotationHostingLayout.RightLeft:
						_containerPanel.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
						break;
				}

				_containerPanel.Location = new Point( 0, 0 );
				// Starts at the host's client size; adaptContainerSize then replaces the length
				// along the stacking axis.
				_containerPanel.Size = _hostPanel.ClientSize;
			}
			_containerPanel.Click += new EventHandler (_containerPanel_Click);

			_hostPanel.Controls.Add( _containerPanel );
			adaptContainerSize();
		}

		/// <summary>
		/// Sets the container's length along the stacking axis to the sum of every display plus its
		/// splitter, plus the dock padding on the edge the items dock to. The other axis is left to
		/// HostPanel_Resize. Example for TopDown with two displays of height 40: 40+3+40+3 = 86,
		/// plus DockPadding.Top. With no items, the length is just the padding.
		/// </summary>
		public void adaptContainerSize()
		{
			// Summary:
			//		подгон¤ем размеры крайнего контрол¤ 
			//		под размер контейнера
			int width = 0;
			int height = 0;
			foreach( AnnotationHostItemInfo itemInfo in _items )
				switch( _hostingLayout )
				{
					case AnnotationHostingLayout.TopDown:
					case AnnotationHostingLayout.BottomUp:
						height += itemInfo.DisplayControl.Height;
						height += itemInfo.Splitter.Height;
						break;

					case AnnotationHostingLayout.LeftRight:
					case AnnotationHostingLayout.RightLeft:
						width += itemInfo.DisplayControl.Width;
						width += itemInfo.Splitter.Width;
						break;
				}

			switch( _hostingLayout )
			{
				case AnnotationHostingLayout.TopDown:
					height += _containerPanel.DockPadding.Top;
					_containerPanel.Size = new Size(
						_containerPanel.Size.Width,
						height );
					break;

				case AnnotationHostingLayout.BottomUp:
					height += _containerPanel.DockPadding.Bottom;
					_containerPanel.Size = new Size(
						_containerPanel.Size.Width,
						height );
					break;

				case AnnotationHostingLayout.LeftRight:
					width += _containerPanel.DockPadding.Left;
					_containerPanel.Size = new Size(
						width,
						_containerPanel.Size.Height );
					break;

				case AnnotationHostingLayout.RightLeft:
					width += _containerPanel.DockPadding.Right;
					_containerPanel.Size = new Size(
						width,
						_containerPanel.Size.Height );
					break;
			}
		}

		#region ¬нутренние обработчики событий

		/// <summary>
		/// Hooks click, double-click and key events on the control and, recursively, on every child
		/// it has at call time, so a click on any part of a display reaches the host. removeHandler
		/// mirrors it and has to walk the same child tree to unhook everything.
		/// </summary>
		private void addHandler( Control control )
		{
			control.Click += new EventHandler( ItemControl_Click );
			control.DoubleClick += new EventHandler( ItemControl_DoubleClick );
			control.KeyDown += new KeyEventHandler( ItemControl_KeyDown );
			control.KeyUp += new KeyEventHandler( ItemControl_KeyUp );
			foreach( Control subControl in control.Controls )
				addHandler( subControl );
		}

		private void removeHandler( Control control )
		{
			control.Click -= new EventHandler( ItemControl_Click );
			control.DoubleClick -= new EventHandler( ItemControl_DoubleClick );
			control.KeyDown -= new KeyEventHandler( ItemControl_KeyDown );
			control.KeyUp -= new KeyEventHandler( ItemControl_KeyUp );
			foreach( Control subControl in control.Controls )
				removeHandler( subControl );
		}

		/// <summary>
		/// Walks up the Parent chain from the control that raised the event until it finds a Tag
		/// holding an AnnotationHostItemInfo. Returns null if it reaches the top without one.
		/// </summary>
		private AnnotationHostItemInfo getAnnotationHostItemInfo( Control control )
		{
			if( control.Tag != null && control.Tag is AnnotationHostItemInfo )
				return control.Tag as AnnotationHostItemInfo;

			if( control.Parent != null )
				return getAnnotationHostItemInfo( control.Parent );
			return null;
		}

		#endregion

		#region ќбработчики событий

		/// <summary>
		/// Public delegate fields rather than events; each is checked for null before it is
		/// invoked.
		/// </summary>
		public OnAnnotationSelectionChanged SelectionChanged;
		public OnAnnotationItemClicked ItemClicked;
		public OnAnnotationItemDoubleClicked ItemDoubleClicked;
		public OnAnnotationItemEdit ItemEdit;

		#region implemented
		/// <summary>
		/// обработчик срабатывает при изменении размеров панели хоста
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HostPanel_Resize( object sender, EventArgs e )
		{
			// Summary:
			//		подгон¤ем размеры крайнего контрол¤ 
			//		под размер контейнера
			switch( _hostingLayout )
			{
				case AnnotationHostingLayout.TopDown:
				case AnnotationHostingLayout.BottomUp:
					// Keeps the cross axis equal to the host's client area, so items stretch
					// across the host while adaptContainerSize sizes the stacking axis.
					_containerPanel.Width = _hostPanel.ClientSize.Width;
					break;

				case AnnotationHostingLayout.LeftRight:
				case AnnotationHostingLayout.RightLeft:
					_containerPanel.Height = _hostPanel.ClientSize.Height;
					break;
			}
		}

		private void ItemControl_Resize( object sender, EventArgs e )
		{}

		private void Splitter_SplitterMoved( object sender, SplitterEventArgs e )
		{}


		/// <summary>
		/// выбираем объект AnnotationDisplay при щелчке по нему
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemControl_Click( object sender, EventArgs e )
		{
			// While selection change is disabled, item clicks do nothing at all, not even
			// ItemClicked.
			if( !_enableSelectionChange )
				return;

			AnnotationHostItemInfo itemInfo = getAnnotationHostItemInfo( sender as Control );
			if( itemInfo != null )
			{
				if( ItemClicked != null )
					ItemClicked( itemInfo.DisplayControl );

				// In single-select mode, the clicked item becomes the only selected one, is
				// scrolled into view and is reported alone. UpdateSelectionFocus at the end runs
				// for every click that passes the guard.
				if( !_multiSelect )
				{
					// Summary:
					//		снимаем выделение  всех выбранных
					foreach( AnnotationHostItemInfo tmpInfo in _items )
						if( tmpInfo.Equals( itemInfo ) )
						{
							itemInfo.Selected = true;
							_hostPanel.AutoScrollPosition = new Point( 
								-_hostPanel.AutoScrollPosition.X,
								itemInfo.DisplayControl.Location.Y - ( _hostPanel.Height - itemInfo.DisplayControl.Height ) );
						}
						else
							tmpInfo.Selected = false;

					// Summary:
					//		даЄм знать остальным, что выбор был изменен
					if( SelectionChanged != null )
						SelectionChanged( new AnnotationDisplay[] { itemInfo.DisplayControl } );
				}
				else
				{
					// Only exactly Control matches. A plain click, Control with Shift, or any
					// other modifier leaves the selection unchanged and raises no
					// SelectionChanged. A match toggles the item and reports every selected
					// display in list order.
					switch( _keyModifiers )
					{
						case Keys.Control:
							// Summary:
							//		переключаем состо¤ние выбора контрола
							itemInfo.Selected = !itemInfo.Selected;
							// и отправл¤ем сообщение о том, что выбор был изменен
							ArrayList controls = new ArrayList();
							foreach( AnnotationHostItemInfo tmpInfo in _items )
								if( tmpInfo.Selected )
									controls.Add( tmpInfo.DisplayControl );

							if( SelectionChanged != null )
								SelectionChanged( (AnnotationDisplay[])controls.ToArray( typeof( AnnotationDisplay ) ) );
							break;
					}
				}
			}
			// Summary:
			//		обновл¤ем состо¤ние всех выбранных элементов
			UpdateSelectionFocus( true );
		}

		/// <summary>
		/// посылает сообщение о том, что на контроле был образован двойной клик
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemControl_DoubleClick( object sender, EventArgs e )
		{
			// Fires only in single-select mode and only for an item that is already selected; the
			// click that comes before a double-click normally selects it.
			if( ItemDoubleClicked != null && !_multiSelect )
			{
				AnnotationHostItemInfo itemInfo = getAnnotationHostItemInfo( sender as Control );
				if( itemInfo != null && itemInfo.Selected )
				{
					_hostPanel.AutoScrollPosition = new Point( 
						-_hostPanel.AutoScrollPosition.X,
						itemInfo.DisplayControl.Location.Y - ( _hostPanel.Height - itemInfo.DisplayControl.Height ) );
					ItemDoubleClicked( itemInfo.DisplayControl );
				}
			}
		}

		#endregion

		/// <summary>
		/// Raised by a display's EditInvoked. Finds the display's index by linear scan, selects it
		/// through Select, which raises SelectionChanged, and only then raises ItemEdit. A display
		/// not held by this host is ignored.
		/// </summary>
		private void AnnotationEditInvoked( AnnotationDisplay DisplayControl )
		{
			if( ItemEdit == null || DisplayControl == null )
				return;
			int index = 0;
			foreach( AnnotationHostItemInfo itemInfo in _items )
				if( itemInfo.DisplayControl.Equals( DisplayControl ) )
				{
					#region exceptions

					// While selection change is disabled, only an item that is already selected
					// may be edited, because selecting another one would change the selection.
					if( !_enableSelectionChange && !itemInfo.Selected )
						return;

					#endregion

					// Summary:
					//		выбираем редактируемый элемент
					Select( index );

					ItemEdit( DisplayControl );
					break;
				}
				else
					index++;
		}

		private void ItemControl_KeyDown( object sender, KeyEventArgs e )
		{
			if( !_enableSelectionChange )
				return;

			// Stored for ItemControl_Click to test against Keys.Control.
			_keyModifiers = e.Modifiers;
		}

		private void ItemControl_KeyUp( object sender, KeyEventArgs e )
		{
			if( !_enableSelectionChange )
				return;

			_keyModifiers = Keys.None;
		}

		private void _containerPanel_Click (object sender, EventArgs e)
		{
			// A click on empty space in the container or the host clears the selection through
			// Select(-1).
			Select( -1 );
		}

		private void _hostPanel_Click (object sender, EventArgs e)
		{
			Select( -1 );
		}

		#endregion

	}


	// Summary:
	//		хранит информацию об отображении объектов AnnotationDisplay
	internal class AnnotationHostItemInfo
	{
		
		#region private members

		/// <summary>
		/// Set once by the constructor. The host matches items through DisplayControl and uses
		/// Splitter to unhook and dispose the paired gap.
		/// </summary>
		public AnnotationDisplay DisplayControl = null;
		public Splitter Splitter = null;

		// Summary:
		//		выбран ли элемент, отображаемый DisplayControl
		public bool Selected = false;

		#endregion

		#region C-Tors and overrided methods

		/// <summary>
		/// Selected starts false for every new item.
		/// </summary>
		public AnnotationHostItemInfo( AnnotationDisplay displayControl, Splitter splitter )
		{
			DisplayControl = displayControl;
			Splitter = splitter;
		}

		#endregion

	}

}
