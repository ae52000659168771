/*
 * Converts a double-edge triangular notch macro into flange notches placed from the far end of the
 * part. OnTransform derives the notch length and angle from legs a and b. It takes the first tool
 * whose angle matches and appends one flange notch for each point that tool generates, starting at
 * x = Length - a on the line y = -H.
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
    public partial class NRF01MacroTools : MacroTools
    {
        public const string MacroName = "NRF01";
        public NRF01MacroTools() : base("Encoche double rive pour crochets triangles standards", ToolShape.Triangle) { }

        protected override bool OnTransform(CCam cam, CamMacro macro)
        {
            
            
            var a = macro.a;
            var b = macro.b;
            var c = Math.Sqrt(a * a + b * b);
            var d = Math.Atan(a / b) * 180 / Math.PI;
            foreach (TriangularTool t in this)
            {
                if (CompareFunctions.EqualWithPrecision(d, t.GetAngle(), 0.01)== false) continue;
                // The c and d values are checked only after a tool matches. If either is nonzero,
                // the method returns false at once, without trying later tools or adding any hole.
                if (macro.c != 0) return false;
                if (macro.d != 0) return false;
                var pts = t.GetPoints(c,new Point2D(cam.Shape.Length-a, -cam.Shape.H),1, 1);
                var ept = new Point2D();
                var h = 0;
                for (; h < pts.Length; h++)
                {
                    ept = pts[h];
                    cam.Hole.AddRange(t.GetFlangeCamNotch(ept, cam.Shape.Reference));
                }

                return (h >= pts.Length);
            }
            return false;
        }
        
    }
}
