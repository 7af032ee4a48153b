using System;
using System.Drawing;

namespace pink.data
{
	/// <summary>
	/// Colours as stored in notes and preferences: "NC:<name>" for a named colour,
	/// "ARGB:<a>:<r>:<g>:<b>" for any other.
	/// </summary>
	public class ColorSerializer
	{
		public static string SerializeColor(Color color)
		{
			if (color.IsNamedColor)
			{
				return "NC:" + color.Name;
			}
			return String.Format("ARGB:{0}:{1}:{2}:{3}", color.A, color.R, color.G, color.B);
		}

		public static Color DeserializeColor(string color)
		{
			string[] pieces = color.Split(':');
			if (pieces[0] == "NC")
			{
				return Color.FromName(pieces[1]);
			}
			return Color.FromArgb(byte.Parse(pieces[1]), byte.Parse(pieces[2]), byte.Parse(pieces[3]), byte.Parse(pieces[4]));
		}
	}
}
