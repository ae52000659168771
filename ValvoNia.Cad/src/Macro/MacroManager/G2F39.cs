/*
 * Builds the closed outline of one region on the top-flange plane from seven corner points derived
 * from the macro parameters, with two corners that can be rounded. The points are computed first,
 * then both arcs are computed from neighbouring points. The drawing step walks the points in
 * order. It uses arc1's end points in place of P3 when S is nonzero and arc2's end points in place
 * of P5 when R is nonzero. The finished region is appended to the inherited regions list.
 */
using System;

using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The macro is compatible with the G2F39 function of the G2F files.
    /// </summary>
    [MacroModeler(RobotName = "G2F39")]
    internal sealed class G2F39 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion R_topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
            Point2D P1 = null, P2 = null, P3 = null, P4 = null, P5 = null, P6 = null, P7 = null;
            Arc2D arc1 = null, arc2 = null;

            #region Auxiliary calculations

            P1 = new Point2D(0d, G - H);
            P2 = new Point2D(I, (F - G) * I / E + G);
            P3 = new Point2D(E, F);
            // BETA is in degrees and converted to radians; P4 sits right of P3 by the rise D - F
            // times tan(BETA), so E = 20, F = 30, D = 40 and BETA = 45 put it at (30, 40); P6 is
            // built the same way from P5 and ALFA.
            P4 = new Point2D(E + (D - F) * Math.Tan(BETA * Math.PI / 180d), D);
            P5 = new Point2D(A, B);
            P6 = new Point2D(A + (TopFlangeWidth / 2d - B) * Math.Tan(ALFA * Math.PI / 180d), TopFlangeWidth / 2d);
            P7 = new Point2D(0d, TopFlangeWidth / 2d);

            // Both arcs are computed even when their radius is zero, but each is read only inside
            // its matching nonzero branch below.
            arc1 = MacroRegion.GetArcFromLines(P2, P3, P4, S);
            arc2 = MacroRegion.GetArcFromLines(P4, P5, P6, R);

            #endregion

            #region Draw lines and arc

            // Every segment starts where the previous one ended, so the outline runs from P1
            // through P7 and closes back at P1; added segments must keep that chain unbroken.
            R_topFlange.DrawLine(P1, P2);

            if (S != 0)
            {
                R_topFlange.DrawLine(P2, arc1.StartPoint);
                R_topFlange.DrawArc(arc1.StartPoint, arc1.EndPoint, arc1.Radius, false);
                R_topFlange.DrawLine(arc1.EndPoint, P4);
            }
            else
            {
                R_topFlange.DrawLine(P2, P3);
                R_topFlange.DrawLine(P3, P4);
            }

            if (R != 0)
            {
                R_topFlange.DrawLine(P4, arc2.StartPoint);
                R_topFlange.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                R_topFlange.DrawLine(arc2.EndPoint, P6);
            }
            else
            {
                R_topFlange.DrawLine(P4, P5);
                R_topFlange.DrawLine(P5, P6);
            }

            R_topFlange.DrawLine(P6, P7);
            R_topFlange.DrawLine(P7, P1);

            #endregion

            regions.Add(R_topFlange);
        }
    }
}
