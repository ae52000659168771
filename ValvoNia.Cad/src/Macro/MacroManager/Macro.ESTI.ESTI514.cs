/*
 * Produces the ESTI514 cut regions, each added only when its driving parameter is nonzero. A
 * nonzero ALFA adds a triangular flange cut and a web line tied to it. A nonzero BETA adds a
 * sloped top-flange cut with a short web segment. A nonzero R adds a circle on the web. The sign
 * of ALFA picks which edge of the web thickness the slope runs toward.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "ESTI514")]
    internal sealed class ESTI514 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion web;
            
            // If ALFA is exactly 0, neither branch runs, so no flange or web region is added for
            // it.
            if(ALFA<0)
            {
                var topF = new MacroRegion(PartPlane.BottomFlange);
                topF.DrawLine(0, WebThickness / 2, WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), -WebThickness / 2);
                topF.DrawLine(WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), -WebThickness / 2, 0, -WebThickness / 2);
                topF.DrawLine(0, -WebThickness / 2, 0, WebThickness / 2);
                regions.Add(topF);
                web = new MacroRegion(PartPlane.FrontWeb,OriginType.Default,topF);
                web.DrawLine(0,-Height/2,0,Height/2);
                regions.Add(web);
            }
            else if(ALFA > 0)
            {
                var topFlange = new MacroRegion(PartPlane.BottomFlange);
                topFlange.DrawLine(0, -WebThickness / 2, WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), WebThickness / 2);
                topFlange.DrawLine(WebThickness * Math.Tan(Math.Abs(ALFA.ToRadian())), WebThickness / 2, 0, WebThickness / 2);
                topFlange.DrawLine(0,WebThickness/2,0,-WebThickness/2);
                regions.Add(topFlange);
                web = new MacroRegion(PartPlane.FrontWeb, OriginType.Default, topFlange);
                web.DrawLine(0, -Height/2, 0, Height/2);
                regions.Add(web);
            }
            if(Math.Abs(BETA) > 0)
            {
                // The length of the web segment comes from the part profile's maximum flange
                // thickness, not from a macro parameter.
                var bottomFlangeThickness = macro.Part.GetProfile().GetMaxFlangeThickness(true);
                var flange = new MacroRegion(PartPlane.TopFlange);
                // Only the magnitude of BETA is used, so its sign does not change the cut. E.g.
                // TopFlangeWidth = 100, WebThickness = 10 and BETA = 30 give a triangle from y = 5
                // down to y = -95, with a base offset of 100 × tan 30° ≈ 57.7.
                flange.DrawLine(0, WebThickness / 2, TopFlangeWidth * Math.Tan(Math.Abs(BETA.ToRadian())), -(TopFlangeWidth-WebThickness/2));
                flange.DrawLine(TopFlangeWidth * Math.Tan(Math.Abs(BETA.ToRadian())), -(TopFlangeWidth - WebThickness / 2),0, -(TopFlangeWidth - WebThickness / 2));
                flange.DrawLine(0, -(TopFlangeWidth - WebThickness / 2), 0, WebThickness / 2);
                regions.Add(flange);
                var webBottom = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, flange);
                webBottom.DrawLine(0,0,0,-bottomFlangeThickness);
                regions.Add(webBottom);
            }
            // Because of Math.Abs, a negative R also draws a circle.
            if(Math.Abs(R) > 0)
            {
                var webCut = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                webCut.DrawCircle(0, 0, R);
                regions.Add(webCut);
            }
        }
    }
}
