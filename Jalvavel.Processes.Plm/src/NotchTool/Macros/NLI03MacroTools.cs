/*
 * Converts a triangular notch macro into web notches on the CAM part. OnTransform derives the
 * notch length and angle from the macro's legs a and b. It takes the first tool in this collection
 * whose angle matches, then appends one web notch for each point that tool generates. The points
 * start at x = a on the line y = -H.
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
    public partial class NLI03MacroTools : MacroTools
    {
        public const string MacroName = "NLI03";
        public NLI03MacroTools() : base("Encoches pour crochet triangle standard", ToolShape.Triangle) { }

        protected override bool OnTransform(CCam cam, CamMacro macro)
        {
            var a = macro.a;
            var b = macro.b;
            var c = Math.Sqrt(a * a + b * b);
            // With a = 3 and b = 4, c is 5 and d is atan(0.75) ≈ 36.87°, so only a tool whose
            // angle is within 0.01° of that is used.
            var d = Math.Atan(a / b) * 180 / Math.PI;
            foreach (TriangularTool t in this)
            {
                if (CompareFunctions.EqualWithPrecision(d, t.GetAngle(), 0.01) == false) continue;

                var pts = t.GetPoints(c, new Point2D(a, -cam.Shape.H), -1, 1);
                var ept = new Point2D();
                var h = 0;
                for (; h < pts.Length; h++)
                {
                    ept = pts[h];
                    cam.Hole.AddRange(t.GetWebCamNotch(ept, cam.Shape.Reference));
                }

                return (h >= pts.Length);
            }
            return false;
        }
        
    }
}
