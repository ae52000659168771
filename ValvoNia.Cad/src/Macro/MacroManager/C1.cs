/*
 * Seven sealed classes, each registered under a name through the MacroModeler attribute, override
 * Draw2D to build 2D cut outlines from the inherited dimensions and angles. Each outline is a
 * MacroRegion on one part plane, made of DrawLine segments and appended to the inherited regions
 * list. Angles ALFA and BETA are used as absolute degrees converted to radians, so their sign
 * never matters, and slanted offsets come from a length times tan(angle). A TopRight corner
 * position shifts or mirrors the geometry, and some regions are built with another region or a
 * size as a third argument.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "C1")]
    sealed class FenlavanC1 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Offset is Height * tan(|ALFA|). For example, Height 300 and ALFA -30 give 300 *
            // 0.577 ≈ 173.2.
            var xShape = Height * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0);
            var xTop = 0.0;
            // For a TopRight corner the offset moves from the bottom edge to the top edge. The
            // slanted edge then runs from (offset, top) to (0, bottom) instead of from (0, top) to
            // (offset, bottom).
            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
            {
                xTop = Height * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0);
                xShape = 0;
            }

            var frontWebRegion1 = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);

            // Each segment starts where the previous one ended, giving a closed loop: top edge,
            // slanted edge, bottom edge, then back up along x = 0. Whichever of xTop or xShape is
            // 0 leaves a zero-length edge.
            frontWebRegion1.DrawLine(0.0, Height / 2.0, xTop, Height / 2.0, 0, 0, 0, 0);
            frontWebRegion1.DrawLine(xTop, Height / 2.0, xShape, -Height / 2.0, 0, 0, 0, 0);
            frontWebRegion1.DrawLine(xShape, -Height / 2.0, 0.0, -Height / 2.0, 0, 0, 0, 0);
            frontWebRegion1.DrawLine(0.0, -Height / 2.0, 0.0, Height / 2.0, 0, 0, 0, 0);
            regions.Add(frontWebRegion1);

            // For L sections at a bottom corner the method returns after the web outline, so no
            // top flange region is added.
            if (macro.GetPart().GetProfile().Type == SectionType.L)
            {
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
                    return;
            }

            // The flange cut is one line across the full flange width at x = xTop. That is 0
            // unless the corner is TopRight.
            var topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, frontWebRegion1);
            topFlangeRegion.DrawLine(xTop, -TopFlangeWidth / 2.0, xTop, TopFlangeWidth / 2.0, 0, 0, 0, 0);

            regions.Add(topFlangeRegion);
        }
    }


    [MacroModeler(FenlavanName = "C2")]
    sealed class FenlavanC2 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // A mirror value of -1 swaps the endpoints, so the flange line runs in the opposite
            // direction for a TopRight corner.
            int mirror = 1;
            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
                mirror = -1;

            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
            // Unlike the other modelers, this one passes ALFA and C in the extra DrawLine
            // arguments instead of zeros. Both flanges get the same line.
            bottomFlange.DrawLine(0, -mirror * TopFlangeWidth / 2, 0, mirror * TopFlangeWidth / 2, ALFA, 0, C, 0);

            MacroRegion topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
            topFlange.DrawLine(0, -mirror * TopFlangeWidth / 2, 0, mirror * TopFlangeWidth / 2, ALFA, 0, C, 0);

            regions.Add(topFlange);
            regions.Add(bottomFlange);
        }
    }


    [MacroModeler(FenlavanName = "C3")]
    sealed class FenlavanC3 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // This offset is based on the flange width rather than on Height.
            double x1 = TopFlangeWidth * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0);
            int mirror = 1;

            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
                mirror = -1;

            // The region lies on the top flange plane and takes Height as its third argument.
            MacroRegion webRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, Height);

            // These lines form a triangle: a diagonal from (0, -m·W/2) to (x1, m·W/2), back along
            // that edge to x = 0, then across x = 0. With mirror -1 the triangle is reflected
            // about the centre line.
            webRegion.DrawLine(0, -mirror * TopFlangeWidth / 2, x1, mirror * TopFlangeWidth / 2, 0, 0, 0, 0);
            webRegion.DrawLine(x1, mirror * TopFlangeWidth / 2, 0, mirror * TopFlangeWidth / 2, 0, 0, 0, 0);
            webRegion.DrawLine(0, mirror * TopFlangeWidth / 2, 0, -mirror * TopFlangeWidth / 2, 0, 0, 0, 0);

            regions.Add(webRegion);
        }
    }


    [MacroModeler(FenlavanName = "C4")]
    sealed class FenlavanC4 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Here mirror starts at -1 and becomes 1 for TopRight. The web section below resets it
            // to 1 and flips it to -1, so the flange and web use opposite signs.
            int mirror = -1;

            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
                mirror = -1 * mirror;

            // xShape = TopFlangeWidth * tan(|BETA|). It is shared by the flange triangle and the
            // start of the web outline.
            double xShape = TopFlangeWidth * Math.Tan(Math.Abs(BETA) * Math.PI / 180.0);
            MacroRegion bottomFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
            bottomFlange.DrawLine(0, mirror * TopFlangeWidth / 2, xShape, -mirror * TopFlangeWidth / 2, 0, 0, 0, 0);
            bottomFlange.DrawLine(xShape, -mirror * TopFlangeWidth / 2, 0, -mirror * TopFlangeWidth / 2, 0, 0, 0, 0);
            bottomFlange.DrawLine(0, -mirror * TopFlangeWidth / 2, 0, mirror * TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(bottomFlange);

            mirror = 1;
            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
                mirror = -1 * mirror;

            // The web's slanted edge spans from xShape out to xShape + medZ. For example, width
            // 100 with BETA 45 and Height 200 with ALFA 45 give a span from x = 100 to x = 300.
            double medZ = Height * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0);
            // The web region takes the flange region as its third argument.
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.Default, bottomFlange);
            webRegion.DrawLine(0, mirror * Height / 2, xShape, mirror * Height / 2, 0, 0, 0, 0);
            webRegion.DrawLine(xShape, mirror * Height / 2, xShape + medZ, -mirror * Height / 2, 0, 0, 0, 0);
            webRegion.DrawLine(xShape + medZ, -mirror * Height / 2, 0, -mirror * Height / 2, 0, 0, 0, 0);
            webRegion.DrawLine(0, -mirror * Height / 2, 0, mirror * Height / 2, 0, 0, 0, 0);

            regions.Add(webRegion);
        }
    }


    [MacroModeler(FenlavanName = "C5")]
    sealed class FenlavanC5 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // medWidth falls back to A when ALFA is zero, otherwise it is C * tan(|ALFA|).
            // medHeight likewise uses B, or (Height - C) * tan(|BETA|). For example, C 50 with
            // ALFA 45 gives medWidth 50.
            double medWidth = A;
            if (Math.Abs(ALFA) > 0)
                medWidth = C * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0);
            double medHeight = B;
            if (Math.Abs(BETA) > 0)
                medHeight = (Height - C) * Math.Tan(Math.Abs(BETA) * Math.PI / 180.0);

            MacroRegion frontWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);

            // These form a five-edge loop: top edge out to medWidth, a diagonal back to x = 0 at C
            // below the top, a diagonal out to medHeight at the bottom, the bottom edge back, then
            // up along x = 0.
            frontWebRegion.DrawLine(0, Height / 2, medWidth, Height / 2, 0, 0, 0, 0);
            frontWebRegion.DrawLine(medWidth, Height / 2, 0, Height / 2 - C, 0, 0, 0, 0);
            frontWebRegion.DrawLine(0, Height / 2 - C, medHeight, -Height / 2, 0, 0, 0, 0);
            frontWebRegion.DrawLine(medHeight, -Height / 2, 0, -Height / 2, 0, 0, 0, 0);
            frontWebRegion.DrawLine(0, -Height / 2, 0, Height / 2, 0, 0, 0, 0);

            regions.Add(frontWebRegion);

            MacroRegion topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, frontWebRegion);
            // The flange line sits at x = medWidth, matching the end of the web's top edge.
            topFlangeRegion.DrawLine(medWidth, -TopFlangeWidth / 2, medWidth, TopFlangeWidth / 2, 0, 0, 0, 0);

            regions.Add(topFlangeRegion);
        }
    }


    [MacroModeler(FenlavanName = "C6")]
    sealed class FenlavanC6 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // The same offset is used for the triangles at both ends of the part.
            double xShape = Height * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0);

            MacroRegion frontWebRegion1 = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);
            frontWebRegion1.DrawLine(0, Height / 2, xShape, -Height / 2, 0, 0, 0, 0);
            frontWebRegion1.DrawLine(xShape, -Height / 2, 0, -Height / 2, 0, 0, 0, 0);
            frontWebRegion1.DrawLine(0, -Height / 2, 0, Height / 2, 0, 0, 0, 0);
            regions.Add(frontWebRegion1);

            MacroRegion topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, frontWebRegion1);
            topFlangeRegion.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(topFlangeRegion);

            // This is the far-end triangle at x = Length. It mirrors the first one, with its
            // slanted edge meeting the top at Length - xShape.
            MacroRegion frontWebRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);
            frontWebRegion2.DrawLine(Length, -Height / 2, Length - xShape, Height / 2, 0, 0, 0, 0);
            frontWebRegion2.DrawLine(Length - xShape, Height / 2, Length, Height / 2, 0, 0, 0, 0);
            frontWebRegion2.DrawLine(Length, Height / 2, Length, -Height / 2, 0, 0, 0, 0);
            regions.Add(frontWebRegion2);

            // As at the start, the flange line is placed where the slanted edge meets the top
            // edge.
            MacroRegion topFlangeRegion2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, frontWebRegion2);
            topFlangeRegion2.DrawLine(Length - xShape, -TopFlangeWidth / 2, Length - xShape, TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(topFlangeRegion2);

            // This region is a single open line from the first triangle's bottom corner (xShape)
            // to the second triangle's top corner (Length - xShape).
            MacroRegion frontWebRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);
            frontWebRegion3.DrawLine(xShape, -Height / 2, Length - xShape, Height / 2, 0, 0, 0, 0);
            regions.Add(frontWebRegion3);
        }
    }


    [MacroModeler(FenlavanName = "C7")]
    sealed class FenlavanC7 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // This is the only region here with a TopLeft origin. The triangle (0,0), (A,0),
            // (0,-C) is measured from that origin.
            MacroRegion frontWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            MacroRegion topFlangeRegion;

            frontWebRegion.DrawLine(0, 0, A, 0, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A, 0, 0, -C, 0, 0, 0, 0);
            frontWebRegion.DrawLine(0, -C, 0, 0, 0, 0, 0, 0);
            regions.Add(frontWebRegion);

            // This is the same L-section, bottom-corner early return as in C1, so only the web
            // triangle is added.
            if (macro.GetPart().GetProfile().Type == SectionType.L)
            {
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
                    return;
            }

            topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, frontWebRegion);
            // The flange line is placed at x = A, where the web triangle's top edge ends.
            topFlangeRegion.DrawLine(A, -TopFlangeWidth / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);

            regions.Add(topFlangeRegion);
        }
    }
}
