using ValvoNia.Cad.Cam3D;
 
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F02", MillName = "INTABI02", DDXName = "INTABI02")]
    sealed class G3F02:MacroManagerBase
    {

        /// <summary>
        /// Rotates a point counter-clockwise, for a positive angle in standard axes, about
        /// (centerPointX, centerPointY) by translating it to the origin, applying the 2×2 rotation
        /// matrix and translating it back.
        /// </summary>
        private Point2D RotatePoint(Point2D pointToRotate, double angleInRadians, double centerPointX, double centerPointY)
        {
            var cosTheta = Math.Cos(angleInRadians);
            var sinTheta = Math.Sin(angleInRadians);
            // Example: (1,0) turned by π/2 about (0,0) gives about (0,1); cos(π/2) is not exactly
            // zero in double, so X comes out as a tiny nonzero value.
            return new Point2D
            {
                X =
                    (cosTheta * (pointToRotate.X - centerPointX) -
                    sinTheta * (pointToRotate.Y - centerPointY) + centerPointX),
                Y =
                    (sinTheta * (pointToRotate.X - centerPointX) +
                    cosTheta * (pointToRotate.Y - centerPointY) + centerPointY)
            };
        }


        protected override void Draw2D()
        {
            Point2D pt1, pt2, pt3, pt4, pt5, pt6, pt7, pt8, pt9;


            // The profile type is read up to three times; anything other than I, M or U falls
            // through to the last branch.
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                var bottomFlange_Pos_1_Measured = new MacroRegion(PartPlane.TopFlange, OriginType.Default, BottomFlangeThickness + WebRadius);

                // Each corner of the C×D rectangle centred at (A,B) is replaced by two points set
                // R in from it along its two edges. Example: A = 50, B = 40, C = 20, D = 10 and R
                // = 2 give pt1 = (40,37) and pt9 = (42,35) at the bottom-left corner.
                pt1 = new Point2D(A - C / 2, B - D / 2 + R);
                pt2 = new Point2D(A + C / 2 - R, B - D / 2);
                pt3 = new Point2D(A + C / 2 - R, B + D / 2);
                pt4 = new Point2D(A + C / 2, B + D / 2 - R);
                pt5 = new Point2D(A + C / 2, B - D / 2 + R);
                pt6 = new Point2D(A - C / 2, B + D / 2 - R);
                pt8 = new Point2D(A - C / 2 + R, B + D / 2);
                pt9 = new Point2D(A - C / 2 + R, B - D / 2);
                // The angle is negated only for a top-left corner on the top-flange plane or a
                // bottom-left corner on the bottom-flange plane; otherwise ALFA is used as given.
                var newAlfa = ALFA;
                if (macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft && macro.Plane == PartPlane.TopFlange) newAlfa = -ALFA;
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft && macro.Plane == PartPlane.BottomFlange) newAlfa = -ALFA;
                // A zero angle skips rotation and leaves the points exactly as computed.
                if(newAlfa != 0)
                {
                    // ALFA is in degrees and is converted to radians for Math.Cos and Math.Sin;
                    // every point turns about the outline centre (A,B), so the shape keeps its
                    // size.
                    pt1 = RotatePoint(pt1, newAlfa*Math.PI/180.0, A, B);
                    pt2 = RotatePoint(pt2, newAlfa * Math.PI / 180.0, A, B);
                    pt3 = RotatePoint(pt3, newAlfa * Math.PI / 180.0, A, B);
                    pt4 = RotatePoint(pt4, newAlfa * Math.PI / 180.0, A, B);
                    pt5 = RotatePoint(pt5, newAlfa * Math.PI / 180.0, A, B);
                    pt6 = RotatePoint(pt6, newAlfa * Math.PI / 180.0, A, B);
                    pt9 = RotatePoint(pt9, newAlfa * Math.PI / 180.0, A, B);
                    pt8 = RotatePoint(pt8, newAlfa * Math.PI / 180.0, A, B);

                }
                // With R = 0 the two points at each corner coincide, so skipping the arcs still
                // leaves the four lines as a closed sharp-cornered rectangle.
                if (R != 0)
                {
                    // The path goes bottom-left arc, bottom edge, bottom-right arc, right edge,
                    // top-right arc, top edge, top-left arc and left edge, and each piece starts
                    // where the previous one ended.
                    bottomFlange_Pos_1_Measured.DrawArc(pt1, pt9,R);
                   
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt9, pt2);


                if (R != 0)
                {
                    bottomFlange_Pos_1_Measured.DrawArc(pt2, pt5, R);
                   
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt5,pt4);


                if (R != 0)
                {
                    bottomFlange_Pos_1_Measured.DrawArc(pt4, pt3, R);
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt3, pt8);



                if (R != 0)
                {
                    bottomFlange_Pos_1_Measured.DrawArc(pt8, pt6, R);
                   
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt6, pt1);



                regions.Add(bottomFlange_Pos_1_Measured);

            }
            else if (macro.Part.GetProfile().Type == SectionType.M || macro.Part.GetProfile().Type == SectionType.U)
            {
                // The centre moves to y = TopFlangeWidth − B to match the bottom-left origin; for
                // example, TopFlangeWidth = 200 and B = 40 put it at y = 160.
                var bottomFlange_Pos_1_Measured = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                pt1 = new Point2D(A - C / 2, TopFlangeWidth - B - D / 2 + R);
                pt2 = new Point2D(A + C / 2 - R, TopFlangeWidth - B - D / 2);
                pt3 = new Point2D(A + C / 2 - R, TopFlangeWidth - B + D / 2);
                pt4 = new Point2D(A + C / 2, TopFlangeWidth - B + D / 2 - R);
                pt5 = new Point2D(A + C / 2, TopFlangeWidth - B - D / 2 + R);
                pt6 = new Point2D(A - C / 2, TopFlangeWidth - B + D / 2 - R);
                pt8 = new Point2D(A - C / 2 + R, TopFlangeWidth - B + D / 2);
                pt9 = new Point2D(A - C / 2 + R, TopFlangeWidth - B - D / 2);
                var newAlfa = ALFA;
                if (macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft && macro.Plane == PartPlane.TopFlange) newAlfa = -ALFA;
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft && macro.Plane == PartPlane.BottomFlange) newAlfa = -ALFA;
                if (newAlfa != 0)
                {
                    // Rotation is about the shifted centre (A, TopFlangeWidth − B), not (A, B).
                    pt1 = RotatePoint(pt1, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt2 = RotatePoint(pt2, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt3 = RotatePoint(pt3, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt4 = RotatePoint(pt4, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt5 = RotatePoint(pt5, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt6 = RotatePoint(pt6, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt9 = RotatePoint(pt9, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt8 = RotatePoint(pt8, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);

                }
                if (R != 0)
                {
                    bottomFlange_Pos_1_Measured.DrawArc(pt8, pt6, R);
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt8, pt3);


                if (R != 0)
                {
                    bottomFlange_Pos_1_Measured.DrawArc(pt4, pt3, R);
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt4, pt5);


                if (R != 0)
                {
                    bottomFlange_Pos_1_Measured.DrawArc(pt2, pt5, R);
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt2, pt9);



                if (R != 0)
                {
                    bottomFlange_Pos_1_Measured.DrawArc(pt1, pt9, R);
                }

                bottomFlange_Pos_1_Measured.DrawLine(pt1, pt6);



                regions.Add(bottomFlange_Pos_1_Measured);
            }
            else
            {
                // Here the points are labelled by side, pt1–pt4 on the left and pt5–pt8 on the
                // right, so the corner pairings differ from the other branches.
                var bottomFlange_Neg_1_Measured = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                pt1 = new Point2D(A - C / 2, TopFlangeWidth - B - D / 2 + R);
                pt2 = new Point2D(A - C / 2 + R, TopFlangeWidth - B - D / 2);
                pt3 = new Point2D(A - C / 2 + R, TopFlangeWidth - B + D / 2);
                pt4 = new Point2D(A - C / 2, TopFlangeWidth - B + D / 2 - R);
                pt5 = new Point2D(A + C / 2, TopFlangeWidth - B + D / 2 - R);
                pt6 = new Point2D(A + C / 2, TopFlangeWidth - B - D / 2 + R);
                pt7 = new Point2D(A + C / 2 - R, TopFlangeWidth - B + D / 2);
                pt8 = new Point2D(A + C / 2 - R, TopFlangeWidth - B - D / 2);

                // For these types the angle is always negated, with no corner or plane check.
                var newAlfa = -ALFA;
                if (newAlfa != 0)
                {
                    pt1 = RotatePoint(pt1, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt2 = RotatePoint(pt2, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt3 = RotatePoint(pt3, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt4 = RotatePoint(pt4, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt5 = RotatePoint(pt5, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt6 = RotatePoint(pt6, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt7 = RotatePoint(pt7, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);
                    pt8 = RotatePoint(pt8, newAlfa * Math.PI / 180.0, A, TopFlangeWidth - B);

                }
                if (R != 0)
                {
                    // The arcs are top-left (pt3, pt4), top-right (pt5, pt7), bottom-right (pt8,
                    // pt6) and bottom-left (pt1, pt2), joined by the top, right, bottom and left
                    // edges.
                    bottomFlange_Neg_1_Measured.DrawArc(pt3, pt4, R);
                }

                bottomFlange_Neg_1_Measured.DrawLine(pt3, pt7);


                if (R != 0)
                {
                    bottomFlange_Neg_1_Measured.DrawArc(pt5, pt7, R);
                }

                bottomFlange_Neg_1_Measured.DrawLine(pt5, pt6);


                if (R != 0)
                {
                    bottomFlange_Neg_1_Measured.DrawArc(pt8, pt6, R);
                }

                bottomFlange_Neg_1_Measured.DrawLine(pt8, pt2);



                if (R != 0)
                {
                    bottomFlange_Neg_1_Measured.DrawArc(pt1, pt2, R);
                }

                bottomFlange_Neg_1_Measured.DrawLine(pt1, pt4);



                regions.Add(bottomFlange_Neg_1_Measured);
            }



            
        }
    }

}
