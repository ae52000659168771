using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;

namespace ValvoNia.UI.Cad.Viewports.Tabs
{
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one this file calls.
    using Traduction = ValvoNia.Base.Traduction;

	public class GraphicTab2D : GraphicTab
	{
		public GraphicTab2D(GraphicManager manager, string name = "")
			: base(manager, name)
		{
			text = Traduction.TradWord(global::ak.abr(8800));
			// The base constructor runs first, so this check sees whatever name it stored; only a
			// null or empty name gets the 2D default.
			if (string.IsNullOrEmpty(this.name))
			{
				this.name = global::ak.abr(9114);
			}
			type = DisplayType.Display2D;
		}
	}
}
