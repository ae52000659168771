/*
 * Emits a point sequence for one macro against a CCam shape, choosing the sequence by the text
 * held in categ and reading sizes from macro and from Cam.Shape. Each branch calls un_point, or
 * un_insert for "CONTREVENT", once per vertex, so the order of the calls fixes the order of the
 * vertices within each Niveau level. When macro.r is non-zero, each corner becomes three calls: a
 * straight point, a point carrying macro.r and the angles held in the fields ad and aa, then
 * another straight point. Two branches finish by raising a pair of bInteraction flags chosen from
 * edge.
 */
using ValvoNia;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    [System.Reflection.Obfuscation(Exclude=true, Feature="controlflow")]
    internal partial class CMacro
    {
        /// <summary>
        /// Does nothing when Cam is null, and also nothing when categ matches none of the five
        /// tested strings, because there is no final else. The fields edge, sgn, y, niv and macro
        /// are read here but never changed, so they must be set before the call. Only ad, aa and
        /// the bInteraction flags are written.
        /// </summary>
        internal void DrawGroup1SubType3(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // categ is read once into text and compared with the string == operator, which is
            // ordinal, so a different letter case or an extra space falls through every branch.
            string text = this.categ;
            if (text == "AILE SUP")
            {
                // The upper-level sequence starts at x 0 on -Cam.Shape.B / 2 and steps in to
                // -macro.b / 2. With Shape.B 200 and macro.b 80, the first two points are (0,
                // -100) and (0, -40).
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // This is an exact comparison, so any non-zero macro.r, negative included, takes
                // the three-point rounded path below.
                if (this.macro.r == 0.0)
                {
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // The angles for the first corner depend on edge: 0 gives 0 to 90, 1 gives 90
                    // to 180, and 2 or 3 give 0 to 0. Any other value leaves ad and aa as an
                    // earlier call set them.
                    int num6 = this.edge;
                    switch (num6)
                    {
                        case 0:
                            this.ad = 0.0;
                            this.aa = 90.0;
                            break;
                        case 1:
                            this.ad = 90.0;
                            this.aa = 180.0;
                            break;
                        case 2:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                        case 3:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                    }
                    // The corner runs from x macro.a - macro.r to x macro.a, and only the middle
                    // point carries the radius and the angles. With a 100, b 80, r 10 and sgn 1,
                    // this gives (90, -40), then (90, -30) with radius 10, then (100, -30).
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, (double)this.sgn * (-this.macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, (double)this.sgn * -(this.macro.b / 2.0 - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, (double)this.sgn * -(this.macro.b / 2.0 - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The second corner on this level is shifted by y and signed by sgn, so it sits at
                // y + sgn * macro.b / 2 rather than at -sgn * macro.b / 2 like the first corner.
                if (this.macro.r == 0.0)
                {
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, this.y + (double)this.sgn * (this.macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // The second-corner angles: edge 0 gives 270 to 360, edge 1 gives 180 to 270,
                    // and 2 or 3 give zero.
                    int num7 = this.edge;
                    switch (num7)
                    {
                        case 0:
                            this.ad = 270.0;
                            this.aa = 360.0;
                            break;
                        case 1:
                            this.ad = 180.0;
                            this.aa = 270.0;
                            break;
                        case 2:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                        case 3:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                    }
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, this.y + (double)this.sgn * (this.macro.b / 2.0 - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, this.y + (double)this.sgn * (this.macro.b / 2.0 - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, this.y + (double)this.sgn * (this.macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Ends the upper-level run back at x 0, on the same y as the second corner.
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, this.y + (double)this.sgn * (this.macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

                // The lower level repeats the pattern starting from +Cam.Shape.B / 2. Unlike the
                // upper level it uses neither y nor sgn, so its corners sit at fixed ±macro.b / 2.
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.r == 0.0)
                {
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // Uses the same angle table as the first upper corner.
                    int num8 = this.edge;
                    switch (num8)
                    {
                        case 0:
                            this.ad = 0.0;
                            this.aa = 90.0;
                            break;
                        case 1:
                            this.ad = 90.0;
                            this.aa = 180.0;
                            break;
                        case 2:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                        case 3:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                    }
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, this.macro.b / 2.0 - this.macro.r, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, this.macro.b / 2.0 - this.macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The lower level's second corner uses the same zero-radius test as the first, so
                // both corners are either sharp or rounded together.
                if (this.macro.r == 0.0)
                {
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // Uses the same angle table as the second upper corner.
                    int num9 = this.edge;
                    switch (num9)
                    {
                        case 0:
                            this.ad = 270.0;
                            this.aa = 360.0;
                            break;
                        case 1:
                            this.ad = 180.0;
                            this.aa = 270.0;
                            break;
                        case 2:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                        case 3:
                            this.ad = 0.0;
                            this.aa = 0.0;
                            break;
                    }
                    // Here -(b / 2) + r equals -(b / 2 - r), so the first two points share a y.
                    // With b 80 and r 10 both sit at -30, and the third drops to -40.
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a, -(this.macro.b / 2.0) + this.macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, -(this.macro.b / 2.0 - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_INF, this.edge, this.macro.a - this.macro.r, -(this.macro.b / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point(Niveau.AILE_INF, this.edge, 0.0, -this.macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

                // Two web points at x macro.a: one at y, and one a full Cam.Shape.H away in the
                // sgn direction. The second is tagged with 3 - edge, which maps edge 0 to 3, 1 to
                // 2, 2 to 1 and 3 to 0.
                this.un_point(Niveau.AME, this.edge, this.macro.a, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Edges 0 and 3 mark the 0/3 pair of interaction flags. Every other edge value,
                // including values outside 0 to 3, marks the 1/2 pair.
                if (this.edge == 0 || this.edge == 3)
                {
                    this.bInteraction0 = this.bInteraction3 = true;
                    return;
                }
                this.bInteraction1 = this.bInteraction2 = true;
            }
            else if (text == "AILE INF")
            {
                // In this branch the upper-level points run from (macro.a, 0) to (0, -macro.b),
                // with no y or sgn offset.
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.r == 0.0)
                {
                    // Without a radius, the corner is the single point (macro.a, -macro.b).
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // With a radius, the run stops macro.r short of -macro.b, then places the
                    // radius point at (a - r, -b + r), then (a - r, -b). With a 100, b 50 and r 5
                    // that is (100, -45), (95, -45), (95, -50).
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, -this.macro.b + this.macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Here edges 0 and 3 share one angle pair, and 1 and 2 share the other. Values
                    // outside 0 to 3 leave ad and aa unchanged.
                    switch (this.edge)
                    {
                        case 0:
                        case 3:
                            this.ad = 0.0;
                            this.aa = 90.0;
                            break;
                        case 1:
                        case 2:
                            this.ad = 90.0;
                            this.aa = 180.0;
                            break;
                    }
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, -this.macro.b + this.macro.r, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The lower level repeats the same shape, but it is tagged with the opposite edge,
                // 3 - edge. It takes the 270/360 or 180/270 angle pairs instead.
                this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (this.macro.r == 0.0)
                {
                    this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a, -this.macro.b + this.macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    switch (this.edge)
                    {
                        case 0:
                        case 3:
                            this.ad = 270.0;
                            this.aa = 360.0;
                            break;
                        case 1:
                        case 2:
                            this.ad = 180.0;
                            this.aa = 270.0;
                            break;
                    }
                    this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.r, -this.macro.b + this.macro.r, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_INF, 3 - this.edge, this.macro.a - this.macro.r, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else if (text == "AME")
            {
                // This branch has no zero-radius shortcut for its corner. The second point is
                // always at -macro.b + macro.r, which with macro.r 0 lands on (macro.a, -macro.b),
                // the same y as the closing point below.
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a, -this.macro.b + this.macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Only a strictly positive macro.r adds the radius point and its follow-up point.
                // A zero or negative radius skips both.
                if (this.macro.r > 0.0)
                {
                    switch (this.edge)
                    {
                        case 0:
                        case 3:
                            this.ad = 0.0;
                            this.aa = 90.0;
                            break;
                        case 1:
                        case 2:
                            this.ad = 90.0;
                            this.aa = 180.0;
                            break;
                    }
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, -this.macro.b + this.macro.r, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, this.macro.a - this.macro.r, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The web points start macro.c beyond macro.a at height Cam.Shape.H, step to
                // (macro.a, H - macro.d), then end at (macro.a, 0) under the opposite edge, 3 -
                // edge. With a 100, c 20, H 300 and d 40 that is (120, 300), (100, 260), (100, 0).
                this.un_point(Niveau.AME, this.edge, this.macro.a + this.macro.c, Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, this.macro.a, Cam.Shape.H - this.macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, 3 - this.edge, this.macro.a, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Same flag rule as in the "AILE SUP" branch.
                if (this.edge == 0 || this.edge == 3)
                {
                    this.bInteraction0 = this.bInteraction3 = true;
                    return;
                }
                this.bInteraction1 = this.bInteraction2 = true;
            }
            else if (text == "CONTREVENT")
            {
                // num10 sets the sign of the x coordinates, and flag is passed as the second
                // argument to every un_insert call. Edges 1 and 2 make x negative and pass false;
                // every other edge value keeps x positive and passes true.
                int num10 = 1;
                bool flag = true;
                if (this.edge == 1 || this.edge == 2)
                {
                    num10 = -1;
                    flag = false;
                }
                // The y offsets combine Cam.Shape.B, macro.b, macro.c and Cam.Shape.E times the
                // tangent of macro.alpha, converted from degrees to radians. With B 200, b 50, c
                // 0, E 10 and alpha 45 the tangent is 1, so this near side is -75 + 10 = -65 and
                // the far side below is -125 - 10 = -135.
                this.un_insert(Niveau.AILE_SUP, flag, 0.0, -(Cam.Shape.B - this.macro.b) / 2.0 + this.macro.c + Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // When macro.alpha is positive, the point is tagged ContourChamfer.Type1 with
                // macro.alpha as its value; otherwise it gets ContourChamfer.None and 0. The tag
                // falls on alternate points: the second and fourth on the upper level, but the
                // first and third on the lower level.
                this.un_insert(Niveau.AILE_SUP, flag, (double)num10 * this.macro.a, -(Cam.Shape.B - this.macro.b) / 2.0 + this.macro.c + Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, (this.macro.alpha > 0.0) ? ContourChamfer.Type1 : ContourChamfer.None, (this.macro.alpha > 0.0) ? this.macro.alpha : 0.0, 0.0, 0.0, 0.0);
                this.un_insert(Niveau.AILE_SUP, flag, (double)num10 * this.macro.a, -(Cam.Shape.B + this.macro.b) / 2.0 + this.macro.c - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_insert(Niveau.AILE_SUP, flag, 0.0, -(Cam.Shape.B + this.macro.b) / 2.0 + this.macro.c - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, (this.macro.alpha > 0.0) ? ContourChamfer.Type1 : ContourChamfer.None, (this.macro.alpha > 0.0) ? this.macro.alpha : 0.0, 0.0, 0.0, 0.0);
                // The lower level uses the same four coordinates in the same order as the upper
                // level. Only the chamfer tags shift by one point.
                this.un_insert(Niveau.AILE_INF, flag, 0.0, -(Cam.Shape.B - this.macro.b) / 2.0 + this.macro.c + Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, (this.macro.alpha > 0.0) ? ContourChamfer.Type1 : ContourChamfer.None, (this.macro.alpha > 0.0) ? this.macro.alpha : 0.0, 0.0, 0.0, 0.0);
                this.un_insert(Niveau.AILE_INF, flag, (double)num10 * this.macro.a, -(Cam.Shape.B - this.macro.b) / 2.0 + this.macro.c + Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_insert(Niveau.AILE_INF, flag, (double)num10 * this.macro.a, -(Cam.Shape.B + this.macro.b) / 2.0 + this.macro.c - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, (this.macro.alpha > 0.0) ? ContourChamfer.Type1 : ContourChamfer.None, (this.macro.alpha > 0.0) ? this.macro.alpha : 0.0, 0.0, 0.0, 0.0);
                this.un_insert(Niveau.AILE_INF, flag, 0.0, -(Cam.Shape.B + this.macro.b) / 2.0 + this.macro.c - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else if (text == jm.fwd(88559))
            {
                // This branch works on the level cast from niv rather than on a fixed Niveau, and
                // starts at (0, y).
                this.un_point((Niveau)this.niv, this.edge, 0.0, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // sgn multiplies the part built from Cam.Shape.H, macro.b and macro.c, but the E *
                // tan(alpha) term is added outside it and does not change sign with sgn. With H
                // 300, b 100, c 0, E 10, alpha 45 and y 0, sgn 1 puts the points at 100 + 10 = 110
                // and 200 - 10 = 190. With sgn -1 they become -100 + 10 = -90 and -200 - 10 =
                // -210.
                this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * ((Cam.Shape.H - this.macro.b) / 2.0 + this.macro.c) + Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, (this.macro.alpha > 0.0) ? ContourChamfer.Type1 : ContourChamfer.None, (this.macro.alpha > 0.0) ? this.macro.alpha : 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * ((Cam.Shape.H - this.macro.b) / 2.0 + this.macro.c) + Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // As in the "CONTREVENT" branch, the chamfer tag goes on alternate points, here
                // the second and fourth of the five.
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * ((Cam.Shape.H + this.macro.b) / 2.0 + this.macro.c) - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, (this.macro.alpha > 0.0) ? ContourChamfer.Type1 : ContourChamfer.None, (this.macro.alpha > 0.0) ? this.macro.alpha : 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * ((Cam.Shape.H + this.macro.b) / 2.0 + this.macro.c) - Cam.Shape.E * Math.Tan(this.macro.alpha * 3.1415926535897931 / 180.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }
    }
}
