/*
 * Generates two notch shapes for CMacro. DrawGroup2WebSubType6 emits a contour through un_entraxe.
 * The contour goes on the web level, and a mirrored copy goes on the rear web level. Both are
 * centred at an offset from the chosen end of the shape, and each has optional rounded corners and
 * an optional trapezoidal tab. It then adds one chamfered straight cut across the matching flange
 * for each side of the notch. DrawGroup2WebSubType7 emits one contour through un_point that ends
 * in a half circle, then records the chamfer code and its parameters on face[1] or face[2]. Both
 * read the shared fields edge, y, sgn, categ and macro, and overwrite ad and aa.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.MacroManager;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Returns without drawing when Cam is null. The notch centre along the length is num5 +
        /// num4 * macro.e, so with Length 1000 and e 200 edge 0 gives 200 and edge 1 gives 800.
        /// Every x below is that centre offset by a/2, h/2, g, r or a1.
        /// </summary>
        internal void DrawGroup2WebSubType6(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // ki is the base ordinate of the rear-web contour and num3 sets which way its offsets
            // run. For edges 2 and 3 the contour starts at -Cam.Shape.H and ki - num3 * b adds b.
            // For other edges it starts at 0 and subtracts b.
            double ki = 0;
            double num3 = 1;
            if ((this.edge == 3) || (this.edge == 2))
            {
                ki = -Cam.Shape.H;
                num3 = -1.0;
            }
            // For edges 1 and 2 the offset e is measured backwards from Cam.Shape.Length instead
            // of forwards from 0, which mirrors the notch to the other end.
            double num4 = 1;
            double num5 = 0;
            if ((this.edge == 1) || (this.edge == 2))
            {
                num4 = -1.0;
                num5 = Cam.Shape.Length;
            }
            // a1 widens the notch on level 0 by the run of a bevel at |alpha| degrees over the
            // depth E - i. With E 10, i 2 and alpha 45, a1 is 8 * tan 45° = 8, so the outer points
            // sit 8 beyond each side of width a. Alpha 0 gives a1 = 0.
            this.a1 = (Cam.Shape.E - this.macro.i) * Math.Tan((Math.Abs(this.macro.alpha) * Math.PI) / 180.0);
            // A non-zero r selects the contour with rounded corners, and r of zero uses the square
            // sequence in the else branch. Throughout the web and rear-web calls the second
            // argument is 1 for edges 0 and 1 and 0 otherwise.
            if (this.macro.r != 0.0)
            {
                // The web contour starts on level 0 at y, a1 left of the notch. It drops to depth
                // E - i on AME at the left side, then runs to b - r, where the first quarter arc
                // begins.
                this.un_entraxe((Niveau)0, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) - this.a1, this.y + (0 * this.sgn));
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), this.y + (this.sgn * (Cam.Shape.E - this.macro.i)));
                // ad and aa are the start and end angles of the next arc, picked per edge pair so
                // that the arc joins the side line to the line at offset b.
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        this.ad = 180;
                        this.aa = 270;
                        break;

                    case 2:
                    case 3:
                        this.ad = 90;
                        this.aa = 180;
                        break;
                }
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), this.y + (this.sgn * (this.macro.b - this.macro.r)));
                // The arc centre sits r inside the side and r short of b, so its quarter circle
                // links the point at b - r before it with the point at b after it.
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) + this.macro.r, this.y + (this.sgn * (this.macro.b - this.macro.r)), this.macro.r, this.ad, this.aa);
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) + this.macro.r, this.y + (this.sgn * this.macro.b));
                // The tab is added only when h, g and f are all non-zero. With centre 200, h 20, g
                // 5 and f 10, its points are at x 185 and 215 on the b line and at x 190 and 210
                // on b + 10.
                if (((this.macro.h != 0.0) && (this.macro.g != 0.0)) && (this.macro.f != 0.0))
                {
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0) - this.macro.g, this.y + (this.sgn * this.macro.b));
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0), this.y + (this.sgn * (this.macro.b + this.macro.f)));
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0), this.y + (this.sgn * (this.macro.b + this.macro.f)));
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0) + this.macro.g, this.y + (this.sgn * this.macro.b));
                }
                // The second corner takes a new angle pair so its quarter arc turns from the b
                // line back onto the right side.
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        this.ad = 270;
                        this.aa = 0;
                        break;

                    case 2:
                    case 3:
                        this.ad = 0;
                        this.aa = 90;
                        break;
                }
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) - this.macro.r, this.y + (this.sgn * this.macro.b));
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) - this.macro.r, this.y + (this.sgn * (this.macro.b - this.macro.r)), this.macro.r, this.ad, this.aa);
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), this.y + (this.sgn * (this.macro.b - this.macro.r)));
                // The contour closes symmetrically: back to depth E - i, then to level 0 at y, a1
                // right of the notch. num_entr then advances before the rear copy.
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), this.y + (this.sgn * (Cam.Shape.E - this.macro.i)));
                this.un_entraxe((Niveau)0, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) + this.a1, this.y + (0 * this.sgn));
                this.num_entr++;
                // The rear copy uses the same x positions on AME_ARRIERE, with absolute ordinates
                // from ki instead of y and sgn. For edges 0 and 1 the depth points lie at -(E -
                // i). For edge 2 with H 300, E 10, i 2 and b 50, they lie at -292 and the b line
                // lies at -250.
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) - this.a1, ki);
                if ((this.edge == 1) || (this.edge == 0))
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), (double)((ki - Cam.Shape.E) + this.macro.i));
                }
                else
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), (double)((ki + Cam.Shape.E) - this.macro.i));
                }
                // The rear arcs receive -aa and -ad, negating and swapping the pair. This reflects
                // each front arc across the horizontal axis to match the mirrored ordinates.
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        this.ad = 90;
                        this.aa = 180;
                        break;

                    case 2:
                    case 3:
                        this.ad = 180;
                        this.aa = 270;
                        break;
                }
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), (double)(ki - (num3 * (this.macro.b - this.macro.r))));
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) + this.macro.r, (double)(ki - (num3 * (this.macro.b - this.macro.r))), this.macro.r, -this.aa, -this.ad);
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) + this.macro.r, (double)(ki - (num3 * this.macro.b)));
                if (((this.macro.h != 0.0) && (this.macro.g != 0.0)) && (this.macro.f != 0.0))
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0) - this.macro.g, (double)(ki - (num3 * this.macro.b)));
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0), (double)(ki - (num3 * (this.macro.b + this.macro.f))));
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0), (double)(ki - (num3 * (this.macro.b + this.macro.f))));
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0) + this.macro.g, (double)(ki - (num3 * this.macro.b)));
                }
                switch (this.edge)
                {
                    case 0:
                    case 1:
                        this.ad = 0;
                        this.aa = 90;
                        break;

                    case 2:
                    case 3:
                        this.ad = 270;
                        this.aa = 0;
                        break;
                }
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0) - this.macro.r, (double)(ki - (num3 * this.macro.b)));
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) - this.macro.r, (double)(ki - (num3 * (this.macro.b - this.macro.r))), this.macro.r, -this.aa, -this.ad);
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), (double)(ki - (num3 * (this.macro.b - this.macro.r))));
                if ((this.edge == 1) || (this.edge == 0))
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), (double)((ki - Cam.Shape.E) + this.macro.i));
                }
                else
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), (double)((ki + Cam.Shape.E) - this.macro.i));
                }
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0) + this.a1, ki);
                this.num_entr++;
            }
            else
            {
                // The square version keeps the same level-0 and depth points, but the sides run
                // straight to b without arcs, so ad and aa are not touched.
                this.un_entraxe((Niveau)0, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) - this.a1, this.y + (0 * this.sgn));
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), this.y + (this.sgn * (Cam.Shape.E - this.macro.i)));
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), this.y + (this.sgn * this.macro.b));
                if (((this.macro.h != 0.0) && (this.macro.g != 0.0)) && (this.macro.f != 0.0))
                {
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0) - this.macro.g, this.y + (this.sgn * this.macro.b));
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0), this.y + (this.sgn * (this.macro.b + this.macro.f)));
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0), this.y + (this.sgn * (this.macro.b + this.macro.f)));
                    this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0) + this.macro.g, this.y + (this.sgn * this.macro.b));
                }
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), this.y + (this.sgn * this.macro.b));
                this.un_entraxe(Niveau.AME, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), this.y + (this.sgn * (Cam.Shape.E - this.macro.i)));
                this.un_entraxe((Niveau)0, Convert.ToInt32((this.edge < 2)), (double)((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) + this.a1, this.y + (0 * this.sgn));
                this.num_entr++;
                // This is the rear copy of the square contour. edge < 2 chooses between the
                // downward and upward depth ordinates, as the edge test does in the rounded
                // branch.
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0) - this.a1, ki);
                if (this.edge < 2)
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), (double)((ki - Cam.Shape.E) + this.macro.i));
                }
                else
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), (double)((ki + Cam.Shape.E) - this.macro.i));
                }
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0), (double)(ki - (num3 * this.macro.b)));
                if (((this.macro.h != 0.0) && (this.macro.g != 0.0)) && (this.macro.f != 0.0))
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0) - this.macro.g, (double)(ki - (num3 * this.macro.b)));
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) - (this.macro.h / 2.0), (double)(ki - (num3 * (this.macro.b + this.macro.f))));
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0), (double)(ki - (num3 * (this.macro.b + this.macro.f))));
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.h / 2.0) + this.macro.g, (double)(ki - (num3 * this.macro.b)));
                }
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), (double)(ki - (num3 * this.macro.b)));
                if (this.edge < 2)
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), (double)((ki - Cam.Shape.E) + this.macro.i));
                }
                else
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0), (double)((ki + Cam.Shape.E) - this.macro.i));
                }
                this.un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32((this.edge < 2)), (double)(num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0) + this.a1, ki);
                this.num_entr++;
            }
            // The flange cut spans -B to 0 by default. When categ is "U" it is centred as -B/2 to
            // B/2, so B 100 gives -50 to 50.
            double num = 0;
            double num2 = -Cam.Shape.B;
            if (this.categ == "U")
            {
                num = Cam.Shape.B / 2.0;
                num2 = -Cam.Shape.B / 2.0;
            }
            // num6 is the chamfer code derived from alpha and the depth i against thickness E. It
            // is attached, with alpha and i, to the second point of each flange segment.
            int num6 = this.GetStandardChamferUsiFromValue(this.macro.alpha, 0, 0, this.macro.i, Cam.Shape.E);
            // Edges 0 and 1 cut AILE_SUP, and any other edge value cuts AILE_INF. Each side of the
            // notch, at centre ± (a/2 + a1), gets its own two-point segment. num_entr is passed as
            // its number and advances after each segment, so the two segments get different
            // values.
            if ((this.edge == 0) || (this.edge == 1))
            {
                this.un_entraxe(Niveau.AILE_SUP, this.num_entr, (((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) - this.a1), num2);
                this.un_entraxe(Niveau.AILE_SUP, this.num_entr, (((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) - this.a1), num, 0, 0, 0, (ContourChamfer)num6, this.macro.alpha, 0, this.macro.i);
                this.num_entr++;
                this.un_entraxe(Niveau.AILE_SUP, this.num_entr, (((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) + this.a1), num2);
                this.un_entraxe(Niveau.AILE_SUP, this.num_entr, (((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) + this.a1), num, 0, 0, 0, (ContourChamfer)num6, this.macro.alpha, 0, this.macro.i);
                this.num_entr++;
            }
            else
            {
                this.un_entraxe(Niveau.AILE_INF, this.num_entr, (((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) - this.a1), num2);
                this.un_entraxe(Niveau.AILE_INF, this.num_entr, (((num5 + (num4 * this.macro.e)) - (this.macro.a / 2.0)) - this.a1), num, 0, 0, 0, (ContourChamfer)num6, this.macro.alpha, 0, this.macro.i);
                this.num_entr++;
                this.un_entraxe(Niveau.AILE_INF, this.num_entr, (((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) + this.a1), num2);
                this.un_entraxe(Niveau.AILE_INF, this.num_entr, (((num5 + (num4 * this.macro.e)) + (this.macro.a / 2.0)) + this.a1), num, 0, 0, 0, (ContourChamfer)num6, this.macro.alpha, 0, this.macro.i);
                this.num_entr++;
            }
        }

        /// <summary>
        /// Returns without drawing when Cam is null. macro.r is overwritten with b / 2, so the
        /// single arc below is a half circle spanning the strip of width b, and any earlier r is
        /// replaced.
        /// </summary>
        internal void DrawGroup2WebSubType7(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            this.macro.r = this.macro.b / 2.0;
            // For categ "U" the contour starts with a bevel over E - c - e at angle alpha, steps
            // through E - c - e and E - e, and stores (e + d) * tan(beta) in the shared field x.
            // Other categories use one bevel over E - c and set x to 0.
            if (this.categ == "U")
            {
                this.un_point((Niveau)this.niv, this.edge, (Cam.Shape.E - this.macro.c - this.macro.e) * Math.Tan((Math.Abs(this.macro.alpha) * Math.PI) / 180.0), this.y);
                this.un_point((Niveau)this.niv, this.edge, 0, this.y + (this.sgn * (Cam.Shape.E - this.macro.c - this.macro.e)));
                this.un_point((Niveau)this.niv, this.edge, 0, this.y + (this.sgn * (Cam.Shape.E - this.macro.e)));
                this.x = (this.macro.e + this.macro.d) * Math.Tan((Math.Abs(this.macro.beta) * Math.PI) / 180.0);
            }
            else
            {
                this.un_point((Niveau)this.niv, this.edge, (Cam.Shape.E - this.macro.c) * Math.Tan((Math.Abs(this.macro.alpha) * Math.PI) / 180.0), this.y);
                this.un_point((Niveau)this.niv, this.edge, 0, this.y + (this.sgn * (Cam.Shape.E - this.macro.c)));
                this.x = 0;
            }
            // From depth E + d the contour runs out to a - r, turns through the half circle
            // centred at a - r and E + d + r, and returns along E + d + b to x 0. With b 40 and a
            // 100 the radius is 20, and the tip reaches x 100.
            this.un_point((Niveau)this.niv, this.edge, this.x, this.y + (this.sgn * (Cam.Shape.E + this.macro.d)));
            this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * (Cam.Shape.E + this.macro.d)));
            // Each angle pair covers half a circle. Edges 1 and 2 sweep 90 to 270, the opposite
            // half to the 270 to 90 used by edges 0 and 3.
            switch (this.edge)
            {
                case 0:
                case 3:
                    this.ad = 270;
                    this.aa = 90;
                    break;

                case 1:
                case 2:
                    this.ad = 90;
                    this.aa = 270;
                    break;
            }
            this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * (this.macro.r + Cam.Shape.E + this.macro.d)), this.macro.r, this.ad, this.aa);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a - this.macro.r, this.y + (this.sgn * (this.macro.b + Cam.Shape.E + this.macro.d)));
            this.un_point((Niveau)this.niv, this.edge, 0, this.y + (this.sgn * (this.macro.b + Cam.Shape.E + this.macro.d)));

            // The local alpha holds the chamfer code, not an angle. The code and the values alpha,
            // beta, c and d go to face[1] for edges 0 and 1 and to face[2] for edges 2 and 3.
            // Edges 0 and 3 fill the Deb fields and edges 1 and 2 the Fin fields. Any other edge
            // value stores nothing.
            int alpha = this.GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.e, this.macro.c, Cam.Shape.E);
            switch (this.edge)
            {
                case 0:
                    this.face[1].usiDeb = alpha;
                    this.face[1].v0Deb = this.macro.alpha;
                    this.face[1].v1Deb = this.macro.beta;
                    this.face[1].v2Deb = this.macro.c;
                    this.face[1].v3Deb = this.macro.d;
                    break;

                case 1:
                    this.face[1].usiFin = alpha;
                    this.face[1].v0Fin = this.macro.alpha;
                    this.face[1].v1Fin = this.macro.beta;
                    this.face[1].v2Fin = this.macro.c;
                    this.face[1].v3Fin = this.macro.d;
                    break;

                case 2:
                    this.face[2].usiFin = alpha;
                    this.face[2].v0Fin = this.macro.alpha;
                    this.face[2].v1Fin = this.macro.beta;
                    this.face[2].v2Fin = this.macro.c;
                    this.face[2].v3Fin = this.macro.d;
                    break;

                case 3:
                    this.face[2].usiDeb = alpha;
                    this.face[2].v0Deb = this.macro.alpha;
                    this.face[2].v1Deb = this.macro.beta;
                    this.face[2].v2Deb = this.macro.c;
                    this.face[2].v3Deb = this.macro.d;
                    break;
            }
        }

    }
}
