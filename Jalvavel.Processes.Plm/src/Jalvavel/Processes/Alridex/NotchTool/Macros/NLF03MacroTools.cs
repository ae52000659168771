/*
 * Turns an NLF03 macro into triangular web notches. The macro's a and b form a right triangle, and
 * its slope angle picks the first triangular tool whose half-apex angle matches within 0.01
 * degrees. That tool then lays notches along the hypotenuse and adds each notch's holes to the
 * cam. When no tool matches, the method adds nothing and returns false.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Processes.Alridex.NotchTool.Tools;
using Jalvavel.Processes.Plm.NotchTool;
using Core = ValvoNia;
using System;
using Math = System.Math;
using System.Collections.Generic;

/// <summary>
/// ALRIDEX NotchTool
/// </summary>
namespace Jalvavel.Processes.Alridex.NotchTool.Macros
{
    public partial class NLF03MacroTools : MacroTools
    {
        public const string MacroName = "NLF03";

        public NLF03MacroTools() : base(MacroName, new[] { ToolShape.Triangle })
        { }

        protected override bool OnTransform(CCam cam, Core.Cad.Cam.Blocs.CamMacro macro)
        {
            var width = macro.a;
            var height = macro.b;
            var length = Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2));

            // Degrees; a=30 and b=40 give 36.87, which a tool 60 wide and 40 high matches.
            var angle = Math.Atan(width / height) * 180 / Math.PI;

            foreach (TriangularTool tri in this)
            {
                if (CompareFunctions.EqualWithPrecision(angle, tri.GetAngle(), 0.01))
                {
                    // The run starts one macro width back from the shape's end, at the negated
                    // shape height, and steps with both factors set to +1.
                    var points = tri.GetPoints(length, new Point2D(cam.Shape.Length - width, -cam.Shape.H), 1, 1);

                    for (int i = 0; i < points.Length; i++)
                    {
                        var point = points[i];

                        cam.Hole.AddRange(tri.GetWebCamNotch(point, cam.Shape.Reference));
                    }

                    return true;
                }
            }

            return false;
        }
    }
}
