/*
 * Adds the outline points and face settings for one macro variant of a profile cut. Both branches,
 * chosen by type, add one web point and, when categ equals the value looked up through jm.fwd, six
 * flange points split between the upper and lower flange levels. The branches differ in the sign
 * of macro.b on the middle flange points, the marker value they set and which face[0] angle fields
 * they fill.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        private void DrawGroup1SubType8(CCam Cam, int type)
        {
            if (type == 0)
            {
                if (categ == jm.fwd(88409))
                {
                    // The first two upper-flange points use the mirrored edge 3 - edge and the
                    // lower-flange ones use edge itself. With edge 0, for example, they go to
                    // edges 3 and 0, and the third point of each flange swaps back.
                    this.un_point(Niveau.AILE_SUP, 3 - this.edge, macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.c, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, macro.a, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, 0, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.c, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                // The web offset is H times the tangent of |alpha| in degrees, e.g. H = 200 and
                // alpha = 45 give 200. It goes to the mirrored edge at height H when alpha's sign
                // matches the edge test, otherwise to edge at height 0.
                if ((macro.alpha > 0.0 && edge == 0) || (macro.alpha < 0.0 && edge != 0))
                    this.un_point(Niveau.AME, 3 - this.edge, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.H, 0.0, 0.0, 0.0
                        , ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                else
                    un_point(Niveau.AME, edge, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Edges 0 and 3 write the start fields and any other edge writes the end fields.
                // This branch sets 2 when macro.c is positive, else 0.
                if (edge == 0 || edge == 3)
                    this.face[0].usiDeb = ((macro.c > 0.0) ? 2 : 0);
                else
                    this.face[0].usiFin = ((macro.c > 0.0) ? 2 : 0);
                // The angle is atan(c / (B/2 + b)) in degrees, e.g. c = 50, B = 200, b = 0 give
                // about 26.57.
                if (edge == 0 || edge == 3)
                    this.face[0].v1Deb = Math.Atan(macro.c / (Cam.Shape.B / 2 + macro.b)) * 180 / Math.PI;
                else
                    this.face[0].v1Fin = Math.Atan(macro.c / (Cam.Shape.B / 2 + macro.b)) * 180 / Math.PI;
                return;
            }
            // For any non-zero type the layout is the same, but the middle point of each flange
            // uses -macro.b.
            if (categ == jm.fwd(88409))
            {
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, -macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, macro.c, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, -macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, 3 - this.edge, macro.c, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if ((macro.alpha > 0.0 && edge == 0) || (macro.alpha < 0.0 && edge != 0))
                this.un_point(Niveau.AME, 3 - this.edge, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.H, 0.0, 0.0, 0.0
                    , ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            else
                un_point(Niveau.AME, edge, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // This branch sets 1 instead of 2 and stores the angle in the v0 fields.
            if (edge == 0 || edge == 3)
                this.face[0].usiDeb = ((macro.c > 0.0) ? 1 : 0);
            else
                this.face[0].usiFin = ((macro.c > 0.0) ? 1 : 0);
            if (edge == 0 || edge == 3)
                this.face[0].v0Deb = Math.Atan(macro.c / (Cam.Shape.B / 2 + macro.b)) * 180 / Math.PI;
            else
                this.face[0].v0Fin = Math.Atan(macro.c / (Cam.Shape.B / 2 + macro.b)) * 180 / Math.PI;
        }
    }
}
