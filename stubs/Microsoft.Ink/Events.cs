// Stand-in for the Tablet PC ink platform (Microsoft.Ink), which can't be had here; written from
// the project's callers. The events' arguments and delegates, and the cursor (the pen) that
// raised an event: here always the mouse.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public class Cursor
	{
		internal Cursor() { }

		/// <summary>
		/// Whether the pen's eraser end is down; a mouse has none.
		/// </summary>
		public bool Inverted
		{
			get { return false; }
		}
	}

	public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);

	/// <summary>
	/// A stroke just drawn, before it goes into the ink; Cancel drops it.
	/// </summary>
	public class InkCollectorStrokeEventArgs : CancelEventArgs
	{
		internal InkCollectorStrokeEventArgs(Stroke stroke)
		{
			Stroke = stroke;
		}

		public Stroke Stroke { get; }
	}

	public delegate void InkCollectorCursorInRangeEventHandler(object sender, InkCollectorCursorInRangeEventArgs e);

	public class InkCollectorCursorInRangeEventArgs : EventArgs
	{
		internal InkCollectorCursorInRangeEventArgs(Cursor cursor)
		{
			Cursor = cursor;
		}

		public Cursor Cursor { get; }
	}

	public delegate void InkCollectorCursorOutOfRangeEventHandler(object sender, InkCollectorCursorOutOfRangeEventArgs e);

	public class InkCollectorCursorOutOfRangeEventArgs : EventArgs
	{
		internal InkCollectorCursorOutOfRangeEventArgs() { }
	}

	public delegate void InkCollectorNewInAirPacketsEventHandler(object sender, InkCollectorNewInAirPacketsEventArgs e);

	/// <summary>
	/// The cursor moved over the control without touching it (a mouse moved with no button down).
	/// </summary>
	public class InkCollectorNewInAirPacketsEventArgs : EventArgs
	{
		internal InkCollectorNewInAirPacketsEventArgs(Cursor cursor)
		{
			Cursor = cursor;
		}

		public Cursor Cursor { get; }
	}

	public delegate void InkOverlayPaintingEventHandler(object sender, InkOverlayPaintingEventArgs e);

	/// <summary>
	/// Raised after the picture is painted and before the ink is.
	/// </summary>
	public class InkOverlayPaintingEventArgs : PaintEventArgs
	{
		internal InkOverlayPaintingEventArgs(Graphics graphics, Rectangle clipRect) : base(graphics, clipRect) { }
	}

	public delegate void InkOverlaySelectionResizedEventHandler(object sender, InkOverlaySelectionResizedEventArgs e);

	public class InkOverlaySelectionResizedEventArgs : EventArgs
	{
		internal InkOverlaySelectionResizedEventArgs(Rectangle oldSelectionBoundingRect)
		{
			OldSelectionBoundingRect = oldSelectionBoundingRect;
		}

		/// <summary>
		/// The selection's bounding box in ink space before the resize.
		/// </summary>
		public Rectangle OldSelectionBoundingRect { get; }
	}

	public delegate void StrokesEventHandler(object sender, StrokesEventArgs e);

	/// <summary>
	/// Strokes were added to or deleted from an ink.
	/// </summary>
	public class StrokesEventArgs : EventArgs
	{
		internal StrokesEventArgs() { }
	}
}
