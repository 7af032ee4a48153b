using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

// Drives the project's controls as a user would: the mouse on a control, a control by its field name.
static class Ui
{
	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
	}

	// Presses the left button at the first point, moves through the others and lets go at the last.
	public static void Drag(Control control, params Point[] points)
	{
		Mouse(control, "OnMouseDown", points[0]);
		foreach (Point p in points)
			Mouse(control, "OnMouseMove", p);
		Mouse(control, "OnMouseUp", points[points.Length - 1]);
	}

	static void Mouse(Control control, string what, Point p)
	{
		typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
	}
}
