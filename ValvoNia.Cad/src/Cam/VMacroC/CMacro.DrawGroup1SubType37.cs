/*
 * Builds one macro's cut contour by feeding points and arcs to un_point: first along the upper
 * flange (AILE_SUP), then the lower flange (AILE_INF), then the web (AME) and the back of the web
 * (AME_ARRIERE). The macro's values become coordinates measured against Cam.Shape.A, B and H, and
 * the two ends are shifted by the tangent of the alpha and beta angles. There are two flange
 * layouts: a joined one, where the l and m radii meet in a single half circle, and a general one
 * with an optional straight cut or quarter arc at each end. Both layouts finish with the same web
 * sequence. The ad and aa fields are shared scratch values that each switch overwrites right
 * before the arc call that reads them. When the method ends it sets bIntersectionAmeArriere and a
 * pair of bInteraction flags.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Cam.VMacroC;
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam.VMacroC
{
internal partial class CMacro
{
  /// <summary>
  /// Nothing is emitted and no flag is set when Cam is null or the category differs. Otherwise
  /// exactly one of the two flange layouts runs, and it is followed by one web sequence.
  /// </summary>
  internal void DrawGroup1SubType37(CCam Cam)
  {
    if (Cam == null)
      return;
    // Only the category value returned by jm.fwd(88565) is handled here; any other category
    // returns before any un_point call.
    if (this.categ != jm.fwd(88565))
      return;
    // The two Y values are the depths of the two arc centres. The top centre lies at depth b + l
    // and the bottom centre at depth B - f - m.
    double topRadius = this.macro.l;
    double topRadiusY = -this.macro.b - this.macro.l;
    double bottomRadius = this.macro.m;
    double bottomRadiusY = -(Cam.Shape.B - this.macro.f - this.macro.m);
    // This is the x shift from alpha in degrees over the length A - j. For A = 10, j = 2 and alpha
    // = 45 it is 8 * tan(45°) = 8. The flange and web points add its absolute value to macro.a.
    double offsetStart = (Cam.Shape.A - this.macro.j) * Math.Tan(this.macro.alpha * Math.PI / 180.0);
    // This is the matching shift at the far end, from beta over A - k. Flange points use its
    // magnitude, while the back-of-web points use it with its sign.
    double offsetEnd = (Cam.Shape.A - this.macro.k) * Math.Tan(this.macro.beta * Math.PI / 180.0);
    // The joined layout is chosen when l equals m and both centres share one depth, which requires
    // l + m to fill the span from b to B - f. For B = 200, b = 20, f = 20 and l = m = 80, both
    // centres sit at -100 and the two arcs merge into one half circle.
    if (this.macro.l == this.macro.m && topRadius == bottomRadius && topRadiusY == bottomRadiusY && this.macro.l + this.macro.m == Cam.Shape.B - this.macro.b - this.macro.f)
    {
      // The upper flange is sent to 3 - edge, which swaps 0 with 3 and 1 with 2. It starts at the
      // shifted x on the zero line, then steps back to macro.a at depth A - j.
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a + Math.Abs(offsetStart), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a, -(Cam.Shape.A - this.macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // The vertical run down to depth b - r is emitted only for a positive b; with b at zero the
      // contour goes straight into the r fillet.
      if (this.macro.b > 0.0)
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a, -(this.macro.b - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // This is a fillet of radius r centred at (a - r, -(b - r)). Its switch tests the same 3 -
      // edge its points are sent to, so edge 0 selects case 3 and passes 0 then 90 as ad and aa.
      if (this.macro.r != 0.0)
      {
        switch (3 - this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a - this.macro.r, -(this.macro.b - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // The fillet ends at (a - r, -b), which is where the run along depth b toward x = l
        // begins.
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a - this.macro.r, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      // The half circle takes a 180-degree pair. Edges 0 and 3 pass ad 90 and aa 270, and edges 1
      // and 2 pass the same two values swapped.
      switch (this.edge)
      {
        case 0:
        case 3:
          this.aa = 270.0;
          this.ad = 90.0;
          break;
        case 1:
        case 2:
          this.aa = 90.0;
          this.ad = 270.0;
          break;
      }
      // From (l, -b), a half circle of radius l centred at (l, -b - l) reaches (l, -b - 2l). With
      // the numbers above that is (80, -180), which is exactly depth B - f, so the next point at x
      // = m joins it with no gap.
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.l, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.l, -this.macro.b - this.macro.l, this.macro.l, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.m, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // The contour runs along depth B - f to x = e - s, where the s fillet starts if s is
      // non-zero.
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.s != 0.0)
      {
        // Unlike the r fillet, this switch tests edge itself even though the points go to 3 -
        // edge, so edge 0 passes 270 then 0.
        switch (this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        // This fillet of radius s is centred s beyond the B - f line and ends at (e, -(B - f +
        // s)).
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f + this.macro.s), this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e, -(Cam.Shape.B - this.macro.f + this.macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      // This point at x = e and depth B - A + k is the far-end counterpart of the A - j point at
      // the start.
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e, -(Cam.Shape.B - Cam.Shape.A + this.macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // The closing point is sent to edge rather than 3 - edge, at the far-end shift and at the
      // full depth B.
      this.un_point(Niveau.AILE_SUP, this.edge, this.macro.e + Math.Abs(offsetEnd), -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // The lower flange traces the same outline with edge and 3 - edge exchanged in every point
      // and in the r and s switches. The half-circle switch still tests edge.
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.a + Math.Abs(offsetStart), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, -(Cam.Shape.A - this.macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.b > 0.0)
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, -(this.macro.b - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.r != 0.0)
      {
        switch (this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, -(this.macro.b - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      switch (this.edge)
      {
        case 0:
        case 3:
          this.aa = 270.0;
          this.ad = 90.0;
          break;
        case 1:
        case 2:
          this.aa = 90.0;
          this.ad = 270.0;
          break;
      }
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.l, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.l, -(this.macro.b + this.macro.l), this.macro.l, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.m, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.s != 0.0)
      {
        switch (3 - this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f + this.macro.s), this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.e, -(Cam.Shape.B - this.macro.f + this.macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.e, -(Cam.Shape.B - Cam.Shape.A + this.macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.e + Math.Abs(offsetEnd), -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // The chamfer code comes from alpha and j against A. It is cast to ContourChamfer and sent,
      // together with alpha and j, only on the web's start point and on the point where the top
      // notch returns.
      int specialChamfer = this.GetStandardChamferUsiFromValue(this.macro.alpha, 0.0, 0.0, this.macro.j, Cam.Shape.A);
      // The web starts at this.y on the same shifted x as the flanges. Every height in the web is
      // added to y after being multiplied by sgn.
      this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart), this.y + 0.0, 0.0, 0.0, 0.0, (ContourChamfer) specialChamfer, this.macro.alpha, this.macro.j, 0.0, 0.0);
      // A bottom notch needs both p and n positive. It climbs to height p and runs n along x, and
      // when q is positive it rounds the corner with a q arc that passes 0 and 90. For x0 = 10, n
      // = 30, q = 5 and p = 40 this gives (10, 40), (35, 40), an arc centred at (35, 45) and then
      // (40, 45).
      if (this.macro.p > 0.0 && this.macro.n > 0.0)
      {
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart), this.y + this.sgn * this.macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        if (this.macro.q > 0.0)
        {
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * this.macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * (this.macro.p + this.macro.q), this.macro.q, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * (this.macro.p + this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
        else
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * this.macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      // The top notch is the same shape measured down from H - o. It starts at x0 + n, arcs with
      // 270 then 0 when q is positive, and returns to x0 at height H - o, where the start chamfer
      // is sent again.
      if (this.macro.o > 0.0 && this.macro.n > 0.0)
      {
        if (this.macro.q > 0.0)
        {
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * (Cam.Shape.H - this.macro.o - this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * (Cam.Shape.H - this.macro.o - this.macro.q), this.macro.q, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * (Cam.Shape.H - this.macro.o), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
        else
          this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * (Cam.Shape.H - this.macro.o), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart), this.y + this.sgn * (Cam.Shape.H - this.macro.o), 0.0, 0.0, 0.0, (ContourChamfer) specialChamfer, this.macro.alpha, this.macro.j, 0.0, 0.0);
      }
      // The web closes at the full height H on 3 - edge.
      this.un_point(Niveau.AME, 3 - this.edge, this.macro.a + Math.Abs(offsetStart), this.y + this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // The back of the web gets two points at e plus the signed end shift. Their heights run from
      // y to y - sgn * H, the opposite sign to the web's own heights.
      this.un_point(Niveau.AME_ARRIERE, this.edge, this.macro.e + offsetEnd, this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AME_ARRIERE, 3 - this.edge, this.macro.e + offsetEnd, this.y + this.sgn * -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // This category test repeats the guard at the top of the method.
      if (this.categ == jm.fwd(88565))
        this.bIntersectionAmeArriere = true;
      // Edges 0 and 3 mark faces 0 and 3 as touched. Every other edge value marks faces 1 and 2.
      if (this.edge == 0 || this.edge == 3)
        this.bInteraction3 = this.bInteraction0 = true;
      else
        this.bInteraction2 = this.bInteraction1 = true;
      // The joined layout returns here, so the shared web sequence below is not emitted a second
      // time.
      return;
    }
    else
    {
      // In the general layout, the flange start and the r fillet are the same as in the joined
      // layout; only the two end treatments differ.
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a + Math.Abs(offsetStart), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a, -(Cam.Shape.A - this.macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.b > 0.0)
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a, -(this.macro.b - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.r != 0.0)
      {
        switch (3 - this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a - this.macro.r, -(this.macro.b - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.a - this.macro.r, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      // If either d or c is positive, the flange gets a straight cut from (d, -b) to (0, -b - c);
      // for d = 15, c = 10 and b = 20 that runs from (15, -20) to (0, -30). Only when both are
      // zero and b is positive is the l quarter arc drawn instead.
      if (this.macro.d > 0.0 || this.macro.c > 0.0)
      {
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.d, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, -this.macro.b - this.macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      else if (this.macro.b > 0.0)
      {
        // For quarter arcs, the upper flange's l arc passes the same ad and aa pairs as the lower
        // flange's m arc, and the upper m arc matches the lower l arc. Edges 0 and 3 get one pair
        // here, and edges 1 and 2 get the other.
        switch (this.edge)
        {
          case 0:
          case 3:
            this.aa = 270.0;
            this.ad = 180.0;
            break;
          case 1:
          case 2:
            this.aa = 0.0;
            this.ad = 270.0;
            break;
        }
        // This is a quarter arc of radius l centred at (l, -b - l). It starts at (l, -b) and ends
        // on x = 0 at depth b + l.
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.l, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.l, -this.macro.b - this.macro.l, this.macro.l, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, -this.macro.b - this.macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      // If either g or h is positive, the flange gets a straight cut from depth B - f - g on x = 0
      // to (h, -(B - f)); for B = 200, f = 20, g = 10 and h = 15 that runs from (0, -170) to (15,
      // -180). Otherwise a positive f brings in the m quarter arc, which runs from x = 0 to (m,
      // -(B - f)).
      if (this.macro.g > 0.0 || this.macro.h > 0.0)
      {
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, -(Cam.Shape.B - this.macro.f - this.macro.g), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.h, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      else if (this.macro.f > 0.0)
      {
        switch (this.edge)
        {
          case 0:
          case 3:
            this.aa = 180.0;
            this.ad = 90.0;
            break;
          case 1:
          case 2:
            this.aa = 90.0;
            this.ad = 0.0;
            break;
        }
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, -(Cam.Shape.B - this.macro.f - this.macro.m), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.m, -(Cam.Shape.B - this.macro.f - this.macro.m), this.macro.m, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.m, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      // From here to the closing point, the general layout follows the joined one point for point.
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.s != 0.0)
      {
        switch (this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f + this.macro.s), this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e, -(Cam.Shape.B - this.macro.f + this.macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      this.un_point(Niveau.AILE_SUP, 3 - this.edge, this.macro.e, -(Cam.Shape.B - Cam.Shape.A + this.macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // The upper flange's closing point uses the absolute end shift, like the lower flange's
      // closing point.
      this.un_point(Niveau.AILE_SUP, this.edge, this.macro.e + Math.Abs(offsetEnd), -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      // As in the joined layout, the lower flange exchanges edge and 3 - edge against the upper
      // flange, both in its points and in its r and s switches.
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.a + Math.Abs(offsetStart), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, -(Cam.Shape.A - this.macro.j), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.b > 0.0)
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, -(this.macro.b - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.r != 0.0)
      {
        switch (this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, -(this.macro.b - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      if (this.macro.d > 0.0 || this.macro.c > 0.0)
      {
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.d, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, 0.0, -(this.macro.b + this.macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      else if (this.macro.b > 0.0)
      {
        switch (this.edge)
        {
          case 0:
          case 3:
            this.aa = 180.0;
            this.ad = 90.0;
            break;
          case 1:
          case 2:
            this.aa = 90.0;
            this.ad = 0.0;
            break;
        }
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.l, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.l, -(this.macro.b + this.macro.l), this.macro.l, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, 0.0, -(this.macro.b + this.macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      // As on the upper flange, the m arc is drawn only when f is positive and g and h are both zero.
      if (this.macro.g > 0.0 || this.macro.h > 0.0)
      {
        this.un_point(Niveau.AILE_INF, this.edge, 0.0, -(Cam.Shape.B - this.macro.f - this.macro.g), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.h, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      else if (this.macro.f > 0.0)
      {
        switch (this.edge)
        {
          case 0:
          case 3:
            this.aa = 270.0;
            this.ad = 180.0;
            break;
          case 1:
          case 2:
            this.aa = 0.0;
            this.ad = 270.0;
            break;
        }
        this.un_point(Niveau.AILE_INF, this.edge, 0.0, -(Cam.Shape.B - this.macro.f - this.macro.m), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.m, -(Cam.Shape.B - this.macro.f - this.macro.m), this.macro.m, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.m, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.s != 0.0)
      {
        switch (3 - this.edge)
        {
          case 0:
            this.ad = 270.0;
            this.aa = 0.0;
            break;
          case 1:
            this.ad = 180.0;
            this.aa = 270.0;
            break;
          case 2:
            this.ad = 90.0;
            this.aa = 180.0;
            break;
          case 3:
            this.ad = 0.0;
            this.aa = 90.0;
            break;
        }
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.e - this.macro.s, -(Cam.Shape.B - this.macro.f + this.macro.s), this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AILE_INF, this.edge, this.macro.e, -(Cam.Shape.B - this.macro.f + this.macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      this.un_point(Niveau.AILE_INF, this.edge, this.macro.e, -(Cam.Shape.B - Cam.Shape.A + this.macro.k), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.e + Math.Abs(offsetEnd), -Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
    }
    // The web and back-of-web points below run after the general branch; the joined branch emits
    // its own and returns.
    int chamfer = this.GetStandardChamferUsiFromValue(this.macro.alpha, 0.0, 0.0, this.macro.j, Cam.Shape.A);
    // The general layout uses this web sequence, which is the same as the one the joined layout
    // emits before it returns. It recomputes the chamfer code from the same inputs.
    this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart), this.y + 0.0, 0.0, 0.0, 0.0, (ContourChamfer) chamfer, this.macro.alpha, this.macro.j, 0.0, 0.0);
    if (this.macro.p > 0.0 && this.macro.n > 0.0)
    {
      this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart), this.y + this.sgn * this.macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      if (this.macro.q > 0.0)
      {
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * this.macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * (this.macro.p + this.macro.q), this.macro.q, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * (this.macro.p + this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      else
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * this.macro.p, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
    }
    if (this.macro.o > 0.0 && this.macro.n > 0.0)
    {
      if (this.macro.q > 0.0)
      {
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * (Cam.Shape.H - this.macro.o - this.macro.q), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * (Cam.Shape.H - this.macro.o - this.macro.q), this.macro.q, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n - this.macro.q, this.y + this.sgn * (Cam.Shape.H - this.macro.o), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      }
      else
        this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart) + this.macro.n, this.y + this.sgn * (Cam.Shape.H - this.macro.o), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
      this.un_point(Niveau.AME, this.edge, this.macro.a + Math.Abs(offsetStart), this.y + this.sgn * (Cam.Shape.H - this.macro.o), 0.0, 0.0, 0.0, (ContourChamfer) chamfer, this.macro.alpha, this.macro.j, 0.0, 0.0);
    }
    this.un_point(Niveau.AME, 3 - this.edge, this.macro.a + Math.Abs(offsetStart), this.y + this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
    this.un_point(Niveau.AME_ARRIERE, this.edge, this.macro.e + offsetEnd, this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
    this.un_point(Niveau.AME_ARRIERE, 3 - this.edge, this.macro.e + offsetEnd, this.y + this.sgn * -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
    // Only the general layout reaches this point; the joined one sets these flags itself before it
    // returns.
    if (this.categ == jm.fwd(88565))
      this.bIntersectionAmeArriere = true;
    if (this.edge == 0 || this.edge == 3)
      this.bInteraction3 = this.bInteraction0 = true;
    else
      this.bInteraction2 = this.bInteraction1 = true;
  }
}
}
