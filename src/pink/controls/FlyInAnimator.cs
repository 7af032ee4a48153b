using System;
using System.Drawing;
using System.Windows.Forms;

namespace pink.controls
{
	/// <summary>
	/// pink.controls.FlyInAnimator
	/// </summary>
	/// <remarks>
	/// <para>
	/// Version:   1.2
	/// </para>
	/// </remarks>
	/// <history>
	/// 16.06.2004 Initial revision.
	/// 21.07.2004 Added PaddingSize member.
	/// 21.07.2004 Title padding etc. changed.
	/// 23.07.2004 User API corrections according to the peer review.
	/// 25.07.2004 Errors changed to warnings to be more kind.
	/// </history>
	public class FlyInAnimator//<visibility value="public"/>
	{
		#region Compile options

		#endregion Compile options

		#region Class constants

		//<copydoc>
		///<overloads>Summary</overloads>
		///<summary>Default speed of animation drawing.</summary>
		public const int DEFAULT_SPEED = 20;//<value>Default value for speed: 20</value>
		//</copydoc>

		#endregion Class constants

		#region Class initializations
		#endregion Class initializations
	
		/// <summary>
		/// Holds the mirror value of attribute 'Speed'.
		/// </summary>
		private int _speed = DEFAULT_SPEED;

		/// <summary>
		/// Style of the fly in animation.
		/// </summary>
		private FlyInAnimationStyle _style = FlyInAnimationStyle.LeftRight;
	
	#region Construction and destructions

		/// <summary>
		/// Public creator. Set properties.
		/// </summary>
		/// <param name="style">Determines style of tooltip .</param>
		public FlyInAnimator(FlyInAnimationStyle style)//<visibility value="public"/>
		{
			this._style = style;
		}//CshCoFlyInAnimator


		/// <summary>
		/// Creator. Set properties and hide content.
		/// </summary>
		/// <param name="style">Determines style of tooltip .</param>
		/// <param name="frame">System.Windows.Forms.Control containing all other controls in animation.</param>
		/// <param name="content">System.Windows.Forms.Control used for animation</param>
		public FlyInAnimator(FlyInAnimationStyle style, Control frame, Control content)
		{//<visibility value="public"/>
			this._style = style;
			this._frame = frame;
			this._content = content;

			// Moves the content out of the frame at once, so it is not seen before Animate runs.
			this.Hide();

		}//CshCo2FlyInAnimator


	#endregion
	#region Properties

		/// <summary>
		/// Gets/sets the speed of the animation.
		/// DEFAULT is 20
		/// </summary>
		public int Speed
		{	//<visibility value="public"/>
			get{ return this._speed; }
			set{ this._speed = value; }
		}//CshPrNewItem



		/// <summary>
		/// Mirror value of attribute 'Frame'.
		/// </summary>
		private Control _frame = null;
		/// <summary>
		/// Gets/sets the container control (Parent) of the animated control used to fly in.
		/// </summary>
		public Control Frame
		{
			get{ return this._frame; }
			set{ 
				// This is true only when no frame was set before, so Hide runs on the first
				// assignment only. Hide does nothing until both Frame and Content are set, so the
				// second of the two first assignments is the one that moves the content out.
				bool isFirstAssignment = (this._frame == null);	
				this._frame = value;
				if(isFirstAssignment)
				{
					this.Hide();
				}
			}
		}//CshPrNewItem


		/// <summary>
		/// Mirror value of attribute 'Content'.
		/// </summary>
		private Control _content = null;
		/// <summary>
		/// Gets/sets the body control containing all other controls shut or open.
		/// </summary>
		public Control Content
		{
			get{ return this._content; }
			set{
				// Same rule as Frame: only the first assignment hides. Replacing Content later
				// leaves the new control where it is.
				bool isFirstAssignment = (this._content == null);	
				this._content = value;
				if(isFirstAssignment)
				{
					this.Hide();
				}
			}
		}//CshPrNewBody


	#endregion

	#region Public Methods

		/// <summary>
		/// Animate Fly In Control
		/// </summary>
		/// <remarks>
		/// 21.07.2004 Title padding etc. changed.
		/// </remarks>
		public void Animate()
		{
			if(this._frame == null || this._content == null)
			{
				return;
			}

			// Hide first so every run starts one full content size away from 0. Without it,
			// content already at 0 would skip the loop and never move.
			this.Hide();

			switch(this._style)
			{
				case(FlyInAnimationStyle.LeftRight):
					this.AnimateLeftRight();
					break;
				case(FlyInAnimationStyle.RightLeft):
					this.AnimateRightLeft();
					break;
				case(FlyInAnimationStyle.TopDown):
					this.AnimateTopDown();
					break;
				case(FlyInAnimationStyle.BottomUp):
					this.AnimateBottomUp();
					break;
				default:
					break;
			}
		}//CshMeAnimate


