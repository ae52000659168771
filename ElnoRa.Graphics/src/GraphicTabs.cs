/*
 * Defines three tab kinds that differ only in the values they set after the GraphicTab base
 * constructor runs. Each sets its text from Traduction.TradWord applied to an eu.bst lookup,
 * supplies a default name from another lookup when none is left, records its TabType and adds one
 * matching DisplayType to supportedDisplays.
 */
using devDept.Geometry;
using ElnoRa.Graphics;
using ValvoNia.Base;

namespace ElnoRa.Graphics
{
    public class GraphicTab2D : GraphicTab
    {
        public GraphicTab2D(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.text = Traduction.TradWord(eu.bst(15364));
            // This runs after base(manager, name), so a non-empty name left by the base
            // constructor is kept and only a null or empty one is replaced.
            if (string.IsNullOrEmpty(this.name)) this.name = eu.bst(15432);
            this.type = TabType.Tab2D;
            this.supportedDisplays.Add(DisplayType.Display2D);
        }
    }

    public class GraphicTab3D : GraphicTab
    {
        public GraphicTab3D(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.text = Traduction.TradWord(eu.bst(15474));
            if (string.IsNullOrEmpty(this.name)) this.name = eu.bst(15453);
            this.type = TabType.Tab3D;
            this.supportedDisplays.Add(DisplayType.Display3D);
        }
    }

    public class GraphicTabImage : GraphicTab
    {
        public GraphicTabImage(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.text = Traduction.TradWord(eu.bst(15803));
            if (string.IsNullOrEmpty(this.name)) this.name = eu.bst(15805);
            this.type = TabType.TabImage;
            this.supportedDisplays.Add(DisplayType.DisplayImage);
        }
    }
}
