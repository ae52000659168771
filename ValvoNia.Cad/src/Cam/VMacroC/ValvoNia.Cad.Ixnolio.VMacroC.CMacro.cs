/*
 * Builds the outline of two end-cut macro subtypes for a bar by passing points and arcs, in order,
 * to un_point, and for one category also two spacing points to un_entraxe. Both methods read
 * lengths and angles from the macro record and from Cam.Shape. The edge field picks where the data
 * goes: edges 0 and 3 fill the Deb fields of face, other edges fill the Fin fields. The expression
 * 3 - edge names the paired edge, mapping 0 to 3 and 1 to 2. The fields a1, a2, b1, b2, b3, a3, ad
 * and aa are scratch values that are overwritten from one step to the next, so each must be set
 * before the un_point call that reads it.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Single;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws subtype 60. A null Cam draws nothing. When alpha is nonzero it first adds a skewed
        /// cut on both flange levels. Otherwise it only stores the flange chamfer values on face[1]
        /// and face[2]. In both cases it then traces the web outline, which has two arcs of radius
        /// r centred on x = m. The value sgn sets the direction in which every web y offset is
        /// measured from y.
        /// </summary>
        internal void DrawGroup1SubType60(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // A nonzero alpha means a slanted cut across the flanges, so both ends of each flange
            // need their own point, and the interaction flags of the matching edge pair are
            // raised.
            if (Math.Abs(this.macro.alpha) > 0.0)
            {
                if (this.edge == 0)
                {
                    this.bInteraction0 = (this.bInteraction3 = true);
                }
                else
                {
                    this.bInteraction1 = (this.bInteraction2 = true);
                }
                // The sign of alpha picks which flange side leads. The offsets are (B/2 +
                // A/2)·tan|alpha| and (B/2 − A/2)·tan|alpha|, with alpha in degrees. Example: B =
                // 100, A = 10 and alpha = −45 give x = m − 55 at y = −50 and x = m + 45 at y =
                // +50. A positive alpha swaps the signs.
                if (this.macro.alpha < 0.0)
                {
                    // The chamfer code comes from e, f, h and g, with h given before g. The four
                    // values are then handed to un_point in the order e, f, g, h.
                    int chamfer = this.GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.m - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, this.macro.e, this.macro.f, this.macro.g, this.macro.h);
                    // The far point sits on the paired edge with no chamfer. Only the first point
                    // of each flange carries chamfer data.
                    this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.m + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    chamfer = this.GetStandardChamferUsiFromValue(this.macro.a, this.macro.b, this.macro.d, this.macro.c, Cam.Shape.E);
                    // The lower flange uses a, b, c and d for its chamfer and mirrors the upper
                    // flange: its chamfered point is at +B/2 instead of −B/2.
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.m + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, this.macro.a, this.macro.b, this.macro.c, this.macro.d);
                    this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.m - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    int chamfer = this.GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.m + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, this.macro.e, this.macro.f, this.macro.g, this.macro.h);
                    this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.m - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.m - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, this.macro.a, this.macro.b, this.macro.c, this.macro.d);
                    this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.m + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
            }
            else
            {
                this.GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                // With no skew, no flange points are added. The chamfer is only recorded on
                // face[1] (upper values e to h) and face[2] (lower values a to d), in the Deb
                // slots for edges 0 and 3 and in the Fin slots otherwise.
                if (this.edge == 0 || this.edge == 3)
                {
                    this.face[1].usiDeb = this.GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                    this.face[1].v0Deb = this.macro.e;
                    this.face[1].v1Deb = this.macro.f;
                    this.face[1].v2Deb = this.macro.g;
                    this.face[1].v3Deb = this.macro.h;
                    this.face[2].usiDeb = this.GetStandardChamferUsiFromValue(this.macro.a, this.macro.b, this.macro.d, this.macro.c, Cam.Shape.E);
                    this.face[2].v0Deb = this.macro.a;
                    this.face[2].v1Deb = this.macro.b;
                    this.face[2].v2Deb = this.macro.c;
                    this.face[2].v3Deb = this.macro.d;
                }
                else
                {
                    this.face[1].usiFin = this.GetStandardChamferUsiFromValue(this.macro.e, this.macro.f, this.macro.h, this.macro.g, Cam.Shape.E);
                    this.face[1].v0Fin = this.macro.e;
                    this.face[1].v1Fin = this.macro.f;
                    this.face[1].v2Fin = this.macro.g;
                    this.face[1].v3Fin = this.macro.h;
                    this.face[2].usiFin = this.GetStandardChamferUsiFromValue(this.macro.a, this.macro.b, this.macro.d, this.macro.c, Cam.Shape.E);
                    this.face[2].v0Fin = this.macro.a;
                    this.face[2].v1Fin = this.macro.b;
                    this.face[2].v2Fin = this.macro.c;
                    this.face[2].v3Fin = this.macro.d;
                }
            }
            // The web outline starts on the outer line y, offset in x by (E − g − h)·tan|e|. It
            // then steps inward in depth to E − g − h and E − h, so the upper chamfer bands come
            // first.
            this.un_point(Niveau.AME, this.edge, this.macro.m + (Cam.Shape.E - this.macro.g - this.macro.h) * Math.Tan(Math.Abs(this.macro.e) * 3.141592653589793 / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m, this.y + this.sgn * (Cam.Shape.E - this.macro.g - this.macro.h), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m, this.y + this.sgn * (Cam.Shape.E - this.macro.h), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m + this.macro.h * Math.Tan(Math.Abs(this.macro.f) * 3.141592653589793 / 180.0), this.y + this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This point (m + r, y + sgn·E) is where the first arc starts. The arc centre is (m, y
            // + sgn·E).
            this.un_point(Niveau.AME, this.edge, this.macro.m + this.macro.r, this.y + this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            Point2D arcEnd = new Point2D(this.macro.m + this.macro.r, this.y + this.sgn * Cam.Shape.E);
            // arcStart is where the circle of radius r meets the line at depth l. Example: r = 20
            // and l − E = 12 give sqrt(400 − 144) = 16, so arcStart = (m − 16, y + 12·sgn relative
            // to the centre). If |l − sgn·E| > r, the square root is NaN.
            Point2D arcStart = new Point2D(this.macro.m - Math.Sqrt(this.macro.r * this.macro.r - (this.macro.l - this.sgn * Cam.Shape.E) * (this.macro.l - this.sgn * Cam.Shape.E)), this.y + this.sgn * this.macro.l);
            Point2D center = new Point2D(this.macro.m, this.y + this.sgn * Cam.Shape.E);
            Segment2D endSegment = new Segment2D(center, arcEnd);
            Segment2D startSegment = new Segment2D(center, arcStart);
            Vector2D endVector = new Vector2D(endSegment);
            Vector2D startVector = new Vector2D(startSegment);
            // This is the angle between the vectors from the centre to arcEnd and to arcStart,
            // converted from radians to degrees. For the example above the vectors are (20, 0) and
            // (−16, 12), which gives about 143.13.
            double angle = Vector2D.AngleBetween(endVector, startVector) * 180.0 / 3.141592653589793;
            // An arc point passes the radius and two angles in degrees. This first arc runs from 0
            // to −angle, and the matching arc below runs from 0 to +angle, so the two are mirror
            // images about the middle of the web.
            this.un_point(Niveau.AME, this.edge, this.macro.m, this.y + this.sgn * Cam.Shape.E, this.macro.r, -angle, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m - Math.Sqrt(this.macro.r * this.macro.r - (this.macro.l - this.sgn * Cam.Shape.E) * (this.macro.l - this.sgn * Cam.Shape.E)), this.y + this.sgn * this.macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The outline reaches x = 0 at depth l, runs along x = 0 to depth H − l, and then goes
            // back out through the second arc.
            this.un_point(Niveau.AME, this.edge, 0.0, this.y + this.sgn * this.macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, 0.0, this.y + this.sgn * (Cam.Shape.H - this.macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m - Math.Sqrt(this.macro.r * this.macro.r - (this.macro.l - this.sgn * Cam.Shape.E) * (this.macro.l - this.sgn * Cam.Shape.E)), this.y + this.sgn * (Cam.Shape.H - this.macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The second arc is centred at depth H − E, mirroring the first arc's centre at depth
            // E.
            this.un_point(Niveau.AME, this.edge, this.macro.m, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E), this.macro.r, 0.0, angle, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m + this.macro.r, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The lower chamfer bands mirror the upper ones: offset d·tan|b|, then depths H − E +
            // d and H − E + d + c.
            this.un_point(Niveau.AME, this.edge, this.macro.m + this.macro.d * Math.Tan(Math.Abs(this.macro.b) * 3.141592653589793 / 180.0), this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, this.macro.m, this.y + this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.d + this.macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The last point is on the paired edge at the full height H, offset by (E − c −
            // d)·tan|a|, and closes the web outline.
            this.un_point(Niveau.AME, 3 - this.edge, this.macro.m + (Cam.Shape.E - this.macro.c - this.macro.d) * Math.Tan(Math.Abs(this.macro.a) * 3.141592653589793 / 180.0), this.y + this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Draws subtype 61 for two category values that categ can hold. A null Cam or any other
        /// category draws nothing. The first category draws, on level niv, a notch with optional
        /// fillets of radius s and r, then records the face angles. The second category draws a
        /// similar outline on the web level with a chamfer point and two spacing points.
        /// </summary>
        internal void DrawGroup1SubType61(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            if (this.categ == jm.fwd(88333))
            {
                double angle;
                // The slope angle is atan(g/h) only when both are positive; otherwise the side is
                // treated as square and the angle is 0.
                if (this.macro.g > 0.0 && this.macro.h > 0.0)
                {
                    angle = Math.Atan(this.macro.g / this.macro.h);
                }
                else
                {
                    angle = 0.0;
                }
                // This sets up a fillet of radius s. b3 comes to s·(1 − sin angle). Example: s =
                // 10, g = h = 50 (45°) give a1 = b1 ≈ 7.07, b2 = 40, a3 ≈ 47.07 and b3 ≈ 2.93.
                // With angle 0, a1 = s, b1 = 0, a3 = 0 and b3 = s.
                this.a1 = this.macro.s * Math.Cos(angle);
                this.b1 = this.macro.s * Math.Sin(angle);
                this.b2 = this.macro.h - this.macro.s;
                this.a3 = (this.b1 + this.b2) * Math.Tan(angle);
                this.b3 = this.macro.h - this.b1 - this.b2;
                this.un_point((Niveau)this.niv, this.edge, this.macro.e + this.macro.f + this.macro.g, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // cos(angle) is positive here, so a1 is zero only when s is zero. In that case the
                // else branch draws a sharp corner at (e + f, h) with no arc.
                if (this.a1 != 0.0)
                {
                    int currentEdge = this.edge;
                    // Edge 0 gives an arc from 270 to 360 − slope, and edge 1 gives one from 180 +
                    // slope to 270. For edges 2 and 3 neither assignment runs, and ad and aa keep
                    // their previous values.
                    if (currentEdge != 0)
                    {
                        if (currentEdge == 1)
                        {
                            this.ad = Math.Atan(this.b1 / this.a1) * 180.0 / 3.141592653589793 + 180.0;
                            this.aa = 270.0;
                        }
                    }
                    else
                    {
                        this.ad = 270.0;
                        this.aa = 360.0 - Math.Atan(this.b1 / this.a1) * 180.0 / 3.141592653589793;
                    }
                    this.un_point((Niveau)this.niv, this.edge, this.macro.e + this.macro.f + this.macro.g - this.a3, this.macro.h - this.b3, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // This arc point is the fillet centre, a1 and b1 away from the tangent point
                    // before it, and carries radius s.
                    this.un_point((Niveau)this.niv, this.edge, this.macro.e + this.macro.f + this.macro.g - this.a3 - this.a1, this.macro.h - this.b1 - this.b3, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.e + this.macro.f + this.macro.g - this.a3 - this.a1, this.macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    this.un_point((Niveau)this.niv, this.edge, this.macro.e + this.macro.f, this.macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point((Niveau)this.niv, this.edge, this.macro.e, this.macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The upper notch repeats the fillet setup with c, d and radius r, measured from
                // depth H − d.
                if (this.macro.c > 0.0 && this.macro.d > 0.0)
                {
                    angle = Math.Atan(this.macro.c / this.macro.d);
                }
                else
                {
                    angle = 0.0;
                }
                this.a1 = this.macro.r * Math.Cos(angle);
                this.b1 = this.macro.r * Math.Sin(angle);
                this.b2 = this.macro.d - this.macro.r;
                this.a3 = (this.b1 + this.b2) * Math.Tan(angle);
                this.b3 = this.macro.d - this.b1 - this.b2;
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.a1 != 0.0)
                {
                    int currentEdge = this.edge;
                    // Edge 0 runs the upper arc from the slope angle to 90, and edge 1 from 90 to
                    // 180 − slope. Other edges again leave ad and aa unchanged.
                    if (currentEdge != 0)
                    {
                        if (currentEdge == 1)
                        {
                            this.ad = 90.0;
                            this.aa = 180.0 - Math.Atan(this.b1 / this.a1) * 180.0 / 3.141592653589793;
                        }
                    }
                    else
                    {
                        this.ad = Math.Atan(this.b1 / this.a1) * 180.0 / 3.141592653589793;
                        this.aa = 90.0;
                    }
                    this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.b + this.macro.c - this.a3 - this.a1, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.b + this.macro.c - this.a3 - this.a1, Cam.Shape.H - this.macro.d + this.b1 + this.b3, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.b + this.macro.c - this.a3, Cam.Shape.H - this.macro.d + this.b3, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.b, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The outline closes on the paired edge at (a + b + c, H).
                this.un_point((Niveau)this.niv, 3 - this.edge, this.macro.a + this.macro.b + this.macro.c, Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The face angles are in degrees. A sloped side with g and h both nonzero stores
                // usi 1 if g is positive and 0 otherwise. If h is under 0.01, the x difference
                // between a and e over the height H − d gives the angle, with usi 2 in v1 or usi 1
                // in v0 depending on which of a and e is larger.
                if (this.edge == 0 || this.edge == 3)
                {
                    if (this.macro.g != 0.0 && this.macro.h != 0.0)
                    {
                        // Example: g = 10 and h = 10 store usi 1 and an angle of 45.
                        this.face[1].usiDeb = Convert.ToInt32(this.macro.g > 0.0);
                        this.face[1].v0Deb = Math.Atan(this.macro.g / this.macro.h) * 180.0 / 3.141592653589793;
                    }
                    else if (this.macro.a > this.macro.e && Math.Abs(this.macro.h) < 0.01)
                    {
                        this.face[1].usiDeb = 2;
                        this.face[1].v1Deb = Math.Atan((this.macro.a - this.macro.e) / (Cam.Shape.H - this.macro.d)) * 180.0 / 3.141592653589793;
                    }
                    else if (this.macro.e > this.macro.a && Math.Abs(this.macro.h) < 0.01)
                    {
                        this.face[1].usiDeb = 1;
                        this.face[1].v0Deb = Math.Atan((this.macro.e - this.macro.a) / (Cam.Shape.H - this.macro.d)) * 180.0 / 3.141592653589793;
                    }
                    // Once face[2] is set by one rule, the method returns, so later rules are
                    // skipped for that face.
                    if (this.macro.c != 0.0 && this.macro.d != 0.0)
                    {
                        this.face[2].usiDeb = Convert.ToInt32(this.macro.c > 0.0);
                        this.face[2].v0Deb = Math.Atan(this.macro.c / this.macro.d) * 180.0 / 3.141592653589793;
                        return;
                    }
                    if (this.macro.e > this.macro.a && Math.Abs(this.macro.d) < 0.01)
                    {
                        this.face[2].usiDeb = 2;
                        this.face[2].v1Deb = Math.Atan((this.macro.e - this.macro.a) / (Cam.Shape.H - this.macro.h)) * 180.0 / 3.141592653589793;
                        return;
                    }
                    if (this.macro.a > this.macro.e && Math.Abs(this.macro.h) < 0.01)
                    {
                        this.face[2].usiDeb = 1;
                        this.face[2].v0Deb = Math.Atan((this.macro.a - this.macro.e) / (Cam.Shape.H - this.macro.d)) * 180.0 / 3.141592653589793;
                        return;
                    }
                }
                else
                {
                    // This is the same rule set as the branch above, but it writes the Fin slots
                    // for edges other than 0 and 3.
                    if (this.macro.g != 0.0 && this.macro.h != 0.0)
                    {
                        this.face[1].usiFin = Convert.ToInt32(this.macro.g > 0.0);
                        this.face[1].v0Fin = Math.Atan(this.macro.g / this.macro.h) * 180.0 / 3.141592653589793;
                    }
                    else if (this.macro.a > this.macro.e && Math.Abs(this.macro.h) < 0.01)
                    {
                        this.face[1].usiFin = 2;
                        this.face[1].v1Fin = Math.Atan((this.macro.a - this.macro.e) / (Cam.Shape.H - this.macro.d)) * 180.0 / 3.141592653589793;
                    }
                    else if (this.macro.e > this.macro.a && Math.Abs(this.macro.h) < 0.01)
                    {
                        this.face[1].usiFin = 1;
                        this.face[1].v0Fin = Math.Atan((this.macro.e - this.macro.a) / (Cam.Shape.H - this.macro.d)) * 180.0 / 3.141592653589793;
                    }
                    if (this.macro.c != 0.0 && this.macro.d != 0.0)
                    {
                        this.face[2].usiFin = Convert.ToInt32(this.macro.c > 0.0);
                        this.face[2].v0Fin = Math.Atan(this.macro.c / this.macro.d) * 180.0 / 3.141592653589793;
                        return;
                    }
                    if (this.macro.e > this.macro.a && Math.Abs(this.macro.d) < 0.01)
                    {
                        this.face[2].usiFin = 2;
                        this.face[2].v1Fin = Math.Atan((this.macro.e - this.macro.a) / (Cam.Shape.H - this.macro.h)) * 180.0 / 3.141592653589793;
                        return;
                    }
                    if (this.macro.a > this.macro.e && Math.Abs(this.macro.h) < 0.01)
                    {
                        this.face[2].usiFin = 1;
                        this.face[2].v0Fin = Math.Atan((this.macro.a - this.macro.e) / (Cam.Shape.H - this.macro.d)) * 180.0 / 3.141592653589793;
                        return;
                    }
                }
            }
            else if (this.categ == jm.fwd(88335))
            {
                double angle = 0.0;
                // A zero h leaves the angle at 0. Unlike the first category, a negative g still
                // gives a negative angle here.
                if (this.macro.h != 0.0)
                {
                    angle = Math.Atan(this.macro.g / this.macro.h);
                }
                // The fillet turns through π/2 − angle, so its tangent length is s·tan(halfAngle).
                // Example: angle 0 and s = 10 give lowerTangent = 10, tangentX = 0 and tangentY =
                // 10. The points are then (e + f, h − 10), the centre at (e + f − 10, h − 10), and
                // (e + f − 10, h).
                double halfAngle = (1.5707963267948966 - angle) / 2.0;
                double lowerTangent = this.macro.s * Math.Tan(halfAngle);
                double tangentY = lowerTangent * Math.Cos(angle);
                double tangentX = lowerTangent * Math.Sin(angle);
                double radiusX = 0.0;
                double radiusY = 0.0;
                if (this.macro.s > 0.0)
                {
                    radiusX = this.macro.s * Math.Cos(angle);
                    radiusY = this.macro.s * Math.Sin(angle);
                    // Edges 0 and 3 run the arc from 270 to 360 − slope, and edges 1 and 2 from
                    // 180 + slope to 270. Any other edge value leaves ad and aa as they were.
                    switch (this.edge)
                    {
                        case 0:
                        case 3:
                            this.ad = 270.0;
                            this.aa = 360.0 - Math.Atan(radiusY / radiusX) * 180.0 / 3.141592653589793;
                            break;
                        case 1:
                        case 2:
                            this.ad = 180.0 + Math.Atan(radiusY / radiusX) * 180.0 / 3.141592653589793;
                            this.aa = 270.0;
                            break;
                    }
                }
                // Every outline point of this category is sent to the paired edge, except the last
                // one.
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.e + this.macro.f + this.macro.g, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.e + this.macro.f + tangentX, this.macro.h - tangentY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.s > 0.0)
                {
                    this.un_point(Niveau.AME, 3 - this.edge, this.macro.e + this.macro.f - lowerTangent, this.macro.h - this.macro.s, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.e + this.macro.f - lowerTangent, this.macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The chamfer at point e uses the web thickness A and the values alpha, beta, l
                // and k. alpha and beta are in degrees and are converted to radians for
                // Math.Tan below, as elsewhere.
                int chamfer = this.GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.l, this.macro.k, Cam.Shape.A);
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.e, this.macro.h, 0.0, 0.0, 0.0, (ContourChamfer)chamfer, this.macro.alpha, this.macro.beta, this.macro.k, this.macro.l);
                // The outline jumps straight from the chamfer point (e, h) to (a, H − d).
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.a, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.d != 0.0)
                {
                    angle = Math.Atan(this.macro.c / this.macro.d);
                }
                else
                {
                    angle = 0.0;
                }
                // The upper fillet of radius r uses the same tangent-length rule with the angle
                // atan(c/d), or 0 when d is zero.
                halfAngle = (1.5707963267948966 - angle) / 2.0;
                double upperTangent = this.macro.r * Math.Tan(halfAngle);
                tangentX = upperTangent * Math.Sin(angle);
                tangentY = upperTangent * Math.Cos(angle);
                radiusX = this.macro.r * Math.Cos(angle);
                radiusY = this.macro.r * Math.Sin(angle);
                // radiusX is zero only when r is zero. In that case ad and aa are not updated, but
                // the arc point below is still emitted with radius 0.
                if (radiusX != 0.0)
                {
                    switch (this.edge)
                    {
                        case 0:
                        case 3:
                            if (radiusX != 0.0)
                            {
                                this.ad = 0.0 + Math.Atan(radiusY / radiusX) * 180.0 / 3.141592653589793;
                            }
                            else
                            {
                                this.ad = 0.0;
                            }
                            this.aa = 90.0;
                            break;
                        case 1:
                        case 2:
                            this.ad = 90.0;
                            if (radiusX != 0.0)
                            {
                                this.aa = 180.0 - Math.Atan(radiusY / radiusX) * 180.0 / 3.141592653589793;
                            }
                            else
                            {
                                this.aa = 180.0;
                            }
                            break;
                    }
                }
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.a + this.macro.b - upperTangent, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.a + this.macro.b - upperTangent, Cam.Shape.H - this.macro.d + this.macro.r, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.a + this.macro.b + tangentX, Cam.Shape.H - this.macro.d + tangentY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // This last point goes to edge itself, not to the paired edge.
                this.un_point(Niveau.AME, this.edge, this.macro.a + this.macro.b + this.macro.c, Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // a1 is the x offset |(A − l − k)·tan alpha|, with alpha in degrees, and it shifts
                // both spacing points along the bar.
                this.a1 = Math.Abs((Cam.Shape.A - this.macro.l - this.macro.k) * Math.Tan(this.macro.alpha * 3.141592653589793 / 180.0));
                this.a2 = Math.Abs(this.macro.l * Math.Tan(this.macro.beta * 3.141592653589793 / 180.0));
                // For edges 1 and 2 the offset is measured from the far end of the bar. Example:
                // Length = 6000 and a1 = 5 give x = 5995 − e.
                if (this.edge == 1 || this.edge == 2)
                {
                    this.a1 = Cam.Shape.Length - this.a1;
                    this.a2 = Cam.Shape.Length - this.a2;
                    this.un_entraxe(Niveau.AME, this.num_entr, this.a1 - this.macro.e, this.macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Both calls receive the same num_entr, because the postfix ++ passes the old
                    // value and only then increments. Each macro therefore uses one spacing number
                    // for its pair of points.
                    this.un_entraxe(Niveau.AME, this.num_entr++, this.a1 - this.macro.a, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    return;
                }
                // For edges other than 1 and 2, the spacing points are placed at e + a1 and a + a1
                // from the start of the bar, at depths h and H − d.
                this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e + this.a1, this.macro.h, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_entraxe(Niveau.AME, this.num_entr++, this.macro.a + this.a1, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }
    }
}
