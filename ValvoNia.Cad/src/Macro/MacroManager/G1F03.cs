/*
 * Draws 2D outline geometry in Draw2D, choosing a shape by the profile's section type: I, L, M, U
 * or RO. Each branch creates its MacroRegion objects and draws a closed set of lines into them.
 * Where R is nonzero it rounds corners with arcs. It then appends the regions to the inherited
 * regions list. The checks are independent if statements, so a profile type outside these five
 * adds no regions.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F03", DDXName = "ESTI08")]
    internal sealed class G1F03 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                // The outline is symmetric about y = 0 from −B/2 to B/2, with both corners at x =
                // A rounded by R: for A 60, B 100 and R 10 the points are (0,−50), (50,−50),
                // (60,−40), (60,40), (50,50) and (0,50).
                MacroRegion mf = new MacroRegion(PartPlane.BottomFlange, Cad.Cam3D.OriginType.Default, Height);

                Point2D p1 = new Point2D(0, -B / 2);
                Point2D p2 = new Point2D(A - R, -B / 2);
                Point2D p3 = new Point2D(A, -B / 2 + R);
                Point2D p4 = new Point2D(A, B / 2 - R);
                Point2D p5 = new Point2D(A - R, B / 2);
                Point2D p6 = new Point2D(0, B / 2);

                mf.DrawLine(p1, p2);
                // With R zero, p2 and p3 both fall on (A, −B/2), and a line between them is drawn
                // instead of an arc; the second corner behaves the same.
                if (R != 0)
                    mf.DrawArc(p2, p3, R);
                else
                    mf.DrawLine(p2, p3);
                mf.DrawLine(p3, p4);
                if (R != 0)
                    mf.DrawArc(p4, p5, R);
                else
                    mf.DrawLine(p4, p5);
                mf.DrawLine(p5, p6);
                mf.DrawLine(p6, p1);

                regions.Add(mf);

            }
            if (macro.Part.GetProfile().Type == SectionType.L)
            {
                #region Moi

                // An A by B rectangle on the top flange from the origin, with only the corner at
                // (A, B) rounded by R.
                MacroRegion mR = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                mR.DrawLine(new Point2D(0, B), new Point2D(A - R, B));
                if (R != 0)
                    mR.DrawArc(new Point2D(A - R, B), new Point2D(A, B - R), R);
                else
                    mR.DrawLine(new Point2D(A - R, B), new Point2D(A, B - R));
                mR.DrawLine(new Point2D(A, B - R), new Point2D(A, 0));
                mR.DrawLine(new Point2D(A, 0), new Point2D(0, 0));
                mR.DrawLine(new Point2D(0, 0), new Point2D(0, B));
                // line

                MacroRegion line = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);

                line.DrawLine(new Point2D(0, 0), new Point2D(A + C, 0));
                line.DrawLine(new Point2D(A + C, 0), new Point2D(A, D));
                line.DrawLine(new Point2D(A, D), new Point2D(A, Height - BottomFlangeThickness));
                line.DrawLine(new Point2D(A, Height - BottomFlangeThickness), new Point2D(0, Height - BottomFlangeThickness));
                line.DrawLine(new Point2D(0, Height - BottomFlangeThickness), new Point2D(0, 0));
                #endregion

                regions.Add(mR);
                regions.Add(line);

            }
            #region Moi
            if (macro.Part.GetProfile().Type == SectionType.M)
            {

                // top is an A by B rectangle centred on y = C. The four flange lines follow its
                // lower and upper edges on the bottom flange, and the same offsets with C negated
                // on the top flange.
                MacroRegion top = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, Height);

                MacroRegion lowerBottom = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
                MacroRegion upperBottom = new MacroRegion(PartPlane.BottomFlange, OriginType.Default);
                MacroRegion upperTop = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                MacroRegion lowerTop = new MacroRegion(PartPlane.TopFlange, OriginType.Default);

                // Every flange line gets ALFA as a fifth argument. The lower lines run from x 0 to
                // A and the upper ones from A back to 0.
                lowerBottom.DrawLine(0, C - B / 2, A, C - B / 2, ALFA);

                upperBottom.DrawLine(A, C + B / 2, 0, C + B / 2, ALFA);

                upperTop.DrawLine(A, -C + B / 2, 0, -C + B / 2, ALFA);

                lowerTop.DrawLine(0, -C - B / 2, A, -C - B / 2, ALFA);

                // With C 40 and B 20, this rectangle spans y 30 to 50, and the top-flange lines
                // sit at y −50 and −30.
                var pt1 = new Point2D(0, C - B / 2);
                var pt2 = new Point2D(A, C - B / 2);
                var pt3 = new Point2D(A, C + B / 2);
                var pt4 = new Point2D(0, C + B / 2);

                top.DrawLine(pt1, pt2);
                top.DrawLine(pt2, pt3);
                top.DrawLine(pt3, pt4);
                top.DrawLine(pt4, pt1);

                regions.Add(top);
                regions.Add(lowerBottom);
                regions.Add(upperBottom);
                regions.Add(upperTop);
                regions.Add(lowerTop);
            }
            #endregion

            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                // The outline runs along the far edge of the bottom flange, spanning y from
                // BottomFlangeWidth − B to BottomFlangeWidth. For BottomFlangeWidth 80, B 30, R 5
                // and A 50 the points are (0,50), (45,50), (50,55), (50,80) and (0,80).
                MacroRegion bottomFormerU = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

                var p70 = new Point2D(0, BottomFlangeWidth - B);
                var p80 = new Point2D(A - R, BottomFlangeWidth - B);
                var p81 = new Point2D(A, BottomFlangeWidth - B + R);
                var p82 = new Point2D(A, BottomFlangeWidth);
                var p83 = new Point2D(0, BottomFlangeWidth);

                bottomFormerU.DrawLine(p70, p80);
                // With R zero, p80 and p81 both fall on (A, BottomFlangeWidth − B), and a line
                // replaces the arc.
                if (R != 0)
                {
                    bottomFormerU.DrawArc(p80, p81, R);
                }
                else
                {
                    bottomFormerU.DrawLine(p80, p81);
                }
                bottomFormerU.DrawLine(p81, p82);
                bottomFormerU.DrawLine(p82, p83);
                bottomFormerU.DrawLine(p83, p70); 
                
                regions.Add(bottomFormerU);
            }

            if (macro.Part.GetProfile().Type == SectionType.RO)
            {
                // An A by B rectangle on the front web centred on y = 0, given twice WebThickness
                // as the region's third argument.
                MacroRegion rectangleProfile = new MacroRegion(PartPlane.FrontWeb, OriginType.Default, WebThickness * 2);

                var p71 = new Point2D(0, -B / 2);
                var p81 = new Point2D(A, -B / 2);
                var p82 = new Point2D(A, B / 2);
                var p83 = new Point2D(0, B / 2);

                rectangleProfile.DrawLine(p71, p81);
                rectangleProfile.DrawLine(p81, p82);
                rectangleProfile.DrawLine(p82, p83);
                rectangleProfile.DrawLine(p83, p71);

                regions.Add(rectangleProfile);
            }
        }
    }
}
