// Stand-in for the vendor's Infragistics.Win.UltraWinProgressBar control, which can't be had here;
// written from the project's callers. It is Mono's progress bar; its appearances and percent
// format are kept but not drawn.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public class UltraProgressBar : ProgressBar
	{
		public Appearance Appearance { get; set; }
		public Appearance FillAppearance { get; set; }
		public string PercentFormat { get; set; }
	}
}
