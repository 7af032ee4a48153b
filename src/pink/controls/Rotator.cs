/*
 * Keeps the given control and subscribes its own Paint handler to that control's Paint event when
 * constructed.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace pink.controls
{
	public class Rotator
	{
		Control _control = null;

		public Rotator( Control control )
		{
			_control = control;

			_control.Paint += new PaintEventHandler( control_Paint );
		}

		private void control_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
		}
	}
}
