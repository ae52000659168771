namespace ElnoRa.Graphics.Viewports
{
	using System.Collections.Generic;

	/// <summary>
	/// Ordered legend entries. Items starts empty but has a public setter, so it can be replaced or
	/// set to null.
	/// </summary>
	public class GraphicLegend
	{
		#region Properties

		public List<GraphicLegendItem> Items { get; set; }

		#endregion
		
		#region Constructors and Destructor

		public GraphicLegend()
		{
			this.Items = new List<GraphicLegendItem>();
		}

		#endregion
	}
}
