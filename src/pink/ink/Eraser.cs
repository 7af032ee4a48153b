/*
 * Maps an eraser mode to a fixed width. The mode is the only state, and Width looks it up on every
 * read, so a mode change takes effect at once.
 */
using System;

namespace pink.ink {
	
	/// <summary>
	/// A class that encapsulates the different possible eraser
	/// sizes.
	/// </summary>
	[Serializable]
	public class Eraser {
		#region Private Constants
		private const EraserMode DEF_MODE = EraserMode.Small;
		private const int SIZE_SMALL = 200;
		private const int SIZE_MEDIUM = 500;
		private const int SIZE_LARGE = 1500;
		private const int SIZE_STROKE = 10;
		#endregion

		#region Constructors
		/// <summary>
		/// Starts in Small mode, so Width reads 200 until the mode changes.
		/// </summary>
		public Eraser() {
			this._mode = EraserMode.Small;
		}
		public Eraser(EraserMode mode) {
			this.EraserMode = mode;
		}
		#endregion

		#region Private Variables
		private EraserMode _mode;
		#endregion

		#region Public Properties
		public EraserMode EraserMode {
			get {
				return this._mode;
			}
			set {
				this._mode = value;
			}
		}
		public int Width {
			get {
				switch ( this._mode ) {
					case EraserMode.Small:
						return SIZE_SMALL;
					case EraserMode.Medium:
						return SIZE_MEDIUM;
					case EraserMode.Large:
						return SIZE_LARGE;
					case EraserMode.Stroke:
						return SIZE_STROKE;
					default:
						// Any mode value other than the four listed, such as a cast integer, gives
						// width 0.
						return 0;
				}
			}
		}
		#endregion
	}
	
}
