/*
 * Pairs a width and height with a label, which a pen uses to name its thickness.
 */
namespace pink.ink {
	/// <summary>
	/// Summary description for InkDimension.
	/// </summary>
	internal class InkDimension {
		public InkDimension(float width, float height, string text) {
			this.Width = width;
			this.Height = height;
			this.Text = text;
		}
		public float Width;
		public float Height;
		public string Text;
	}
	
}
