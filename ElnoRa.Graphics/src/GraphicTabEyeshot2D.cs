/*
 * Sets up a 2D tab whose text is the translation of SOCLE_A and whose type is TabEyeshot2D, and
 * adds Display2D to its supported displays.
 */
using ValvoNia.Base;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using Jalvavel.Fnc;
using devDept.Graphics;
using Jalvavel.Graphics;
using devDept.Geometry;
using ValvoNia.Cad;
using System.Drawing.Drawing2D;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Supervisor;

namespace ElnoRa.Graphics
{
    public class GraphicTabEyeshot2D:GraphicTab
    {
        public GraphicTabEyeshot2D(GraphicManager manager, string name = "")
        : base(manager, name)
        {
            text = Traduction.TradWord("SOCLE_A");
            // This runs after the base constructor, and an empty name falls back to SOCLE_A.
            if (string.IsNullOrEmpty(this.name))
                this.name = "SOCLE_A";
            type = TabType.TabEyeshot2D;
            supportedDisplays.Add(DisplayType.Display2D);
        }
    }
}
