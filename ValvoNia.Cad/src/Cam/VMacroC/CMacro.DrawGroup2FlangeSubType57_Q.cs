/*
 * Three CMacro drawing routines turn the current macro's dimensions into ordered point sequences
 * by calling un_entraxe or un_point, using the shared edge, niv, num_entr, x, y, sgn, dim, ad and
 * aa fields. Each point continues the path from the one before it, so the order of calls is the
 * order of the outline. Wherever a fillet radius is positive, one call carries that radius and a
 * start and end angle, and the neighbouring calls sit on its tangent points.
 * DrawGroup2FlangeSubType57_Q emits rounded rectangular outlines on the web and one flange;
 * DrawGroup2FlangeSubType64 emits a four-point rounded corner; DrawGroup2FlangeSubType67 emits a
 * symmetric outline with straight walls, sloped sides and a flat floor, centred on a position
 * measured from either end of the shape.
 */
using devDept.Serialization;
using ValvoNia.Cad.Cam.Blocs;
using geometry = devDept.Geometry;
using ValvoNia.Base.Enums;
using System;
using devDept.Graphics;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws only for two combinations: edge 3 with niv 1, or edge 0 with niv 2; any other pair
        /// emits nothing. Each outline is a rectangle of width macro.a centred on macro.e, running
        /// from y = 0 to depth macro.c on the web and to -macro.b on the flange, with corners
        /// rounded by macro.r.
        /// </summary>
        internal void DrawGroup2FlangeSubType57_Q(CCam Cam)
        {
            if (edge == 3)
            {
                if (niv == 1)
                {
                    // Convert.ToInt32(alpha != 0) yields 1 when macro.alpha is non-zero and 0
                    // otherwise, and that value is cast to ContourChamfer; alpha itself is also
                    // passed as the last argument.
                    this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e - this.macro.a / 2, 0, 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                    // Stopping r short of depth c leaves room for the corner arc. With r = 0 this
                    // point is (e - a/2, c), and the next used point is the opposite corner.
                    // Example: e = 100, a = 40, c = 30, r = 5 gives the points (80,0), (80,25),
                    // arc centre (85,25), (85,30), (115,30), arc centre (115,25), (120,25),
                    // (120,0).
                    this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e - this.macro.a / 2, this.macro.c - this.macro.r);

                    if (this.macro.r > 0)
                    {
                        // The coordinates passed here are the arc centre, offset by r from both
                        // the side and the floor, so the points before and after it lie at
                        // distance r from it.
                        this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e - this.macro.a / 2 + this.macro.r, this.macro.c - this.macro.r, this.macro.r, 180, 270);
                        this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e - this.macro.a / 2 + this.macro.r, this.macro.c);
                        this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e + this.macro.a / 2 - this.macro.r, this.macro.c);
                        this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e + this.macro.a / 2 - this.macro.r, this.macro.c - this.macro.r, this.macro.r, 270, 0);
                    }
                    // The second side carries the same chamfer flag and alpha as the first, so
                    // both ends of the outline are treated alike.
                    this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e + this.macro.a / 2, this.macro.c - this.macro.r, 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                    this.un_entraxe(Niveau.AME, this.num_entr, this.macro.e + this.macro.a / 2, 0);
                    // Advancing num_entr after each closed outline gives the flange outline below
                    // its own index.
                    this.num_entr++;

                    // aile sup
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e - this.macro.a / 2, 0, 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                    // The flange outline uses the same x positions as the web, but its depth runs
                    // negative, to -b, and the arcs use the quadrants 90–180 and 0–90 instead of
                    // those used on the web.
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e - this.macro.a / 2, -this.macro.b + this.macro.r);

                    if (this.macro.r > 0)
                    {
                        this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e - this.macro.a / 2 + this.macro.r, -this.macro.b + this.macro.r, this.macro.r, 90, 180);
                        this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e - this.macro.a / 2 + this.macro.r, -this.macro.b, 0, 0, 0);
                        this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e + this.macro.a / 2 - this.macro.r, -this.macro.b, 0, 0, 0);
                        this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e + this.macro.a / 2 - this.macro.r, -this.macro.b + this.macro.r, this.macro.r, 0, 90);
                    }

                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e + this.macro.a / 2, -this.macro.b + this.macro.r, 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.macro.e + this.macro.a / 2, 0);
                    this.num_entr++;
                    // Returning here keeps the edge-0 test below from being reached in the same
                    // call.
                    return;
                }
            }
            // On this branch the web outline is measured down from Cam.Shape.H rather than up from
            // 0, and the second outline goes to AILE_INF instead of AILE_SUP.
            if (edge == 0 && niv == 2)
            {
                // The index argument here is edge, which is always 0 on this branch, not num_entr.
                this.un_entraxe(Niveau.AME, edge, this.macro.e - this.macro.a / 2, Cam.Shape.H, 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                this.un_entraxe(Niveau.AME, edge, this.macro.e - this.macro.a / 2, Cam.Shape.H - (this.macro.c - this.macro.r));

                if (this.macro.r > 0)
                {
                    this.un_entraxe(Niveau.AME, edge, this.macro.e - this.macro.a / 2 + this.macro.r, Cam.Shape.H - (this.macro.c - this.macro.r), this.macro.r, 90, 180);
                    this.un_entraxe(Niveau.AME, edge, this.macro.e - this.macro.a / 2 + this.macro.r, Cam.Shape.H - this.macro.c);
                    this.un_entraxe(Niveau.AME, edge, this.macro.e + this.macro.a / 2 - this.macro.r, Cam.Shape.H - this.macro.c);
                    this.un_entraxe(Niveau.AME, edge, this.macro.e + this.macro.a / 2 - this.macro.r, Cam.Shape.H - (this.macro.c - this.macro.r), this.macro.r, 0, 90);
                }

                this.un_entraxe(Niveau.AME, edge, this.macro.e + this.macro.a / 2, Cam.Shape.H - (this.macro.c - this.macro.r), 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                this.un_entraxe(Niveau.AME, edge, this.macro.e + this.macro.a / 2, Cam.Shape.H);
                // num_entr is still advanced twice on this branch, even though neither outline
                // here uses it as its index.
                this.num_entr++;

                // aile inf
                this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e - this.macro.a / 2, 0, 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e - this.macro.a / 2, -this.macro.b + this.macro.r);

                if (this.macro.r > 0)
                {
                    this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e - this.macro.a / 2 + this.macro.r, -this.macro.b + this.macro.r, this.macro.r, 180, 270);
                    this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e - this.macro.a / 2 + this.macro.r, -this.macro.b, 0, 0, 0);
                    this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e + this.macro.a / 2 - this.macro.r, -this.macro.b, 0, 0, 0);
                    this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e + this.macro.a / 2 - this.macro.r, -this.macro.b + this.macro.r, this.macro.r, 270, 0);
                }

                this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e + this.macro.a / 2, -this.macro.b + this.macro.r, 0, 0, 0, (ContourChamfer)Convert.ToInt32(this.macro.alpha != 0), this.macro.alpha);
                this.un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge < 2), this.macro.e + this.macro.a / 2, 0);

                this.num_entr++;
            }
        }

        /// <summary>
        /// Emits four points with un_point: a lead-in point one unit past the arc, the arc's start
        /// point, the arc call itself, and its end at x = 0. The offset along y depends on the
        /// shape category, on whether macro.r exceeds 0.001, and on edge and niv.
        /// </summary>
        internal void DrawGroup2FlangeSubType64(CCam Cam)
        {
            double ray_ad = 0;
            double ray_ar = 0;

            // Each edge from 0 to 3 picks its own 90-degree quadrant for the arc. Any other edge
            // value leaves both angles at 0.
            if (edge == 0) { ray_ad = 90; ray_ar = 180; }
            if (edge == 1) { ray_ad = 0; ray_ar = 90; }
            if (edge == 2) { ray_ad = 270; ray_ar = 0; }
            if (edge == 3) { ray_ad = 180; ray_ar = 270; }

            // For categories A, T and N the corner is always placed against -Cam.Shape.B, whatever
            // the edge and niv.
            if (Cam.Shape.Category == Profile_Category.A
                || Cam.Shape.Category == Profile_Category.T
                || Cam.Shape.Category == Profile_Category.N)
            {
                // The point at r + 1 lies one unit beyond the arc's start at x = r. It is emitted
                // first, so the path reaches the arc along a straight run.
                this.un_point((Niveau)niv, edge, this.macro.r + 1, -Cam.Shape.B, 0, 0, 0);
                this.un_point((Niveau)niv, edge, this.macro.r, -Cam.Shape.B, 0, 0, 0);

                // The arc centre is (r, -B + r). Example: r = 10, B = 200 gives (11,-200),
                // (10,-200), centre (10,-190), then (0,-190).
                this.un_point((Niveau)niv, edge, this.macro.r, -Cam.Shape.B + this.macro.r, this.macro.r, ray_ad, ray_ar);
                this.un_point((Niveau)niv, edge, 0, -Cam.Shape.B + this.macro.r);

            }
            else
            {
                // Radii of 0.001 or less, including negative values, take the else branch, where
                // the arc centre moves onto x = 0.
                if (this.macro.r > 0.001)
                {
                    // Edges 0 and 1 at niv 1 place the corner at -B/2 and step toward the centre
                    // by +r. Example: r = 10, B = 200 gives (11,-100), (10,-100), centre (10,-90),
                    // (0,-90).
                    if ((this.edge == 0 || this.edge == 1))
                    {
                        if (this.niv == 1)
                        {
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r + 1, -Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r, -Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r, -Cam.Shape.B / 2 + this.macro.r, this.macro.r, ray_ad, ray_ar);
                            this.un_point((Niveau)this.niv, this.edge, 0, -Cam.Shape.B / 2 + this.macro.r);
                            return;
                        }
                    }
                    // Edges 2 and 3 at niv 1 mirror the previous case: they start at +B/2 and step
                    // by -r.
                    if (this.edge == 2 || this.edge == 3)
                    {
                        if (this.niv == 1)
                        {
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r + 1, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r, Cam.Shape.B / 2 - this.macro.r, this.macro.r, ray_ad, ray_ar);
                            this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.B / 2 - this.macro.r);
                            return;
                        }
                    }
                    if (this.edge == 0 || this.edge == 1)
                    {
                        if (this.niv == 2)
                        {
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r + 1, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, this.macro.r, Cam.Shape.B / 2 - this.macro.r, this.macro.r, ray_ad, ray_ar);
                            this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.B / 2 - this.macro.r);
                            return;
                        }
                    }
                    // This is the fallback for all remaining cases, such as edges 2 and 3 at niv
                    // 2, and it uses the same -B/2 layout as edges 0 and 1 at niv 1.
                    this.un_point((Niveau)this.niv, this.edge, this.macro.r + 1, -Cam.Shape.B / 2);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.r, -Cam.Shape.B / 2);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.r, -Cam.Shape.B / 2 + this.macro.r, this.macro.r, ray_ad, ray_ar);
                    this.un_point((Niveau)this.niv, this.edge, 0, -Cam.Shape.B / 2 + this.macro.r);
                }
                else
                {
                    // In this branch the x values use -r, the arc call is placed at (0, ±B/2), and
                    // the final point moves away from the centre line by r rather than toward it.
                    if ((this.edge == 0 || this.edge == 1))
                    {
                        if (this.niv == 1)
                        {
                            this.un_point((Niveau)this.niv, this.edge, -this.macro.r + 1, -Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, -this.macro.r, -Cam.Shape.B / 2);
                            // Compared with the r > 0.001 branch, the final y here is -B/2 - r
                            // instead of -B/2 + r.
                            this.un_point((Niveau)this.niv, this.edge, 0, -Cam.Shape.B / 2, this.macro.r, ray_ad, ray_ar);
                            this.un_point((Niveau)this.niv, this.edge, 0, -Cam.Shape.B / 2 - this.macro.r);
                            return;
                        }
                    }
                    if (this.edge == 2 || this.edge == 3)
                    {
                        if (this.niv == 1)
                        {
                            this.un_point((Niveau)this.niv, this.edge, -this.macro.r + 1, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, -this.macro.r, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.B / 2, this.macro.r, ray_ad, ray_ar);
                            this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.B / 2 + this.macro.r);
                            return;
                        }
                    }
                    if (this.edge == 0 || this.edge == 1)
                    {
                        if (this.niv == 2)
                        {
                            this.un_point((Niveau)this.niv, this.edge, -this.macro.r + 1, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, -this.macro.r, Cam.Shape.B / 2);
                            this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.B / 2, this.macro.r, ray_ad, ray_ar);
                            this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.B / 2 + this.macro.r);
                            return;
                        }
                    }
                    // This fallback mirrors the one in the r > 0.001 branch, with the same sign
                    // changes as the rest of this branch.
                    this.un_point((Niveau)this.niv, this.edge, -this.macro.r + 1, -Cam.Shape.B / 2);
                    this.un_point((Niveau)this.niv, this.edge, -this.macro.r, -Cam.Shape.B / 2);
                    this.un_point((Niveau)this.niv, this.edge, 0, -Cam.Shape.B / 2, this.macro.r, ray_ad, ray_ar);
                    this.un_point((Niveau)this.niv, this.edge, 0, -Cam.Shape.B / 2 - this.macro.r);
                }
            }
        }

        /// <summary>
        /// The outline is centred on this.x and starts and ends at this.y. It goes down a vertical
        /// wall to depth dim - b - d, slopes inward from half-width a/2 to c/2 over height d, and
        /// runs along a floor of width c at depth dim - b. The r fillets round the wall-to-slope
        /// corners and the s fillets round the slope-to-floor corners. Depths are multiplied by
        /// this.sgn.
        /// </summary>
        internal void DrawGroup2FlangeSubType67(CCam Cam)
        {
            // For edges 1 and 2, macro.e is measured back from Cam.Shape.Length, so the outline is
            // centred from the opposite end. The result is stored in the shared field x.
            if (this.edge == 1 || this.edge == 2)
            {
                this.x = Cam.Shape.Length - this.macro.e;
            }
            else
            {
                this.x = this.macro.e;
            }

            // Every call here passes Convert.ToInt32(edge < 2) as its index: 1 for edges 0 and 1,
            // 0 for edges 2 and 3.
            this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.a / 2, this.y);

            // tetap is the slope's angle from the vertical wall. Example: a = 60, c = 20, d = 20
            // gives atan(20 / 20) = 45°.
            double tetap = Math.Atan((this.macro.a / 2 - this.macro.c / 2) / this.macro.d);
            double tetac = 0;
            double aretac = 0;

            if (this.macro.r > 0)
            {
                // The interior angle between wall and slope is π - tetap, and tetac is half of it.
                // aretac = r / tan(tetac) is the distance from the sharp corner to each tangent
                // point. Example: tetap = 45°, tetac = 67.5°, r = 5 gives aretac ≈ 2.07.
                tetac = (Math.PI - tetap) / 2;
                aretac = this.macro.r / Math.Tan(tetac);
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        this.ad = 180;
                        // 2·(90 - tetac in degrees) simplifies to tetap in degrees, so the arc
                        // sweeps exactly the slope angle: 180 to 225 for the 45° example. Edges 2
                        // and 3 sweep the same amount ending at 180, the mirrored direction. Edge
                        // values outside 0–3 keep the previous ad and aa.
                        this.aa = 180 + ((90 - tetac * 180 / Math.PI) * 2);
                        break;
                    case 2:
                    case 3:
                        this.ad = 180 - ((90 - tetac * 180 / Math.PI) * 2);
                        this.aa = 180;
                        break;
                }
                // The tangent point on the wall sits aretac short of the corner depth, and the arc
                // call passes the centre, r in from the wall at that same depth.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.a / 2, this.y + this.sgn * (this.dim - this.macro.b - this.macro.d - aretac));
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.a / 2 + this.macro.r, this.y + this.sgn * (this.dim - this.macro.b - this.macro.d - aretac), this.macro.r, this.ad, this.aa);
                // This point lies aretac along the slope from the corner, offset by
                // aretac·sin(tetap) across and aretac·cos(tetap) in depth.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.a / 2 + aretac * Math.Sin(tetap), this.y + this.sgn * (this.dim - this.macro.b - this.macro.d + aretac * Math.Cos(tetap)));
            }
            else
            {
                // With no r fillet, the wall meets the slope at a sharp corner, and aretac and
                // tetac stay 0.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.a / 2, this.y + this.sgn * (this.dim - this.macro.b - this.macro.d));
            }

            if (this.macro.s > 0)
            {
                // The interior angle between slope and floor is π/2 + tetap, and tetar is half of
                // it. Example: tetap = 45° gives tetar = 67.5°, and s = 5 gives arete ≈ 2.07.
                double tetar = (Math.PI / 2 + tetap) / 2;
                double arete = this.macro.s / Math.Tan(tetar);
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        // The sweep 2·(90 - tetar in degrees) equals 90 minus tetap in degrees, so
                        // a 45° slope gives 225 to 270.
                        this.ad = 270 - ((90 - tetar * 180 / Math.PI) * 2);
                        this.aa = 270;
                        break;
                    case 2:
                    case 3:
                        this.ad = 90;
                        this.aa = 90 + ((90 - tetar * 180 / Math.PI) * 2);
                        break;
                }
                // cos(π/2 - tetap) equals sin(tetap), so this point lies arete back up the slope
                // from the floor corner at (x - c/2, dim - b).
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.c / 2 - arete * Math.Cos(Math.PI / 2 - tetap), this.y + this.sgn * (this.dim - this.macro.b - arete * Math.Sin(Math.PI / 2 - tetap)));
                // The centre lies s above the floor and arete inward from the floor corner, so the
                // next point (x - c/2 + arete, dim - b) is its tangent on the floor.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.c / 2 + arete, this.y + this.sgn * (this.dim - this.macro.b - this.macro.s), this.macro.s, this.ad, this.aa);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.c / 2 + arete, this.y + this.sgn * (this.dim - this.macro.b));
                // ad and aa are recomputed for the right-hand floor fillet, mirroring the
                // left-hand one about the centre line.
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        this.ad = 270;
                        this.aa = 270 + ((90 - tetar * 180 / Math.PI) * 2);
                        break;
                    case 2:
                    case 3:
                        this.ad = 90 - ((90 - tetar * 180 / Math.PI) * 2);
                        this.aa = 90;
                        break;
                }
                // The explicit zero radius and angles make this a plain floor point before the
                // right-hand fillet's centre is passed.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.c / 2 - arete, this.y + this.sgn * (this.dim - this.macro.b), 0, 0, 0);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.c / 2 - arete, this.y + this.sgn * (this.dim - this.macro.b - this.macro.s), this.macro.s, this.ad, this.aa);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.c / 2 + arete * Math.Cos(Math.PI / 2 - tetap), this.y + this.sgn * (this.dim - this.macro.b - arete * Math.Sin(Math.PI / 2 - tetap)));
            }
            else
            {
                // With no s fillet, the floor runs straight between its two sharp corners at x ±
                // c/2.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.c / 2, this.y + this.sgn * (this.dim - this.macro.b));
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.c / 2, this.y + this.sgn * (this.dim - this.macro.b));
            }

            // The right-hand r fillet reuses tetac and aretac from the left-hand one, so both
            // walls are rounded with the same tangent length.
            if (this.macro.r > 0)
            {
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        // For edges 0 and 1 the sweep of tetap degrees ends at 0, for example 315
                        // to 0 for a 45° slope. For edges 2 and 3 it runs from 0 to tetap.
                        this.ad = 360 - ((90 - tetac * 180 / Math.PI) * 2);
                        this.aa = 0;
                        break;
                    case 2:
                    case 3:
                        this.ad = 0;
                        this.aa = ((90 - tetac * 180 / Math.PI) * 2);
                        break;
                }
                // The order is the reverse of the left-hand side: first the tangent on the slope,
                // then the centre, then the tangent on the wall, because the path is now climbing
                // back up.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.a / 2 - aretac * Math.Sin(tetap), this.y + this.sgn * (this.dim - this.macro.b - this.macro.d + aretac * Math.Cos(tetap)));
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.a / 2 - this.macro.r, this.y + this.sgn * (this.dim - this.macro.b - this.macro.d - aretac), this.macro.r, this.ad, this.aa);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.a / 2, this.y + this.sgn * (this.dim - this.macro.b - this.macro.d - aretac));
            }
            else
            {
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.a / 2, this.y + this.sgn * (this.dim - this.macro.b - this.macro.d));
            }
            // The path closes on the right-hand wall at the baseline this.y, mirroring its start
            // at x - a/2.
            this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.a / 2, this.y);
        }
    }
}
