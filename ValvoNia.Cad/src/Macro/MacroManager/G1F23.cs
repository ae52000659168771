/*
 * Draws the macro outline according to the profile's section type. A B section gets one line up
 * the front web's left edge. An M section gets two corner triangles in the BottomFlange plane: one
 * at the bottom sized by B and BETA, one at the top sized by A and ALFA. Any other section type
 * adds no region.
 */
using System;
using ValvoNia.Cad.Cam3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F23")]
    internal sealed class G1F23 : MacroManagerBase
    {
        protected override void Draw2D()
        {           
            if (macro.Part.GetProfile().Type == SectionType.B)
            {
                MacroRegion mBody = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Height);
                // A positive ALFA goes into the fifth argument and a negative one into the sixth,
                // with zero in the other: ALFA 15 gives (15, 0), ALFA -10 gives (0, -10), ALFA 0
                // gives (0, 0).
                mBody.DrawLine(0, 0, 0, Height, (this.ALFA > 0)? this.ALFA : 0, (this.ALFA < 0) ? this.ALFA : 0, 0, 0);

                this.regions.Add(mBody);
            }
            else if (macro.Part.GetProfile().Type == SectionType.M)
            {
                MacroRegion mTopFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
                // A1 sits TopFlangeThickness - A below the corner A3, and O sits that depth times
                // tan(ALFA) in along the top edge; thickness 10, A 4 and ALFA 45 make both offsets
                // 6.
                Geometry2D.Point2D A3 = new Point2D(0, BottomFlangeWidth);
                Geometry2D.Point2D A1 = new Point2D(0, BottomFlangeWidth - TopFlangeThickness + A);
                Geometry2D.Point2D O = new Geometry2D.Point2D((TopFlangeThickness - A) * Math.Tan((ALFA) * Math.PI / 180), BottomFlangeWidth);
                // The bottom triangle uses BottomFlangeThickness - B up the left edge and that
                // depth times tan(BETA) along the bottom edge.
                Geometry2D.Point2D B1 = new Geometry2D.Point2D(0, BottomFlangeThickness - B);
                Geometry2D.Point2D B3 = new Geometry2D.Point2D(((BottomFlangeThickness - B) * Math.Tan((BETA) * Math.PI / 180)), 0);
                Geometry2D.Point2D B2 = new Geometry2D.Point2D(0, 0);
                MacroRegion mFront = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
                mTopFlange.DrawLine(B2, B3, 0, 0, 0, 0);
                mTopFlange.DrawLine(B3, B1, 0, 0, 0, 0);
                mTopFlange.DrawLine(B1, B2, 0, 0, 0, 0);
                mFront.DrawLine(A3, A1, 0, 0, 0, 0);
                mFront.DrawLine(A1, O, 0, 0, 0, 0);
                mFront.DrawLine(O, A3, 0, 0, 0, 0);
                this.regions.Add(mTopFlange);
                this.regions.Add(mFront);
            }
        }
    }
}
