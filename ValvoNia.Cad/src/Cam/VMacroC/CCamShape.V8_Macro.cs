/*
 * Builds cut contours for several web macro subtypes by emitting points in order through un_point,
 * un_entraxe or un_insert. The points come from the macro's dimension fields and the cam shape's
 * E, H, A and Length. Each method reads shared instance state (edge, y, sgn, niv, macro) and
 * writes some of it back: arc angles ad and aa, num_entr, niv and the face end data. Each one
 * returns without drawing when the cam is null. Points go out in the order of the contour, so
 * reordering any call changes the traced outline.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup2WebSubType72(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The first point sits on the base line y. Its x is shifted by the sloped depth E - g
            // - j times tan(h degrees); for example h = 45, E = 10, g = 2, j = 3 gives a + c + 5.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.c + ((Cam.Shape.E - this.macro.g) - this.macro.j) * Math.Tan((this.macro.h / 180d) * Math.PI), this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The points for g and j are added only when those values are nonzero, so a zero value
            // collapses that step into the neighbouring point instead of adding a duplicate
            // vertex.
            if (this.macro.g != 0d)
            {
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.c, this.y + this.sgn * ((Cam.Shape.E - this.macro.g) - this.macro.j), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            if (this.macro.j != 0d)
            {
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.c, this.y + this.sgn * (Cam.Shape.E - this.macro.j), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            // This second slope uses angle i over depth j and ends on the full-thickness line y +
            // sgn * E.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.c + this.macro.j * Math.Tan((this.macro.i / 180d) * Math.PI), this.y + this.sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + this.sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // A nonzero r rounds both far corners with arcs of radius r; r = 0 takes the else
            // branch, which draws plain square corners at E + d.
            if (this.macro.r != 0d)
            {
                // Start and end arc angles depend on which edge is drawn, so the arc turns the
                // right way on each side. An edge outside 0 to 3 keeps whatever ad and aa held
                // before.
                switch (this.edge)
                {
                    case 0:
                        this.ad = 270d;
                        this.aa = 0;
                        break;
                    case 1:
                        this.ad = 180;
                        this.aa = 270d;
                        break;
                    case 2:
                        this.ad = 90;
                        this.aa = 180;
                        break;
                    case 3:
                        this.ad = 0;
                        this.aa = 90;
                        break;
                }
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + this.sgn * ((Cam.Shape.E + this.macro.d) - this.macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // This point carries radius r with angles ad and aa, so it is the arc centre,
                // inset by r from both the a + b line and the E + d line.
                this.un_point((Niveau)this.niv, this.edge, (this.macro.a + this.macro.b) - this.macro.r, this.y + this.sgn * ((Cam.Shape.E + this.macro.d) - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, (this.macro.a + this.macro.b) - this.macro.r, this.y + this.sgn * (Cam.Shape.E + this.macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The second corner faces the other way along the edge, so each edge gets a
                // different angle pair than the first corner had.
                switch (this.edge)
                {
                    case 0:
                        this.ad = 180;
                        this.aa = 270d;
                        break;
                    case 1:
                        this.ad = 270d;
                        this.aa = 0;
                        break;
                    case 2:
                        this.ad = 0;
                        this.aa = 90;
                        break;
                    case 3:
                        this.ad = 90;
                        this.aa = 180;
                        break;
                }
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.r, this.y + this.sgn * (Cam.Shape.E + this.macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.r, this.y + this.sgn * ((Cam.Shape.E + this.macro.d) - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
                // The corner chamfer code is built from alpha, beta, l, k and the shape's A. The
                // un_point call below passes k before l, and both orders are kept as written.
                int cornerChamfer = GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.l, this.macro.k, Cam.Shape.A);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + this.sgn * ((Cam.Shape.E + this.macro.d) - this.macro.r), 0, 0, 0, (ContourChamfer)cornerChamfer, this.macro.alpha, this.macro.beta, this.macro.k, this.macro.l);
            }
            else
            {
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + this.sgn * (Cam.Shape.E + this.macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + this.sgn * (Cam.Shape.E + this.macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            // After the corner the contour steps back to depth e at x = a, then returns to x = 0
            // at e + f, which closes the profile against the edge.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + this.sgn * this.macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, 0, this.y + this.sgn * (this.macro.e + this.macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            double v0 = this.macro.h;
            double v1 = this.macro.i;
            double v2 = this.macro.g;
            double v3 = this.macro.j;
            // The end-chamfer code is computed from the same h, i, g and j that shaped the slopes
            // above, but checked against the thickness E. Note that v3 (j) is passed before v2
            // (g).
            int usi = GetStandardChamferUsiFromValue(v0, v1, v3, v2, Cam.Shape.E);
            // Edges 0 and 1 store their end data on face 1, and edges 2 and 3 on face 2. Edges 0
            // and 3 write the start (Deb) fields, and edges 1 and 2 write the end (Fin) fields.
            // Any other edge stores nothing.
            switch (this.edge)
            {
                case 0:
                    this.face[1].usiDeb = usi;
                    this.face[1].v0Deb = v0;
                    this.face[1].v1Deb = v1;
                    this.face[1].v2Deb = v2;
                    this.face[1].v3Deb = v3;
                    break;
                case 1:
                    this.face[1].usiFin = usi;
                    this.face[1].v0Fin = v0;
                    this.face[1].v1Fin = v1;
                    this.face[1].v2Fin = v2;
                    this.face[1].v3Fin = v3;
                    break;
                case 2:
                    this.face[2].usiFin = usi;
                    this.face[2].v0Fin = v0;
                    this.face[2].v1Fin = v1;
                    this.face[2].v2Fin = v2;
                    this.face[2].v3Fin = v3;
                    break;
                case 3:
                    this.face[2].usiDeb = usi;
                    this.face[2].v0Deb = v0;
                    this.face[2].v1Deb = v1;
                    this.face[2].v2Deb = v2;
                    this.face[2].v3Deb = v3;
                    break;
            }
        }

        internal void DrawGroup2WebSubType73(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // alpha is converted to radians twice: once directly and once as its complement, 90 -
            // alpha. For alpha = 30 the complement is 60 degrees, so the later rise uses tan(60) ≈
            // 1.732 per unit of c.
            double angle = this.macro.alpha * Math.PI / 180d;
            double complement = (90d - this.macro.alpha) * Math.PI / 180d;
            // The starting x leans out by the depth E - f times tan(alpha), so the first edge of
            // the contour is a slope from the base line up to x = a.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a + (Cam.Shape.E - this.macro.f) * Math.Tan(angle), this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + this.sgn * (Cam.Shape.E - this.macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + this.sgn * (Cam.Shape.E + this.macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.b, this.y + this.sgn * (Cam.Shape.E + this.macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Over horizontal run c the contour rises by c * tan(90 - alpha), so this segment
            // keeps the complementary slope before the vertical step to E + e + d.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.b - this.macro.c, this.y + this.sgn * (Cam.Shape.E + this.macro.e + this.macro.c * Math.Tan(complement)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.b - this.macro.c, this.y + this.sgn * (Cam.Shape.E + this.macro.e + this.macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The last point returns to x = 0 at the top level, ending the profile at the edge
            // origin.
            this.un_point((Niveau)this.niv, this.edge, 0, this.y + this.sgn * (Cam.Shape.E + this.macro.e + this.macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }

        internal void DrawGroup2WebSubType74(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The profile starts at the edge origin on y and goes straight up to thickness E
            // before moving out to x = a.
            this.un_point((Niveau)this.niv, this.edge, 0, this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, 0, this.y + this.sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + this.sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.d, this.y + this.sgn * (Cam.Shape.E + this.macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // This last point is given edge 3 - edge, which maps 0 to 3 and 1 to 2, and lies at
            // height H rather than E.
            this.un_point((Niveau)this.niv, 3 - this.edge, this.macro.c, this.y + this.sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }

        internal void DrawGroup2WebSubType75(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The chord is half the width of the arc at height f above g, from r² = offset² +
            // chord². With r = 5 and f = 2, offset is 3 and chord is 4, so the arc ends at x = a -
            // 4, y = g + 2. If f - r is larger than r in magnitude, the square root gets a
            // negative argument and chord is NaN.
            double offset = Math.Abs(this.macro.f - this.macro.r);
            double chord = Math.Sqrt(Math.Pow(this.macro.r, 2d) - Math.Pow(offset, 2d));
            double startX = this.macro.a;
            double startY = this.macro.g;
            double centerX = this.macro.a;
            // The arc centre sits directly above the start point, at distance r, so the arc leaves
            // the start point tangent to the horizontal.
            double centerY = this.macro.g + this.macro.r;
            double endX = this.macro.a - chord;
            double endY = this.macro.g + this.macro.f;
            // Edges 0 and 2 negate the Y values before taking the angles, and edges 1 and 3 swap
            // the argument order. Together these give each edge's arc its own start and end
            // angles. Any other edge leaves the previous ad and aa in place.
            switch (this.edge)
            {
                case 0:
                    this.ad = Angle_2_Points(endX, -endY, centerX, -centerY);
                    this.aa = Angle_2_Points(centerX, centerY, startX, startY);
                    break;
                case 1:
                    this.aa = Angle_2_Points(centerX, centerY, endX, endY);
                    this.ad = Angle_2_Points(centerX, centerY, startX, startY);
                    break;
                case 2:
                    this.ad = Angle_2_Points(centerX, -centerY, endX, -endY);
                    this.aa = Angle_2_Points(startX, startY, centerX, centerY);
                    break;
                case 3:
                    this.aa = Angle_2_Points(endX, endY, centerX, centerY);
                    this.ad = Angle_2_Points(startX, startY, centerX, centerY);
                    break;
            }
            // A b of zero or less draws the notch as part of the edge contour through un_point,
            // starting at the origin. A positive b draws it as a separate closed path through
            // un_entraxe and skips the edge points.
            if (this.macro.b <= 0d)
            {
                this.un_point((Niveau)this.niv, this.edge, 0, this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, 0, this.y + this.sgn * (Cam.Shape.E + this.macro.g), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, startX, this.y + this.sgn * (Cam.Shape.E + startY), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, centerX, this.y + this.sgn * (Cam.Shape.E + centerY), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, endX, this.y + this.sgn * (Cam.Shape.E + endY), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.c, this.y + this.sgn * (Cam.Shape.E + this.macro.g + this.macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.c - this.macro.d, this.y + this.sgn * (Cam.Shape.E + this.macro.g + this.macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)this.niv, this.edge, 0, this.y + this.sgn * (Cam.Shape.E + this.macro.g + this.macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                return;
            }
            int direction = 1;
            double origin = 0d;
            // On edges 1 and 2 x is measured back from the shape's Length. For example, Length =
            // 1000 and b = 50 gives x = 950 for the first point.
            if (this.edge == 1 || this.edge == 2)
            {
                direction = -1;
                origin = Cam.Shape.Length;
            }
            // The path starts and ends at x offset b, at levels g and g + e. It uses num_entr as
            // its index.
            this.un_entraxe((Niveau)this.niv, this.num_entr, origin + direction * this.macro.b, this.y + this.sgn * (Cam.Shape.E + this.macro.g), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe((Niveau)this.niv, this.num_entr, origin + direction * startX, this.y + this.sgn * (Cam.Shape.E + startY), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe((Niveau)this.niv, this.num_entr, origin + direction * centerX, this.y + this.sgn * (Cam.Shape.E + centerY), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe((Niveau)this.niv, this.num_entr, origin + direction * endX, this.y + this.sgn * (Cam.Shape.E + endY), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe((Niveau)this.niv, this.num_entr, origin + direction * (this.macro.a - this.macro.c), this.y + this.sgn * (Cam.Shape.E + this.macro.g + this.macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe((Niveau)this.niv, this.num_entr, origin + direction * (this.macro.a - this.macro.c - this.macro.d), this.y + this.sgn * (Cam.Shape.E + this.macro.g + this.macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe((Niveau)this.niv, this.num_entr, origin + direction * this.macro.b, this.y + this.sgn * (Cam.Shape.E + this.macro.g + this.macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // num_entr is advanced after the path, so the next positive-b call starts a new path
            // rather than adding to this one.
            this.num_entr++;
        }

        internal void DrawGroup2WebSubType76(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // Edges 0 and 3 draw with mirror set and a positive x direction. Every other edge uses
            // direction -1 without mirroring.
            bool mirror = false;
            int direction = -1;
            if (this.edge == 0 || this.edge == 3)
            {
                direction = 1;
                mirror = true;
            }
            // niv is set from the macro name: it becomes 2 if the name equals either of two values
            // from jm.fwd, otherwise 1. The new value stays in the shared field after this call,
            // so later drawing calls also use it.
            if (this.macro.nom == jm.fwd(88275) || this.macro.nom == jm.fwd(88298))
            {
                this.niv = 2;
            }
            else
            {
                this.niv = 1;
            }
            // Three insert points go downward in y from -b to -b - c - d. Only the middle one is
            // moved sideways, by a in the chosen direction.
            this.un_insert((Niveau)this.niv, mirror, 0, -this.macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_insert((Niveau)this.niv, mirror, direction * this.macro.a, -this.macro.b - this.macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_insert((Niveau)this.niv, mirror, 0, -this.macro.b - this.macro.c - this.macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }
    }
}