		/// <summary>
		/// Animate Fly In Control Left - Right
		/// </summary>
		/// <remarks>
		/// 21.07.2004 Title padding etc. changed.
		/// </remarks>
		private void AnimateLeftRight()
		{
			//fly in
			while(this._content.Location.X < 0)
			{
				// The step is Min(Speed, remaining distance), so the last step lands exactly on 0.
				// Example: a frame 101 wide gives X -100, and with Speed 30 the steps are 30, 30,
				// 30, 10. Speed must be above zero, or the step stays 0 and the loop never ends.
				this._content.Location += 
					new Size( Math.Min(this._speed, Math.Abs(this._content.Location.X)) , 0);

				// The loop runs on the UI thread without handling messages, so Refresh repaints
				// each step at once. Without it only the end position would be drawn.
				this._content.Refresh();
			}
			//reset anchors!
			this._content.Anchor = 
				AnchorStyles.Bottom | AnchorStyles.Left | 
				AnchorStyles.Right | AnchorStyles.Top;
		}//CshMeAnimateLeftRight


		/// <summary>
		/// Animate Fly In Control Right - Left
		/// </summary>
		/// <remarks>
		/// 21.07.2004 Title padding etc. changed.
		/// </remarks>
		private void AnimateRightLeft()
		{
			//fly in
			while(this._content.Location.X > 0)
			{
				this._content.Location -= 
					new Size( Math.Min(this._speed, Math.Abs(this._content.Location.X)) , 0);
					
				this._content.Refresh();
			}
			//reset anchors!
			this._content.Anchor = 
				AnchorStyles.Bottom | AnchorStyles.Left | 
				AnchorStyles.Right | AnchorStyles.Top;
		}//CshMeAnimateRightLeft


		/// <summary>
		/// Animate Fly In Control Top - Down
		/// </summary>
		/// <remarks>
		/// 21.07.2004 Title padding etc. changed.
		/// </remarks>
		private void AnimateTopDown()
		{
			//fly in
			while(this._content.Location.Y < 0)
			{
				this._content.Location += 
					new Size( 0 , Math.Min(this._speed, Math.Abs(this._content.Location.Y)));
					
				this._content.Refresh();
			}
			//reset anchors!
			this._content.Anchor = 
				AnchorStyles.Bottom | AnchorStyles.Left | 
				AnchorStyles.Right | AnchorStyles.Top;
		}//CshMeAnimateTopDown


		/// <summary>
		/// Animate Fly In Control Bottom - Up
		/// </summary>
		/// <remarks>
		/// 21.07.2004 Title padding etc. changed.
		/// </remarks>
		private void AnimateBottomUp()
		{
			//fly in
			while(this._content.Location.Y > 0)
			{
				this._content.Location -= 
					new Size( 0 , Math.Min(this._speed, Math.Abs(this._content.Location.Y)));
					
				this._content.Refresh();
			}
			//reset anchors!
			this._content.Anchor = 
				AnchorStyles.Bottom | AnchorStyles.Left | 
				AnchorStyles.Right | AnchorStyles.Top;
		}//CshMeAnimateBottomUp


		/// <summary>
		/// Hide Control to animate it.
		/// </summary>
		/// <remarks>
		/// 21.07.2004 Title padding etc. changed.
		/// </remarks>
		public void Hide()
		{
			if(this._frame == null || this._content == null)
			{
				return;
			}

			//find out current dimensions...
			if(this._content.Dock != DockStyle.None)
			{
				this._content.Dock = DockStyle.None;
			}

			if(this._content.Anchor != AnchorStyles.None)
			{
				// Docking or anchoring would work against the manual Location changes. The animate
				// methods set all four anchors again once the content has arrived.
				this._content.Anchor = AnchorStyles.None;
			}

			// Content is one pixel narrower than the frame and exactly as high. The start
			// positions below use the same frame sizes.
			if(this._content.Width != this._frame.Width-1)
			{
				this._content.Width = this._frame.Width-1;
			}

			if(this._content.Height != this._frame.Height)
			{
				this._content.Height = this._frame.Height;
			}

			switch(this._style)
			{
				case(FlyInAnimationStyle.LeftRight):
					// Start one content width left of 0, so its right edge meets the frame's left
					// edge. Example: a frame 200 wide gives width 199 and X -199.
					this._content.Location = new Point( -(this._frame.Width-1), 0 );
					break;
				case(FlyInAnimationStyle.RightLeft):
					this._content.Location = new Point( this._frame.Width-1, 0 );
					break;
				case(FlyInAnimationStyle.TopDown):
					// Start one content height above 0; the content is the full frame height.
					// Example: a frame 120 high gives Y -120 for content 120 high.
					this._content.Location = new Point( 0, -this._frame.Height );
					break;
				case(FlyInAnimationStyle.BottomUp):
					this._content.Location = new Point( 0, this._frame.Height-1 );
					break;
				// An unknown style leaves the content where it is, and Animate ignores it as well.
				default:
					break;
			}
		}//CshMeHide

	

	#endregion
	}//CshClass_FlyInAnimator
}//CshNamespace_pink_FlyInAnimator
