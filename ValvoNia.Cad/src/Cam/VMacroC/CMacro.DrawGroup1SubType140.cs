/*
 * Two drawing methods of CMacro turn the numeric fields of this.macro and the values of Cam.Shape
 * into ordered sequences of un_point calls, one call per vertex, so the order of the calls is the
 * order of the points. Both read the shared fields edge, niv, y and sgn. Each vertical offset is
 * scaled by sgn and added to y. Where the outline continues on the opposite edge, the calls pass 3
 * - edge, which maps 0 to 3 and 1 to 2. DrawGroup1SubType140 also emits the points for
 * Niveau.AILE_SUP and Niveau.AILE_INF, and it sets the bInteraction flags before emitting any
 * point.
 */
using devDept.Geometry;
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
	{
        /// <summary>
        /// Emits three point runs in a fixed order: the niv profile, the AILE_SUP run on edge, then
        /// the AILE_INF run on 3 - edge. Each fillet or rounded end is given as a single point that
        /// carries a radius and a pair of angles, not as a list of sampled points.
        /// </summary>
        internal void DrawGroup1SubType140(CCam Cam)
        {
            // A null Cam skips the whole body, so no flags are set and no points are emitted.
            if ((Cam != null ? true : false))
            {
                // The four flags are set to true here, and only in this method.
                // DrawGroup1SubType141 leaves them as they are.
                this.bInteraction0 = true;
                this.bInteraction1 = true;
                this.bInteraction2 = true;
                this.bInteraction3 = true;
                double startAngle = 0.0;
                double endAngle = 0.0;
                double startAngle2 = 0.0;
                double endAngle2 = 0.0;
                // Edges 0 and 3 share one angle set, and edges 1 and 2 share the other. Any other
                // edge value keeps all four angles at 0.0. The first pair goes with the corner
                // near E and the second pair with the corner near H - E.
                switch (this.edge)
                {
                    case 0:
                    case 3:
                        startAngle = 270.0;
                        endAngle = 0.0;
                        startAngle2 = 0.0;
                        endAngle2 = 90.0;
                        break;
                    case 1:
                    case 2:
                        startAngle = 180.0;
                        endAngle = 270.0;
                        startAngle2 = 90.0;
                        endAngle2 = 180.0;
                        break;
                }
                // Converts the magnitudes of q and o from degrees to radians, so only their size
                // affects the tangent offsets below. For example, q = 45 gives π/4 and a tangent
                // of 1.
                double value = Math.Abs(this.macro.q) / 180.0 * 3.1415926535897931;
                double value2 = Math.Abs(this.macro.o) / 180.0 * 3.1415926535897931;
                // The first point is shifted in x by tan(|q|)·(E - p). With q = 45, E = 10 and p =
                // 2, x = c + 8. With q = 0 it sits at c.
                this.un_point((Niveau)this.niv, this.edge, this.macro.c + Math.Tan(value) * (Cam.Shape.E - this.macro.p), this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // When p is 0, this point would coincide with the next one at y + sgn·E, so it is
                // emitted only for a nonzero p to avoid a duplicate vertex.
                if (this.macro.p != 0.0)
                {
                    this.un_point((Niveau)this.niv, this.edge, this.macro.c, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point((Niveau)this.niv, this.edge, this.macro.c, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.r, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // This corner point at x = a carries radius r and the first angle pair. It is
                // flanked by the point at a + r on the same level and the point at E + r on the
                // same x, which are the ends of that radius.
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.E, this.macro.r, startAngle, endAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.E + this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The chamfer type is derived from beta, alpha, m, n and Cam.Shape.A. It is
                // attached only to the next point, which is the start of the second corner,
                // together with the four chamfer values.
                ContourChamfer contourChamfer = (ContourChamfer)this.GetStandardChamferUsiFromValue(this.macro.beta, this.macro.alpha, this.macro.m, this.macro.n, Cam.Shape.A);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E - this.macro.r), 0.0, 0.0, 0.0, contourChamfer, this.macro.beta, this.macro.alpha, this.macro.n, this.macro.m);
                // This is the mirror of the corner above, at H - E, using the second angle pair.
                // It is followed by the point at a + r, which closes that radius.
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), this.macro.r, startAngle2, endAngle2, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.r, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.b, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // This mirrors the guard above. With p equal to 0, the point at H - E + p would
                // repeat the point at H - E that was just emitted.
                if (this.macro.p != 0.0)
                {
                    this.un_point((Niveau)this.niv, this.edge, this.macro.b, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.p), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The last niv point is passed on 3 - edge and offset by tan(|o|)·(E - p) from b.
                // This is the counterpart of the q offset on the first point.
                this.un_point((Niveau)this.niv, 3 - this.edge, this.macro.b + Math.Tan(value2) * (Cam.Shape.E - this.macro.p), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                ContourChamfer spType = ContourChamfer.None;
                // Picks the end treatment for the AILE_SUP run. A nonzero q with a nonzero p gives
                // SmoothedDrillPoint, a nonzero q alone gives AngleEndMills, and otherwise the
                // result is None.
                if (this.macro.q != 0.0 && this.macro.p != 0.0)
                {
                    spType = ContourChamfer.SmoothedDrillPoint;
                }
                else if (this.macro.q != 0.0)
                {
                    spType = ContourChamfer.AngleEndMills;
                }
                // The AILE_SUP run starts at -B/2 with x shifted by i. It carries spType with q
                // and p. The next point steps to y = -B/2 + j at x = c.
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c + this.macro.i, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, spType, this.macro.q, 0.0, this.macro.p, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c, -Cam.Shape.B / 2.0 + this.macro.j, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                            // Chooses between one rounded end and two separate corners. With h =
                            // 20, s = 10 gives 20 >= 20 and the rounded end. With s = 6, the
                            // condition is 12 < 20, so the method takes the two-corner branch.
                            if (2.0 * this.macro.s >= this.macro.h)
                            {
                                // For a rounded end, the angle pair spans half a turn: 270 to 90
                                // for edges 0 and 3, and 90 to 270 for edges 1 and 2.
                                switch (this.edge)
                                {
                                    case 0:
                                    case 3:
                                        startAngle = 270.0;
                                        endAngle = 90.0;
                                        break;
                                    case 1:
                                    case 2:
                                        startAngle = 90.0;
                                        endAngle = 270.0;
                                        break;
                                }
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c, -this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.s, -this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                // The single arc point is at (a - s, 0) with radius s. It is
                                // bracketed by the points at y = -s and y = s, so the rounded end
                                // spans 2s in y, not h.
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.s, 0.0, this.macro.s, startAngle, endAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.s, this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c, this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                            }
                            else
                            {
                                // Two quarter-turn pairs are used, one for each corner. The first
                                // pair goes with the corner at -h/2 + s and the second with the
                                // corner at h/2 - s.
                                switch (this.edge)
                                {
                                    case 0:
                                    case 3:
                                        startAngle = 0.0;
                                        endAngle = 90.0;
                                        startAngle2 = 270.0;
                                        endAngle2 = 0.0;
                                        break;
                                    case 1:
                                    case 2:
                                        startAngle = 90.0;
                                        endAngle = 180.0;
                                        startAngle2 = 180.0;
                                        endAngle2 = 270.0;
                                        break;
                                }
                                // The run goes from c at -h/2 to the corner at a - s, then along x
                                // = a, then back to c at h/2. With h = 20 and s = 6, the straight
                                // part lies between y = -4 and y = 4.
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c, -this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.s, -this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.s, -this.macro.h / 2.0 + this.macro.s, this.macro.s, startAngle, endAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, -this.macro.h / 2.0 + this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, this.macro.h / 2.0 - this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.s, this.macro.h / 2.0 - this.macro.s, this.macro.s, startAngle2, endAngle2, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.s, this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c, this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                            }
                            // The run closes near B/2 - l, again with spType, q and p. The final
                            // point switches to 3 - edge at x = c + k on B/2.
                            this.un_point(Niveau.AILE_SUP, this.edge, this.macro.c, Cam.Shape.B / 2.0 - this.macro.l, 0.0, 0.0, 0.0, spType, this.macro.q, 0.0, this.macro.p, 0.0);
                            this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.c + this.macro.k, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                            // This reset is required. Without it, a chamfer type chosen from q
                            // would carry over to the AILE_INF run when o is 0.
                            spType = ContourChamfer.None;
                            if (this.macro.o != 0.0 && this.macro.p != 0.0)
                            {
                                spType = ContourChamfer.SmoothedDrillPoint;
                            }
                            else if (this.macro.o != 0.0)
                            {
                                spType = ContourChamfer.AngleEndMills;
                            }
                            // The AILE_INF run mirrors the AILE_SUP one on 3 - edge, using b with
                            // d, e, g and f in place of c with i, j, l and k, and o in place of q.
                            // Its angle pairs are still selected from this.edge.
                            this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.b + this.macro.d, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, spType, this.macro.o, 0.0, this.macro.p, 0.0);
                            this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.b, -Cam.Shape.B / 2.0 + this.macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                            // This is the same test as in the AILE_SUP run, so both runs use the
                            // same end form for the same s and h.
                            if (2.0 * this.macro.s >= this.macro.h)
                            {
                                switch (this.edge)
                                {
                                    case 0:
                                    case 3:
                                        startAngle = 270.0;
                                        endAngle = 90.0;
                                        break;
                                    case 1:
                                    case 2:
                                        startAngle = 90.0;
                                        endAngle = 270.0;
                                        break;
                                }
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.b, -this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.s, -this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.s, 0.0, this.macro.s, startAngle, endAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.s, this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.b, this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                            }
                            else
                            {
                                // The angle values match the AILE_SUP two-corner branch, but the
                                // calls below use them in the opposite order. The second pair goes
                                // with the corner at -h/2 + s, and the first pair with the corner
                                // at h/2 - s.
                                switch (this.edge)
                                {
                                    case 0:
                                    case 3:
                                        startAngle = 0.0;
                                        endAngle = 90.0;
                                        startAngle2 = 270.0;
                                        endAngle2 = 0.0;
                                        break;
                                    case 1:
                                    case 2:
                                        startAngle = 90.0;
                                        endAngle = 180.0;
                                        startAngle2 = 180.0;
                                        endAngle2 = 270.0;
                                        break;
                                }
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.b, -this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.s, -this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.s, -this.macro.h / 2.0 + this.macro.s, this.macro.s, startAngle2, endAngle2, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a, -this.macro.h / 2.0 + this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a, this.macro.h / 2.0 - this.macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.s, this.macro.h / 2.0 - this.macro.s, this.macro.s, startAngle, endAngle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.s, this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.b, this.macro.h / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                            }
                            // The closing point near B/2 - g carries the o-based spType and p. The
                            // final point returns to edge at b + f on B/2.
                            this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.b, Cam.Shape.B / 2.0 - this.macro.g, 0.0, 0.0, 0.0, spType, this.macro.o, 0.0, this.macro.p, 0.0);
                            this.un_point(Niveau.AILE_INF, this.edge, this.macro.b + this.macro.f, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }

        /// <summary>
        /// Emits a single niv outline with no null check on Cam and no AILE runs. The outline is
        /// symmetric: the points below E are mirrored by points above H - E, with offsets a, b and
        /// c stacked outward from each.
        /// </summary>
        internal void DrawGroup1SubType141(CCam Cam)
        {
            double angle = 0.0;
            double angle2 = 0.0;
            // The first angle pair is stored in the fields ad and aa, not in locals. Because there
            // is no default case, an edge outside 0 to 3 leaves those fields as they were, while
            // angle and angle2 stay at 0.0.
            switch (this.edge)
            {
                case 0:
                case 3:
                    this.ad = 270.0;
                    this.aa = 0.0;
                    angle = 0.0;
                    angle2 = 90.0;
                    break;
                case 1:
                case 2:
                    this.ad = 180.0;
                    this.aa = 270.0;
                    angle = 90.0;
                    angle2 = 180.0;
                    break;
            }
            this.un_point((Niveau)this.niv, this.edge, this.macro.d, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The x value is c·tan(|beta|), with beta converted from degrees. For example, beta =
            // 45 and c = 3 give x = 3 at y offset E - a - b - c.
            this.un_point((Niveau)this.niv, this.edge, this.macro.c * Math.Tan(Math.Abs(this.macro.beta) / 180.0 * 3.1415926535897931), this.y + (double)this.sgn * (Cam.Shape.E - this.macro.a - this.macro.b - this.macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // These two points at x = 0 mark the steps at E - a - b and E - a. They lie between
            // the beta-angled point and the alpha-angled point.
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.a - this.macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.a), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The x value is a·tan(|alpha|) at level E. With alpha = 0, the point lies on x = 0.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a * Math.Tan(Math.Abs(this.macro.alpha) / 180.0 * 3.1415926535897931), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.e + this.macro.r, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This corner at x = e carries radius r and the angle pair held in ad and aa. It is
            // framed by the point at e + r on E and the point at E + r on the same x.
            this.un_point((Niveau)this.niv, this.edge, this.macro.e, this.y + (double)this.sgn * Cam.Shape.E, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.e, this.y + (double)this.sgn * (Cam.Shape.E + this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The outline runs along x = 0 from E + r to H - E - r, then returns to e before the
            // second corner.
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.E + this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.e, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This mirrored corner at H - E uses the local angle pair. It is followed by e + r,
            // which closes the radius.
            this.un_point((Niveau)this.niv, this.edge, this.macro.e, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), this.macro.r, angle, angle2, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.e + this.macro.r, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // These calls retrace the lower sequence in reverse, offset upward from H - E by a,
            // then a + b, then a + b + c, with the same tangent-based x values.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a * Math.Tan(Math.Abs(this.macro.alpha) / 180.0 * 3.1415926535897931), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.a), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.a + this.macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.c * Math.Tan(Math.Abs(this.macro.beta) / 180.0 * 3.1415926535897931), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.a + this.macro.b + this.macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The outline ends on 3 - edge at x = d on the full H offset. This matches the first
            // point at x = d on y.
            this.un_point((Niveau)this.niv, 3 - this.edge, this.macro.d, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
    }
}
