/*
 * Describes one legend entry as a label, a colour and a symbol, starting from an empty label,
 * Color.Empty and the default LegendSymbol value.
 */
namespace ValvoNia.UI.Cad.Viewports
{
	using System.Drawing;
	using Jalvavel.Graphics;

	public class GraphicLegendItem
	{
		#region Properties
		
		public string Label { get; set; }

		public Color Color { get; set; }

		public LegendSymbol Symbol { get; set; }

		#endregion

		#region Constructors and Destructor

		public GraphicLegendItem()
		{
			this.Label = string.Empty;
			this.Symbol = default(LegendSymbol);
			this.Color = Color.Empty;
		}

		#endregion
	}
}
