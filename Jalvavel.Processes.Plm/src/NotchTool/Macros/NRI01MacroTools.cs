/*
 * Converts an inverse double-edge triangular notch macro into flange notches placed from the start
 * of the part. OnTransform derives the hypotenuse and the angle in degrees from legs a and b. It
 * selects the first tool whose angle matches within 0.01° and appends one flange notch for each
 * point that tool returns.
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
    public partial class NRI01MacroTools : MacroTools
    {
        public const string MacroName = "NRI01";
        public NRI01MacroTools() : base("Encoche, double rive inverse", ToolShape.Triangle) { }

        protected override bool OnTransform(CCam cam, CamMacro macro)
        {
            var a = macro.a;
            var b = macro.b;
            var c = Math.Sqrt(a * a + b * b);
            var d = Math.Atan(a / b) * 180 / Math.PI;
            foreach (TriangularTool t in this)
            {
                if (CompareFunctions.EqualWithPrecision(d, t.GetAngle(), 0.01) == false) continue;
                // Any nonzero c or d makes a matched macro fail with false before anything is
                // added to cam.Hole.
                if (macro.c != 0) return false;
                if (macro.d != 0) return false;

                // The start is x = a from the part's origin, on the line y = -H, with -1 as the
                // third argument where the far-end variants pass 1.
                var pts = t.GetPoints(c, new Point2D(a, -cam.Shape.H), -1,1);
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
