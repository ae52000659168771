/*
 * Two CMacro drawing routines send contour points to un_entraxe, all under the current num_entr,
 * with sizes taken from the macro fields a to i, r and s. DrawGroup3SubType17 lays a
 * point-symmetric outline on Niveau.AME in absolute coordinates from Cam.Shape.Length and
 * Cam.Shape.H, then one four-point outline each on AILE_SUP and AILE_INF. DrawGroup3SubType19
 * walks a six-vertex polygon and rounds its corners. For each corner it asks
 * GetArcFromIntersectingLines for tangent points and a center, turns them into two angles with
 * Angle_2_Points in the shared fields ad and aa, and emits tangent point, center, tangent point.
 * Only SubType19 offsets Y by y and sgn and increments num_entr when done.
 */
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// The AME outline has two halves: the first climbs from y = 0 to y = H, and the second
        /// maps each first-half point (x, y) to (Length − x, H − y), a half-turn about the middle
        /// of the Length × H area. The two flange outlines follow.
        /// </summary>
        internal void DrawGroup3SubType17(CCam Cam)
        {
            // The first half starts on y = 0 at x = e + a + b.
            un_entraxe(Niveau.AME, num_entr, (macro.e + macro.a) + macro.b, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // With s > 0 the corner at (e + a + b, H − c) becomes three calls: a point s below it,
            // the corner itself with radius s, and a point s to its left. Otherwise the bare
            // corner is emitted.
            if (macro.s > 0.0)
            {
                un_entraxe(Niveau.AME, num_entr, (macro.e + macro.a) + macro.b, (Cam.Shape.H - macro.c) - macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The angles 90 and 180 are passed as fixed values, not computed from the points.
                un_entraxe(Niveau.AME, num_entr, (macro.e + macro.a) + macro.b, Cam.Shape.H - macro.c, macro.s, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, ((macro.e + macro.a) + macro.b) - macro.s, Cam.Shape.H - macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_entraxe(Niveau.AME, num_entr, (macro.e + macro.a) + macro.b, Cam.Shape.H - macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // With r > 0 the corner at (e + b, H − c) is replaced by a point r to its right, a
            // center offset r right and r up with radius r, and a point r above the corner.
            if (macro.r > 0.0)
            {
                un_entraxe(Niveau.AME, num_entr, (macro.e + macro.b) + macro.r, Cam.Shape.H - macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, (macro.e + macro.b) + macro.r, (Cam.Shape.H - macro.c) + macro.r, macro.r, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.e + macro.b, (Cam.Shape.H - macro.c) + macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_entraxe(Niveau.AME, num_entr, macro.e + macro.b, Cam.Shape.H - macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The first half ends at (e, H). The next call starts the rotated half at (Length − (e
            // + a + b), H). For example, with Length = 1000, H = 300, e = 20, a = 50, b = 30, c =
            // 100 and s = r = 0, the first half is (100,0), (100,200), (50,200), (20,300), and the
            // second half is (900,300), (900,100), (950,100), (980,0).
            un_entraxe(Niveau.AME, num_entr, macro.e, Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (macro.e + macro.a + macro.b), Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This mirrors the s block above: each offset changes sign, and the angles 270 and 0
            // are the first-half angles plus 180.
            if (macro.s > 0.0)
            {
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (macro.e + macro.a + macro.b), macro.c + macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (macro.e + macro.a + macro.b), macro.c, macro.s, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, (Cam.Shape.Length - (macro.e + macro.a + macro.b)) + macro.s, macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (macro.e + macro.a + macro.b), macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // This mirrors the r block, with the center at (Length − e − b − r, c − r).
            if (macro.r > 0.0)
            {
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.e - macro.b - macro.r, macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.e - macro.b - macro.r, macro.c - macro.r, macro.r, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.e - macro.b, macro.c - macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.e - macro.b, macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // This is the image of (e, H), so the AME outline ends back on y = 0.
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.e, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The AILE_SUP outline is four points spanning x from e + a + b to Length − e and y
            // from −B/2 + d to B/2. For example, B = 200 and d = 40 give y from −60 to 100.
            un_entraxe(Niveau.AILE_SUP, num_entr, (macro.e + macro.b) + macro.a, (-Cam.Shape.B / 2.0) + macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - macro.e, (-Cam.Shape.B / 2.0) + macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - macro.e, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AILE_SUP, num_entr, (macro.e + macro.b) + macro.a, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The AILE_INF outline uses the same x span but the y span mirrored about 0, from −B/2
            // to B/2 − d. With B = 200 and d = 40 that is −100 to 60.
            un_entraxe(Niveau.AILE_INF, num_entr, (macro.e + macro.b) + macro.a, (Cam.Shape.B / 2.0) - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AILE_INF, num_entr, Cam.Shape.Length - macro.e, Cam.Shape.B / 2.0 - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AILE_INF, num_entr, Cam.Shape.Length - macro.e, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AILE_INF, num_entr, (macro.e + macro.b) + macro.a, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// The polygon's vertices in order are (a, c+e), (a, c), (a+b, d), (a+b, d+f), (a+g+h,
        /// c+e+i), (a+g, c+e+i), and back to (a, c+e). Each corner is rounded from the edge into it
        /// and the edge out of it. For example, a=10, b=40, c=0, d=20, e=30, f=50, g=5, h=10, i=15
        /// gives (10,30), (10,0), (50,20), (50,70), (25,45), (15,45).
        /// </summary>
        internal void DrawGroup3SubType19(CCam Cam)
        {
            // Both structures are reused for every corner. Each block reassigns all eight
            // coordinates and the radius before calling, so nothing carries over from the previous
            // corner.
            CMacroVar.ARCDATA datacfg = default(CMacroVar.ARCDATA);
            CMacroVar.INTERSECTIONLINES _intersectionLines = new CMacroVar.INTERSECTIONLINES();
            // The first corner is at (a, c), between the edge coming down from (a, c+e) and the
            // edge going to (a+b, d). It is rounded with radius s.
            _intersectionLines.line1.point1.X = this.macro.a;
            _intersectionLines.line1.point1.Y = this.macro.c + this.macro.e;
            _intersectionLines.line1.point2.X = this.macro.a;
            _intersectionLines.line1.point2.Y = this.macro.c;
            _intersectionLines.line2.point1.X = this.macro.a;
            _intersectionLines.line2.point1.Y = this.macro.c;
            _intersectionLines.line2.point2.X = this.macro.a + this.macro.b;
            _intersectionLines.line2.point2.Y = this.macro.d;
            _intersectionLines.radius = macro.s;
            this.GetArcFromIntersectingLines(Cam, _intersectionLines, out datacfg);
            // ad and aa are instance fields, overwritten at each corner with the values
            // Angle_2_Points gives for each tangent point against the center.
            this.ad = Angle_2_Points(datacfg.tangentPoint1.X, datacfg.tangentPoint1.Y, datacfg.center.X, datacfg.center.Y);
            this.aa = Angle_2_Points(datacfg.tangentPoint2.X, datacfg.tangentPoint2.Y, datacfg.center.X, datacfg.center.Y);
            // Each corner emits the same three calls. X is used as computed, while Y becomes y +
            // sgn·Y, so a negative sgn puts the profile on the other side of y.
            un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint1.X, this.y + (double)this.sgn * datacfg.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AME, this.num_entr, datacfg.center.X, this.y + (double)this.sgn * datacfg.center.Y, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint2.X, this.y + (double)this.sgn * datacfg.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The second corner is at (a+b, d), between the slanted bottom edge and the vertical
            // edge up to (a+b, d+f), also with radius s.
            _intersectionLines.line1.point1.X = this.macro.a;
            _intersectionLines.line1.point1.Y = this.macro.c;
            _intersectionLines.line1.point2.X = this.macro.a + this.macro.b;
            _intersectionLines.line1.point2.Y = this.macro.d;
            _intersectionLines.line2.point1.X = this.macro.a + this.macro.b;
            _intersectionLines.line2.point1.Y = this.macro.d;
            _intersectionLines.line2.point2.X = this.macro.a + this.macro.b;
            _intersectionLines.line2.point2.Y = this.macro.d + this.macro.f;
            _intersectionLines.radius = macro.s;
            this.GetArcFromIntersectingLines(Cam, _intersectionLines, out datacfg);
            this.ad = Angle_2_Points(datacfg.tangentPoint1.X, datacfg.tangentPoint1.Y, datacfg.center.X, datacfg.center.Y);
            this.aa = Angle_2_Points(datacfg.tangentPoint2.X, datacfg.tangentPoint2.Y, datacfg.center.X, datacfg.center.Y);
            // Only at this corner, when d < c, is aa negated before it is emitted.
            if (this.macro.d < this.macro.c)
            {
                this.aa = -this.aa;
            }
            un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint1.X, this.y + (double)this.sgn * datacfg.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AME, this.num_entr, datacfg.center.X, this.y + (double)this.sgn * datacfg.center.Y, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint2.X, this.y + (double)this.sgn * datacfg.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The corner at (a+b, d+f) is drawn only when b differs from g + h, compared exactly
            // as doubles. If they are equal, the next vertex has the same x, both edges lie on one
            // vertical line, and no call is made there.
            if (this.macro.a + this.macro.b != this.macro.a + this.macro.g + this.macro.h)
            {
                _intersectionLines.line1.point1.X = this.macro.a + this.macro.b;
                _intersectionLines.line1.point1.Y = this.macro.d;
                _intersectionLines.line1.point2.X = this.macro.a + this.macro.b;
                _intersectionLines.line1.point2.Y = this.macro.d + this.macro.f;
                _intersectionLines.line2.point1.X = this.macro.a + this.macro.b;
                _intersectionLines.line2.point1.Y = this.macro.d + this.macro.f;
                _intersectionLines.line2.point2.X = this.macro.a + this.macro.g + this.macro.h;
                _intersectionLines.line2.point2.Y = this.macro.c + this.macro.e + this.macro.i;
                _intersectionLines.radius = macro.r;
                this.GetArcFromIntersectingLines(Cam, _intersectionLines, out datacfg);
                this.ad = Angle_2_Points(datacfg.tangentPoint1.X, datacfg.tangentPoint1.Y, datacfg.center.X, datacfg.center.Y);
                this.aa = Angle_2_Points(datacfg.tangentPoint2.X, datacfg.tangentPoint2.Y, datacfg.center.X, datacfg.center.Y);
                un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint1.X, this.y + (double)this.sgn * datacfg.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, this.num_entr, datacfg.center.X, this.y + (double)this.sgn * datacfg.center.Y, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint2.X, this.y + (double)this.sgn * datacfg.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The corners at (a+g+h, c+e+i) and (a+g, c+e+i) need i > 0. With i = 0 both vertices
            // sit on the line y = c+e through (a, c+e), so the polygon runs straight there.
            if (this.macro.i > 0.0)
            {
                // This corner is skipped when its height c+e+i equals d+f. Then the edge from
                // (a+b, d+f) is horizontal and continues into the horizontal edge to (a+g, c+e+i).
                if (this.macro.c + this.macro.e + this.macro.i != this.macro.d + this.macro.f)
                {
                    _intersectionLines.line1.point1.X = this.macro.a + this.macro.b;
                    _intersectionLines.line1.point1.Y = this.macro.d + this.macro.f;
                    _intersectionLines.line1.point2.X = this.macro.a + this.macro.g + this.macro.h;
                    _intersectionLines.line1.point2.Y = this.macro.c + this.macro.e + this.macro.i;
                    _intersectionLines.line2.point1.X = this.macro.a + this.macro.g + this.macro.h;
                    _intersectionLines.line2.point1.Y = this.macro.c + this.macro.e + this.macro.i;
                    _intersectionLines.line2.point2.X = this.macro.a + this.macro.g;
                    _intersectionLines.line2.point2.Y = this.macro.c + this.macro.e + this.macro.i;
                    _intersectionLines.radius = macro.r;
                    this.GetArcFromIntersectingLines(Cam, _intersectionLines, out datacfg);
                    this.ad = Angle_2_Points(datacfg.tangentPoint1.X, datacfg.tangentPoint1.Y, datacfg.center.X, datacfg.center.Y);
                    this.aa = Angle_2_Points(datacfg.tangentPoint2.X, datacfg.tangentPoint2.Y, datacfg.center.X, datacfg.center.Y);
                    // When this corner lies below d+f, ad and aa are exchanged before they are
                    // emitted. In the example, 45 < 70, so they are swapped.
                    if (this.macro.c + this.macro.e + this.macro.i < this.macro.f + this.macro.d)
                    {
                        double ab = this.ad;
                        this.ad = this.aa;
                        this.aa = ab;
                    }
                    un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint1.X, this.y + (double)this.sgn * datacfg.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe(Niveau.AME, this.num_entr, datacfg.center.X, this.y + (double)this.sgn * datacfg.center.Y, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint2.X, this.y + (double)this.sgn * datacfg.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // This corner at (a+g, c+e+i) joins the horizontal top edge to the edge down to
                // (a, c+e), with radius r.
                _intersectionLines.line1.point1.X = this.macro.a + this.macro.g + this.macro.h;
                _intersectionLines.line1.point1.Y = this.macro.c + this.macro.e + this.macro.i;
                _intersectionLines.line1.point2.X = this.macro.a + this.macro.g;
                _intersectionLines.line1.point2.Y = this.macro.c + this.macro.e + this.macro.i;
                _intersectionLines.line2.point1.X = this.macro.a + this.macro.g;
                _intersectionLines.line2.point1.Y = this.macro.c + this.macro.e + this.macro.i;
                _intersectionLines.line2.point2.X = this.macro.a;
                _intersectionLines.line2.point2.Y = this.macro.c + this.macro.e;
                _intersectionLines.radius = macro.r;
                this.GetArcFromIntersectingLines(Cam, _intersectionLines, out datacfg);
                this.ad = Angle_2_Points(datacfg.tangentPoint1.X, datacfg.tangentPoint1.Y, datacfg.center.X, datacfg.center.Y);
                this.aa = Angle_2_Points(datacfg.tangentPoint2.X, datacfg.tangentPoint2.Y, datacfg.center.X, datacfg.center.Y);
                un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint1.X, this.y + (double)this.sgn * datacfg.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, this.num_entr, datacfg.center.X, this.y + (double)this.sgn * datacfg.center.Y, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint2.X, this.y + (double)this.sgn * datacfg.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The closing corner at (a, c+e) is always drawn, with radius r. Its outgoing edge
            // ends at (a, c), the vertex of the first corner, which closes the loop.
            _intersectionLines.line1.point1.X = this.macro.a + this.macro.g;
            _intersectionLines.line1.point1.Y = this.macro.c + this.macro.e + this.macro.i;
            _intersectionLines.line1.point2.X = this.macro.a;
            _intersectionLines.line1.point2.Y = this.macro.c + this.macro.e;
            _intersectionLines.line2.point1.X = this.macro.a;
            _intersectionLines.line2.point1.Y = this.macro.c + this.macro.e;
            _intersectionLines.line2.point2.X = this.macro.a;
            _intersectionLines.line2.point2.Y = this.macro.c;
            _intersectionLines.radius = macro.r;
            this.GetArcFromIntersectingLines(Cam, _intersectionLines, out datacfg);
            this.ad = Angle_2_Points(datacfg.tangentPoint1.X, datacfg.tangentPoint1.Y, datacfg.center.X, datacfg.center.Y);
            // Only at this corner is 360 subtracted from the second angle.
            this.aa = Angle_2_Points(datacfg.tangentPoint2.X, datacfg.tangentPoint2.Y, datacfg.center.X, datacfg.center.Y) - 360.0;
            un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint1.X, this.y + (double)this.sgn * datacfg.tangentPoint1.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AME, this.num_entr, datacfg.center.X, this.y + (double)this.sgn * datacfg.center.Y, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe(Niveau.AME, this.num_entr, datacfg.tangentPoint2.X, this.y + (double)this.sgn * datacfg.tangentPoint2.Y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The increment comes after every corner has been emitted, so calls made after this
            // method use the next contour number.
            this.num_entr++;
        }
    }
}
