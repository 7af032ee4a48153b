using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pink.controls
{
	/// <summary>
	/// Tab control whose painting runs under a 180 degree rotation.
	/// </summary>
	public class RotatedTabControl : System.Windows.Forms.TabControl
	{
		private System.ComponentModel.Container components = null;

		public RotatedTabControl()
		{
			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint( PaintEventArgs pe )
		{
			// Prepend applies the rotation before any existing transform, and the translation
			// prepended before it moves the rotated painting back into the client area, so the base
			// painting is drawn turned about the control's centre.
			pe.Graphics.TranslateTransform( this.ClientSize.Width, this.ClientSize.Height, System.Drawing.Drawing2D.MatrixOrder.Prepend );
			pe.Graphics.RotateTransform( 180, System.Drawing.Drawing2D.MatrixOrder.Prepend );

			base.OnPaint( pe );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
