/*
 * Draws macro G1F83B as a closed front-web outline, traced from P1 round to P1, plus one line on
 * the bottom flange. Points are first solved in a frame whose Y runs down from Height. They are
 * then flipped as Height - Y and shifted right by Height·tan(ALFA), so the profile leans with ALFA
 * degrees. Corners P3, P4 and P9 are filleted when G or S is nonzero, and P5 and P8 carry arcs of
 * radius R.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F83B")]
    internal sealed class G1F83B : MacroManagerBase
    {
        /// <summary>
        /// Implementacion del dibujado 2D de la macro.
        /// A - AnchoAla, B - Alto, C - ExcentriridadX, D - ExcentricidadY, E - EspesorAla, F - EspesorSolrozo, G - RadioAlaAla, H - RadioAlaSolrozo, I - AnchoAlaInf, J - EspesorAlaInf, K - AltoRigidizador, L - AnchoRigidizador, M - RadioSoldaduraAlaInf.
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion Region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion RegionAux = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Region1);

            // This shift is added to every point except P1 and P11. For example, Height 100 with
            // ALFA 45 gives 100, so the top edge runs from x 0 to 100 + A.
            double tan = Height * Math.Tan(ALFA * Math.PI / 180);

            double angle = ALFA * Math.PI / 180;
            // P3 and P9 both lie on the line that falls from height E at x = tan to height F at x
            // = tan + C. C must be nonzero for this slope to be finite.
            double beta = Math.Atan((E - F) / C);
            // P8 is the base point of P9 moved H along the normal (-sin angle, cos angle).
            double X1 = D - H * Math.Sin(angle);
            double Y1 = Height - E + D * Math.Tan(beta) + H * Math.Cos(angle);
            // P7 is P8 moved R along the normal and R along (cos angle, sin angle), which is a
            // quarter turn about the point R along that direction from P8. P6 then continues L
            // further along the same direction.
            double X2 = X1 + R * Math.Cos(angle) - R * Math.Sin(angle);
            double Y2 = Y1 + R * Math.Cos(angle) + R * Math.Sin(angle);
            double X3 = X2 + L * Math.Cos(angle);
            double Y3 = Y2 + L * Math.Sin(angle);
            // P5 and P4 are P8 and P9 each moved 2R + L along the direction.
            double X4 = X1 + (2 * R + L) * Math.Cos(angle);
            double Y4 = Y1 + (2 * R + L) * Math.Sin(angle);
            double X5 = D + (2 * R + L) * Math.Cos(angle);
            double Y5 = Height - E + D * Math.Tan(beta) + (2 * R + L) * Math.Sin(angle);
            // After the shift, P10.x equals E·tan(ALFA); for example, E 10 and ALFA 45 give x 10.
            double X6 = -(Height - E) * Math.Tan(ALFA * Math.PI / 180);

            Point2D P1 = new Point2D(0, Height);
            Point2D P2 = new Point2D(tan + A, Height);
            Point2D P3 = new Point2D(tan + C, F);
            Point2D P4 = new Point2D(tan + X5, Height - Y5);
            Point2D P5 = new Point2D(tan + X4, Height - Y4);
            Point2D P6 = new Point2D(tan + X3, Height - Y3);
            Point2D P7 = new Point2D(tan + X2, Height - Y2);
            Point2D P8 = new Point2D(tan + X1, Height - Y1);
            Point2D P9 = new Point2D(tan + D, E - D * Math.Tan(beta));
            Point2D P10 = new Point2D(tan + X6, E);
            Point2D P11 = new Point2D(0, 0);

            // The middle argument is the corner being rounded. StartPoint lies toward the first
            // point and EndPoint toward the third, which is how the lines below join them.
            Arc2D Arc1 = MacroRegion.GetArcFromLines(P4, P3, P2, G);
            Arc2D Arc2 = MacroRegion.GetArcFromLines(P3, P4, P5, S);
            Arc2D Arc3 = MacroRegion.GetArcFromLines(P8, P9, P10, S);

            Region1.DrawLine(P1, P2, 0, 0, 0, 0);

            if (G == 0)
            {
                Region1.DrawLine(P2, P3, 0, 0, 0, 0);

                if (S != 0)
                {
                    Region1.DrawLine(P3, Arc2.StartPoint, 0, 0, 0, 0);
                    Region1.DrawArc(Arc2.StartPoint, Arc2.EndPoint, Arc2.Radius, false, 0, 0, 0, 0);
                    Region1.DrawLine(Arc2.EndPoint, P5, 0, 0, 0, 0);
                }
                else
                {
                    Region1.DrawLine(P3, P4, 0, 0, 0, 0);
                    Region1.DrawLine(P4, P5, 0, 0, 0, 0);
                }
            }
            else
            {
                Region1.DrawLine(P2, Arc1.EndPoint, 0, 0, 0, 0);
                Region1.DrawArc(Arc1.StartPoint, Arc1.EndPoint, Arc1.Radius, false, 0, 0, 0, 0);

                if (S != 0)
                {
                    Region1.DrawLine(Arc1.StartPoint, Arc2.StartPoint, 0, 0, 0, 0);
                    Region1.DrawArc(Arc2.StartPoint, Arc2.EndPoint, Arc2.Radius, false, 0, 0, 0, 0);
                    Region1.DrawLine(Arc2.EndPoint, P5, 0, 0, 0, 0);
                }
                else
                {
                    Region1.DrawLine(Arc1.StartPoint, P4, 0, 0, 0, 0);
                    Region1.DrawLine(P4, P5, 0, 0, 0, 0);
                }
            }

            // With R zero, P6 coincides with P5 and P7 with P8, so these segments have zero
            // length.
            if (R != 0)
                Region1.DrawArc(P6, P5, R, false, 0, 0, 0, 0);
            else
                Region1.DrawLine(P5, P6, 0, 0, 0, 0);

            Region1.DrawLine(P6, P7, 0, 0, 0, 0);

            if (R != 0)
                Region1.DrawArc(P8, P7, R, false, 0, 0, 0, 0);
            else
                Region1.DrawLine(P7, P8, 0, 0, 0, 0);

            if (S != 0)
            {
                Region1.DrawLine(P8, Arc3.StartPoint, 0, 0, 0, 0);
                Region1.DrawArc(Arc3.StartPoint, Arc3.EndPoint, Arc3.Radius, false, 0, 0, 0, 0);
                Region1.DrawLine(Arc3.EndPoint, P10, 0, 0, 0, 0);
            }
            else
            {
                Region1.DrawLine(P8, P9, 0, 0, 0, 0);
                Region1.DrawLine(P9, P10, 0, 0, 0, 0);
            }

            Region1.DrawLine(P10, P11, 0, 0, 0, 0);
            Region1.DrawLine(P11, P1, 0, 0, 0, 0);

            // A single line along x = 0 spans the full BottomFlangeWidth.
            RegionAux.DrawLine(0, 0, 0, BottomFlangeWidth, 0, 0, 0, 0);
            regions.Add(Region1);
            regions.Add(RegionAux);
        }
    }
}
