/*
 * Converts a triangular notch macro into flange notches that start at x = a on the line y = -H.
 * OnTransform computes the hypotenuse and the angle in degrees of legs a and b. It uses the first
 * tool whose angle matches within 0.01° and appends a flange notch for each point that tool
 * generates.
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
    public partial class NRI03MacroTools : MacroTools
    {
        public const string MacroName = "NRI03";
        public NRI03MacroTools() : base("Encoche pour rive de marche tournante (DTU 59.1 3003)", ToolShape.Triangle) { }

        protected override bool OnTransform(CCam cam, CamMacro macro)
        {
            var a = macro.a;
            var b = macro.b;
            var c = Math.Sqrt(a * a + b * b);
            // Equal legs give d = 45° and c = a·√2; for example, a = b = 10 gives c ≈ 14.14.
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
                    cam.Hole.AddRange(t.GetFlangeCamNotch(ept, cam.Shape.Reference));
                }

                return (h >= pts.Length);
            }
            // The method returns false only when no tool's angle matches, in which case nothing is
            // added to cam.Hole.
            return false;
        }
        
    }
}
