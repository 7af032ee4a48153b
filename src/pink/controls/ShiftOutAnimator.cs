/*
 * Slides a content control in and out of a frame control so that, when closed, only a strip
 * VisiblePortion pixels deep stays visible. Hide shrinks the frame along the sliding axis to
 * VisiblePortion + 1 and offsets the content. Animate restores the frame's open size and moves the
 * content toward 0 in steps of Speed pixels, refreshing after each step on the calling thread
 * until it arrives. Clicking the visible control or any of its children toggles between the two
 * states. Hide and Animate do nothing until both Frame and Content are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pink.controls
{
	public class ShiftOutAnimator
	{
		/// <summary>
		/// DEFAULT_SPEED is the pixel step per move; DEFAULT_VISIBLE_PORTION is the pixel depth
		/// left showing while closed.
		/// </summary>
		public const int DEFAULT_SPEED = 20;
		public const int DEFAULT_VISIBLE_PORTION = 50;

		int _speed = DEFAULT_SPEED;
		int _visiblePortion = DEFAULT_VISIBLE_PORTION;

		bool _isOpen = false;
		/// <summary>
		/// Set while Hide or Animate changes sizes, so Frame_Resize does not treat those sizes as
		/// the open size.
		/// </summary>
		bool _isAnimating = false;

		Control						_frame = null;
		Control						_content = null;
		Control						_visibleControl = null;
		
		/// <summary>
		/// The frame's open size, captured when Frame is assigned and on every resize this class
		/// did not cause.
		/// </summary>
		Size						_originalFrameSize = Size.Empty;

		ShiftOutAnimationStyle		_style = ShiftOutAnimationStyle.LeftRight;

		public ShiftOutAnimator(ShiftOutAnimationStyle style)
		{	
			_style = style;
		}

		public ShiftOutAnimator( ShiftOutAnimationStyle style, Control frame, Control content, Control visibleControl )
		{	
			_style = style;
			
			Frame = frame;
			Content = content;
			VisibleControl = visibleControl;

			// By now both frame and content are set, so this Hide takes effect and the animator
			// starts closed.
			Hide();
		}

		public ShiftOutAnimator( ShiftOutAnimationStyle style, Control frame, Control content, Control visibleControl, int visiblePortion )
		{	
			_style = style;
			
			// Assigned before VisibleControl so that the visible control is sized with this
			// portion.
			_visiblePortion = visiblePortion;

			Frame = frame;
			Content = content;
			VisibleControl = visibleControl;

			Hide();
		}

		public bool IsOpen
		{
			get
			{
				return _isOpen;
			}
		}

		public bool IsClosed
		{
			get
			{
				return !_isOpen;
			}
		}

		public int Speed
		{
			get
			{
				return _speed;
			}
			set
			{
				_speed = value;
			}
		}

		public int VisiblePortion
		{
			get
			{
				return _visiblePortion;
			}
			set
			{
				_visiblePortion = value;
			}
		}

        public Control Frame
        {
            get
            {
                return _frame;
            }
            set
            {
                // The frame's size at assignment becomes the open size, so assign the frame while
                // it is at its open size.
                if( _frame != null )
                {
                    _frame.Resize -= new EventHandler( Frame_Resize );
                }

                bool isFirstAssignment = _frame == null;

                _frame = value;

                _originalFrameSize = _frame.Size;

                _frame.Resize += new EventHandler( Frame_Resize );

                // Only the first assignment hides; a later replacement frame is left in whatever
                // state it is in.
                if ( isFirstAssignment )
                {
				    Hide();
                }
            }
        }

		public Control Content
		{
			get
			{
				return _content;
			}
			set
			{
				bool isFirstAssignment = _content == null;
				
				_content = value;

                // Replacing the content later does not reposition it; the next Hide or Animate
                // does.
                if ( isFirstAssignment )
				{
				    Hide();
				}
			}
		}

		public Control VisibleControl
		{
			get
			{
				return _visibleControl;
			}
			set
			{
				if( _visibleControl != null )
				{
					// Removes the toggle handler from the old control and all of its descendants.
					removeClickHandler( _visibleControl );
				}

				_visibleControl = value;

				// The extent along the sliding axis is set to the portion: width for horizontal
				// styles, height for vertical ones. A later change to VisiblePortion does not
				// resize the control.
				switch( _style )
				{
					case ShiftOutAnimationStyle.LeftRight:
						_visibleControl.Width = _visiblePortion;
						break;
					case ShiftOutAnimationStyle.RightLeft:
						_visibleControl.Width = _visiblePortion;
						break;
					case ShiftOutAnimationStyle.TopDown:
						_visibleControl.Height = _visiblePortion;
						break;
					case ShiftOutAnimationStyle.BottomUp:
						_visibleControl.Height = _visiblePortion;
						break;
				} 

				// Handlers go only on the children present now; children added later do not
				// toggle.
				addClickHandler( _visibleControl );
			}
		}

		public void Animate()
		{
			if( _frame == null || _content == null )
			{
				return;
			}
			
			// Hide first puts the content at its closed offset from either state, so every
			// animation starts from the same place.
			Hide();
						
			_isAnimating = true;

			switch( _style )
			{
			case ShiftOutAnimationStyle.LeftRight:
				AnimateLeftRight();
				break;
			case ShiftOutAnimationStyle.RightLeft:
				AnimateRightLeft();
				break;
			case ShiftOutAnimationStyle.TopDown:
				AnimateTopDown();
				break;
			case ShiftOutAnimationStyle.BottomUp:
				AnimateBottomUp();
				break;
			}

			// Reached only after the loop has moved the content to 0, so IsOpen becomes true once
			// the slide is complete.
			_isOpen = true;
			_isAnimating = false;
		}

		private void AnimateLeftRight()
		{
			_content.SuspendLayout();

			_frame.Width = _originalFrameSize.Width;
			// For example, with a frame 300 wide and a portion of 50, the content starts at X =
			// -250. At speed 20 it takes 12 steps of 20 and one of 10; Math.Min stops the last
			// step from overshooting 0.
			_content.Location = new Point( -( _frame.Width - _visiblePortion ), 0 );
			_content.Width = _frame.Width - 1;

			_content.ResumeLayout();

			while( _content.Location.X < 0 )
			{
				_content.Location += new Size( Math.Min( _speed, Math.Abs( _content.Location.X ) ), 0 );
				_content.Refresh();
			}
			
			// Anchoring on all four sides is applied only after sliding, so the open content
			// stretches with the frame; Hide clears it before shrinking.
			_content.Anchor	= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;	
		}

		private void AnimateRightLeft()
		{
			_content.SuspendLayout();

			_frame.Width = _originalFrameSize.Width;
			_content.Location = new Point( _frame.Width - _visiblePortion, 0 );

			_content.ResumeLayout();

			// Counterpart of the left-right loop: X starts positive and decreases to 0.
			while( _content.Location.X > 0 )
			{
				_content.Location -= new Size( Math.Min( _speed, Math.Abs( _content.Location.X ) ), 0 );
				_content.Refresh();
			}
			
			_content.Anchor	= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		private void AnimateTopDown()
		{
			_content.SuspendLayout();

			_frame.Height = _originalFrameSize.Height;
			_content.Location = new Point( 0, -( _frame.Height - _visiblePortion ) );

			_content.ResumeLayout();

			// Same stepping as the horizontal loops, applied to Y.
			while( _content.Location.Y < 0 )
			{
 				_content.Location += new Size( 0, Math.Min( _speed, Math.Abs( _content.Location.Y ) ) );
				_content.Refresh();
			}
			
			_content.Anchor	= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;	
		}

		private void AnimateBottomUp()
		{
			_content.SuspendLayout();

			_frame.Height = _originalFrameSize.Height;
			_content.Location = new Point( 0, _frame.Height - _visiblePortion );

			_content.ResumeLayout();

			while( _content.Location.Y > 0 )
			{
				_content.Location -= new Size( 0, Math.Min( _speed, Math.Abs( _content.Location.Y ) ) );
				_content.Refresh();
			}
			
			_content.Anchor	= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		public void Hide()
		{
			if( _frame == null || _content == null )
			{
				return;
			}

			_isAnimating = true;

			_frame.SuspendLayout();
			_content.SuspendLayout();

			// Docking and anchoring are cleared first; otherwise shrinking the frame would resize
			// or move the content with it.
			if( _content.Dock != DockStyle.None )
			{
				_content.Dock = DockStyle.None;
			}

			if( _content.Anchor != AnchorStyles.None )
			{
				_content.Anchor	= AnchorStyles.None;
			}

			// Content is made one pixel smaller than the open frame in each direction; the frame
			// itself may be shrunk already by an earlier Hide.
			if( _content.Width != _originalFrameSize.Width - 1 )
			{
				_content.Width = _originalFrameSize.Width - 1;
			}

			if( _content.Height != _originalFrameSize.Height - 1 )
			{
				_content.Height = _originalFrameSize.Height - 1;
			}

			switch( _style )
			{
			case ShiftOutAnimationStyle.LeftRight:
				_frame.Width = _visiblePortion + 1;
				// With an open width of 300 and a portion of 50, the content is 299 wide at X =
				// -249 inside a 51-wide frame, so its last 50 columns show.
				_content.Location = new Point(  -( _content.Width - _visiblePortion ), 0 );
				break;
			case ShiftOutAnimationStyle.RightLeft:
				_frame.Width = _visiblePortion + 1;
				_content.Location = new Point(  _content.Width - _visiblePortion, 0 );
				break;
			case ShiftOutAnimationStyle.TopDown:
				_frame.Height = _visiblePortion + 1;
				_content.Location = new Point( 0, -( _content.Height - _visiblePortion ) );
				break;
			case ShiftOutAnimationStyle.BottomUp:
				_frame.Height = _visiblePortion + 1;
				_content.Location = new Point( 0, _content.Height - _visiblePortion );
				break;
			}

			// Layout was suspended across all size and position changes so it runs once here.
			_frame.ResumeLayout();
			_content.ResumeLayout();

			_isAnimating = false;
			_isOpen = false;
		}

		private void addClickHandler( Control control )
		{
			control.Click += new EventHandler( VisibleControl_Click );

			// Recursing puts the handler on every descendant, so a click anywhere on the visible
			// control toggles.
			foreach( Control c in control.Controls )
			{
				addClickHandler( c );
			}
		}

		private void removeClickHandler( Control control )
		{
			control.Click -= new EventHandler( VisibleControl_Click );

			foreach( Control c in control.Controls )
			{
				removeClickHandler( c );
			}
		}

		private void Frame_Resize( object sender, EventArgs e )
		{
			if( !_isAnimating )
			{
				// Only resizes made outside Hide and Animate are recorded as the open size.
				_originalFrameSize = _frame.Size;
			}
		}

		private void VisibleControl_Click( object sender, EventArgs e )
		{
			if( _isOpen )
			{
				Hide();
			}
			else
			{
				Animate();
			}
		}
	}
}
