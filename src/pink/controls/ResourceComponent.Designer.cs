using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace pink.controls
{
	public class ResourceComponent : System.ComponentModel.Component
	{
		public ImageList  ImageListButtons_OpenShut;
		private System.ComponentModel.IContainer components;

		public ResourceComponent( System.ComponentModel.IContainer container )
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add( this );
			InitializeComponent();
		}

		public ResourceComponent()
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components                    = new System.ComponentModel.Container();
			ResourceManager resources          = new ResourceManager( typeof(ResourceComponent) );
			this.ImageListButtons_OpenShut     = new System.Windows.Forms.ImageList(this.components);

			// 
			// ImageListButtons_OpenShut
			// 
			 
			this.ImageListButtons_OpenShut.ColorDepth        = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ImageListButtons_OpenShut.ImageSize         = new System.Drawing.Size(19,19);
			this.ImageListButtons_OpenShut.ImageStream       = ((System.Windows.Forms.ImageListStreamer)resources.GetObject( "ImageListButtons_OpenShut.ImageStream" ));
			this.ImageListButtons_OpenShut.TransparentColor  = System.Drawing.Color.Transparent;	
		}
		#endregion

	}
}
