using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;

namespace ValvoNia.UI.Cad.Viewports.Tabs
{
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one this file calls.
    using Traduction = ValvoNia.Base.Traduction;

	public class GraphicTab3D : GraphicTab
	{
		public GraphicTab3D(GraphicManager manager, string name = "")
			: base(manager, name)
		{
			text = Traduction.TradWord(global::ak.abr(9095));
			// Runs after the base constructor, so a caller-supplied name is kept; only null or
			// empty falls back to the 3D default.
			if (string.IsNullOrEmpty(this.name))
			{
				this.name = global::ak.abr(9137);
			}
			type = DisplayType.Display3D;
		}
	}
}
