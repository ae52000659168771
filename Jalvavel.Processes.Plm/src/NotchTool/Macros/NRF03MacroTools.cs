/*
 * Converts a single-edge triangular notch macro into flange notches measured from the far end of
 * the part. OnTransform finds the first tool whose angle equals atan(a/b) in degrees. It asks that
 * tool for points over the hypotenuse of a and b and appends a flange notch at each point. Unlike
 * the double-edge variant, it places no limit on the macro's c or d.
 */
using System;
using Math = System.Math;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Plm.NotchTool.Tools;
using Jalvavel.Processes.Alridex.NotchTool.Tools;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;

namespace Jalvavel.Processes.Plm.NotchTool.Macros
{
    public partial class NRF03MacroTools : MacroTools
    {
        public const string MacroName = "NRF03";
        public NRF03MacroTools() : base("Encoche simple rive pour crochets triangles standards", ToolShape.Triangle) { }

        protected override bool OnTransform(CCam cam, CamMacro macro)
        {
            
            
            var a = macro.a;
            var b = macro.b;
            var c = Math.Sqrt(a * a + b * b);
            var d = Math.Atan(a / b) * 180 / Math.PI;
            foreach (TriangularTool t in this)
            {
                if (CompareFunctions.EqualWithPrecision(d, t.GetAngle(), 0.01) == false) continue;

                // The start point sits a in from the far end, so with Length 1000 and a = 30 it is
                // (970, -H).
                var pts = t.GetPoints(c, new Point2D(cam.Shape.Length - a, -cam.Shape.H),1, 1);
                var ept = new Point2D();
                var h = 0;
                for (; h < pts.Length; h++)
                {
                    ept = pts[h];
                    cam.Hole.AddRange(t.GetFlangeCamNotch(ept, cam.Shape.Reference));
                }

                // When the loop ends, h equals pts.Length, so a matching tool returns true even if
                // it yields no points. Holes already in cam.Hole are kept.
                return (h >= pts.Length);
            }
            return false;
        }
        
    }
}
