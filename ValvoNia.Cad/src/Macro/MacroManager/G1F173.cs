/*
 * Builds the flat outlines of four faces, each in its own MacroRegion with a bottom-left origin: a
 * front web profile, a back web profile and two quadrilaterals on flange planes. All points are
 * fixed first from the part dimensions, both optional arcs are computed next, and each region is
 * then drawn as a closed chain of segments ending at its starting point. When R is zero both web
 * corners stay sharp; otherwise each one becomes a line, an arc and a line. The four regions are
 * added to regions in a fixed order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.MacroManager;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F173")]
    internal sealed class G1F173 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion front = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion bottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion back = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            MacroRegion frbo = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D ptFRBOA = new Point2D(0, 0);
            Point2D ptFRBOB = new Point2D(C, 0);
            Point2D ptFRBOC = new Point2D(D, Height - B);

            Point2D ptNewBack = new Point2D(A, Height);
            Point2D ptBack2 = new Point2D(0, Height);

            Point2D ptBackO = new Point2D(0, 0);
            Point2D ptBackA = new Point2D(E, 0);
            Point2D ptBackB = new Point2D(H, F);
            Point2D ptBackC = new Point2D(G, Height);

            Point2D point1 = new Point2D(0, Height);
            Point2D point2 = new Point2D(0, BottomFlangeWidth - WebThickness);

            Point2D ptBACK2 = new Point2D(C, BottomFlangeWidth - WebThickness);
            Point2D ptBACK = new Point2D(G, WebThickness);

            Point2D ptFRONTOG = new Point2D(0, WebThickness);
            Point2D ptFRONTIG = new Point2D(0, WebThickness);
            Point2D ptBOTTOMOG = new Point2D(A, WebThickness);
            Point2D ptBOTTOMIG = new Point2D(E, BottomFlangeWidth - WebThickness);

            Point2D ptNewOG = new Point2D(0, BottomFlangeWidth - WebThickness);

            // Both arcs come from the two edges meeting at each web corner and R, and they are
            // computed before R is tested, but they are only used when R is nonzero.
            Arc2D arc = MacroRegion.GetArcFromLines(ptFRBOB, ptFRBOC, ptNewBack, R);
            Arc2D arc2 = MacroRegion.GetArcFromLines(ptBackA, ptBackB, ptBackC, R);

            frbo.DrawLine(ptFRBOA, ptFRBOB);

            // With a nonzero R the corner at (D, Height - B) is replaced by a line to the arc
            // start, the arc, and a line from the arc end to (A, Height), so ptFRBOC itself is
            // never drawn on this path.
            if (R != 0)
            {
                frbo.DrawLine(ptFRBOB, arc.StartPoint);
                frbo.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                frbo.DrawLine(arc.EndPoint, ptNewBack);
            }
            else
            {
                frbo.DrawLine(ptFRBOB, ptFRBOC);
                frbo.DrawLine(ptFRBOC, ptNewBack);
            }

            frbo.DrawLine(ptNewBack, ptBack2);
            frbo.DrawLine(ptBack2, ptFRBOA);

            back.DrawLine(ptBackO, ptBackA);

            // The back web follows the same pattern, with the corner at (H, F) between the bottom
            // edge ending at (E, 0) and the top at (G, Height).
            if (R != 0)
            {
                back.DrawLine(ptBackA, arc2.StartPoint);
                back.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                back.DrawLine(arc2.EndPoint, ptBackC);
            }
            else
            {
                back.DrawLine(ptBackA, ptBackB);
                back.DrawLine(ptBackB, ptBackC);
            }

            back.DrawLine(ptBackC, point1);
            back.DrawLine(point1, ptBackO);


            // The bottom quadrilateral spans y from WebThickness to BottomFlangeWidth -
            // WebThickness; e.g. width 100 and thickness 8 give edges at y = 8 and y = 92, the
            // upper one ending at x = C and the lower at x = G.
            bottom.DrawLine(point2, ptBACK2);
            bottom.DrawLine(ptBACK2, ptBACK);
            bottom.DrawLine(ptBACK, ptFRONTOG);
            bottom.DrawLine(ptFRONTOG, point2);

            front.DrawLine(ptFRONTIG, ptBOTTOMOG);
            front.DrawLine(ptBOTTOMOG, ptBOTTOMIG);
            front.DrawLine(ptBOTTOMIG, ptNewOG);
            front.DrawLine(ptNewOG, ptFRONTIG);


            regions.Add(front);
            regions.Add(bottom);
            regions.Add(back);
            regions.Add(frbo);


        }
    }
}
