using System.Collections.Generic;
using System.Drawing;

namespace ElnoRa
{
	/// <summary>
	/// The colour palettes of the charts, in the order the chart control's palettes of the same name use.
	/// </summary>
	public static class ChartColorPallets
	{
		/// <summary>
		/// The Bright palette (a new list each time, so a caller may change it).
		/// </summary>
		public static List<Color> Bright => new List<Color>
		{
			Color.Green, Color.Blue, Color.Purple, Color.Lime, Color.Fuchsia, Color.Teal, Color.Yellow, Color.Gray,
			Color.Aqua, Color.Navy, Color.Maroon, Color.Red, Color.Olive, Color.Silver, Color.Tomato, Color.Moccasin
		};
	}
}
