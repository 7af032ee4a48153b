/*
 * Declares the delegate signatures for open-state, double-click and selection notifications, and
 * the direction enums that select hosting layout, fly-in and shift-out animation style, button
 * side and open direction.
 */
namespace pink.controls
{
	public delegate void OnOpenStateChanged( bool isOpen );
	public delegate void OnItemDoubleClicked(System.Windows.Forms.Control ControlDoubleClicked);
	public delegate void OnSelectionChanged(System.Windows.Forms.Control[] SelectedControls);

	public enum HostingLayout
	{
		TopDown,
		BottomUp,
		LeftRight,
		RightLeft
	} 

	public enum FlyInAnimationStyle
	{			
		LeftRight,
		RightLeft,
		TopDown,
		BottomUp,
	}

	public enum ShiftOutAnimationStyle
	{			
		LeftRight,
		RightLeft,
		TopDown,
		BottomUp,
	}

	public enum ButtonPosition
	{
		Left,
		Right
	}

	public enum OpenDirection
	{
		Down,
		Left,
		Right,
		Up
	}

}
