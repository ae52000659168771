/*
 * Turns the current macro's dimension fields and the profile sizes in Cam.Shape (H, B, E) into
 * sequences of un_entraxe calls, one per vertex, passed in drawing order. Calls with zero in the
 * fifth argument place plain points; calls that pass macro.s or macro.r there also pass two angles
 * in degrees. Each method picks the Niveau level and the second argument of every call, then
 * increments num_entr so later outlines get a different number. The order of calls inside each
 * block is the outline order, so reordering or dropping a call changes the drawn shape.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;
namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws a closed outline for each side selected by macro.g: 0 draws only the front at
        /// level 0, 1 draws only the rear at level 3, 2 draws both, and any other value draws
        /// nothing but still increments num_entr. The outline is a c by d rectangle centred on x =
        /// a, with corners rounded by radius s. It has a tab on its right and left sides that
        /// reaches e beyond the rectangle, is 2r high and is centred on the rectangle's mid-height.
        /// Every call in both outlines passes the same num_entr.
        /// </summary>
        internal void DrawGroup3SubType35(CCam Cam)
        {
            // Front outline: the rectangle is centred at (a, H - b), so a larger b moves it down
            // from the H edge.
            if ((this.macro.g == 0 || this.macro.g == 2))
            {
                // Level 0 is cast to Niveau for every front call; the rear block below uses 3.
                int frontLevel = 0;
                // With s > 0 the outline starts s short of the right edge on the bottom side and
                // rounds the corner. Otherwise it starts exactly at the bottom-right corner (a +
                // c/2, H - b - d/2).
                if ((this.macro.s > 0))
                {
                    // For example, a = 100, c = 40, s = 5 gives x = 100 + 20 - 5 = 115, which is 5
                    // short of the right edge at 120.
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (Cam.Shape.H - ((this.macro.b + (this.macro.d / 2d)))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // Corner call: x is the same as the start point, y is raised by s, and it
                    // passes radius s with angles 0 and 90. The next point sits on the right edge
                    // at that same height.
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (Cam.Shape.H - ((this.macro.b - this.macro.s + (this.macro.d / 2d)))), this.macro.s, 0, 90, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b - this.macro.s + (this.macro.d / 2d)))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // Square corner: the single point is the bottom-right vertex, and the
                    // right-hand edge goes straight up from it.
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b + (this.macro.d / 2d)))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                // Right tab: the edge climbs to H - b - r, runs out e to x = a + c/2 + e, turns
                // round a radius-r call centred on (a + c/2 + e, H - b), then returns along H - b
                // + r to the rectangle edge. With b = 50, r = 8 and H = 200, the tab spans y 142
                // to 158.
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) + this.macro.e), (Cam.Shape.H - ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Radius r with angles 270 and 90, centred at the tab's outer end on the
                // rectangle's mid-height (H - b).
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) + this.macro.e), Cam.Shape.H - this.macro.b, this.macro.r, 270, 90, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) + this.macro.e), (Cam.Shape.H - ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Top-right corner: the right edge stops s below the top (H - b + d/2 - s) and the
                // outline turns along the top side. Without s the point is the corner itself.
                if ((this.macro.s > 0))
                {
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b + this.macro.s - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (Cam.Shape.H - ((this.macro.b + this.macro.s - this.macro.d / 2d))), this.macro.s, 270, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (Cam.Shape.H - ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                // Top-left corner, the mirror image of the top-right one about x = a: it is
                // entered from the top side at a - c/2 + s and leaves down the left edge.
                if ((this.macro.s > 0))
                {
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (Cam.Shape.H - ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (Cam.Shape.H - ((this.macro.b + this.macro.s - this.macro.d / 2d))), this.macro.s, 180, 270, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b + this.macro.s - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                // Left tab, the mirror of the right tab: it reaches e to the left of a - c/2 and
                // is centred on H - b, with the edge going down from H - b + r to H - b - r.
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) - this.macro.e), (Cam.Shape.H - ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Radius r with angles 90 and 270, the opposite pair to the right tab's 270 and
                // 90.
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) - this.macro.e), (Cam.Shape.H - this.macro.b), this.macro.r, 90, 270, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) - this.macro.e), (Cam.Shape.H - ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Bottom-left corner: the left edge stops s above the bottom, and the outline
                // turns onto the bottom side at a - c/2 + s.
                if ((this.macro.s > 0))
                {
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b - this.macro.s + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (Cam.Shape.H - ((this.macro.b - this.macro.s + this.macro.d / 2d))), this.macro.s, 90, 180, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (Cam.Shape.H - ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (Cam.Shape.H - ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                // Closing point on the bottom side. For s of zero or more it has the same x and y
                // as the first point of this outline, so the contour ends where it started. When s
                // is 0 it is the bottom-right corner.
                this.un_entraxe(((Niveau)(frontLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (Cam.Shape.H - ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            // Rear outline: every y value is the front y negated, so the same shape is drawn
            // centred at (a, -H + b). It uses the same num_entr as the front, since the counter
            // only moves at the end of the method.
            if ((this.macro.g == 1 || this.macro.g == 2))
            {
                // Level 3 is cast to Niveau for every rear call.
                int rearLevel = 3;
                if ((this.macro.s > 0))
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (-Cam.Shape.H + ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // Because y is negated, the corner angles are swapped relative to the front:
                    // this first corner passes 270 and 0 where the front passes 0 and 90. The
                    // other corners swap the same way, while both tab calls keep the front's angle
                    // pairs.
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (-Cam.Shape.H + ((this.macro.b - this.macro.s + this.macro.d / 2d))), this.macro.s, 270, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b - this.macro.s + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) + this.macro.e), (-Cam.Shape.H + ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Right tab of the rear outline, centred on -H + b, with the same 270 and 90
                // angles as on the front.
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) + this.macro.e), -Cam.Shape.H + this.macro.b, this.macro.r, 270, 90, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) + this.macro.e), (-Cam.Shape.H + ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if ((this.macro.s > 0))
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b + this.macro.s - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (-Cam.Shape.H + ((this.macro.b + this.macro.s - this.macro.d / 2d))), this.macro.s, 0, 90, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (-Cam.Shape.H + ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a + (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                if ((this.macro.s > 0))
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (-Cam.Shape.H + ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (-Cam.Shape.H + ((this.macro.b + this.macro.s - this.macro.d / 2d))), this.macro.s, 90, 180, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b + this.macro.s - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b - this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) - this.macro.e), (-Cam.Shape.H + ((this.macro.b - this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Left tab of the rear outline, with the same 90 and 270 angles as the front left
                // tab.
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) - this.macro.e), -Cam.Shape.H + this.macro.b, this.macro.r, 90, 270, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) - this.macro.e), (-Cam.Shape.H + ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b + this.macro.r))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if ((this.macro.s > 0))
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b - this.macro.s + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (-Cam.Shape.H + ((this.macro.b - this.macro.s + this.macro.d / 2d))), this.macro.s, 180, 270, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a - (this.macro.c / 2d)) + this.macro.s), (-Cam.Shape.H + ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, (this.macro.a - (this.macro.c / 2d)), (-Cam.Shape.H + ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                // Closes the rear outline on its first point, just as the front outline does.
                this.un_entraxe(((Niveau)(rearLevel)), this.num_entr, ((this.macro.a + (this.macro.c / 2d)) - this.macro.s), (-Cam.Shape.H + ((this.macro.b + this.macro.d / 2d))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            // One increment per call of the method, whether zero, one or two outlines were drawn.
            this.num_entr++;
        }
        /// <summary>
        /// Draws a three-point outline chosen by categ. Both of its branches increment num_entr; a
        /// categ matching neither value draws nothing and leaves num_entr unchanged. The second
        /// argument of every call is a 0 or 1 taken from edge, not num_entr.
        /// </summary>
        internal void DrawGroup3SubType36(CCam Cam)
        {
            // The first category passes this.niv as the level and places the points on the side at
            // +B/2 or -B/2, depending on edge.
            if ((this.categ == Nm.JMSGM("A0175")))
            {
                // Edge 0 or 3 selects the +B/2 side. Any other edge value falls through to the
                // -B/2 side below.
                if ((this.edge == 0 || this.edge == 3))
                {
                    // Convert.ToInt32 turns the bool into 1 for edge 0 or 1 and 0 otherwise. So
                    // with edge 3 this block passes 0 and with edge 0 it passes 1.
                    this.un_entraxe(((Niveau)(this.niv)), System.Convert.ToInt32((this.edge < 2)), this.macro.a, (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // Middle point at x = b, set d inward from the +B/2 edge, between the two edge
                    // points at x = a and x = a + c. With B = 100 and d = 10 it lies at y = 40.
                    this.un_entraxe(((Niveau)(this.niv)), System.Convert.ToInt32((this.edge < 2)), this.macro.b, (Cam.Shape.B / 2d - this.macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(((Niveau)(this.niv)), System.Convert.ToInt32((this.edge < 2)), (this.macro.a + this.macro.c), (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.num_entr++;
                    return;
                }
                // On the -B/2 side the middle point is set d toward the centre (+d), so it again
                // points inward. With B = 100 and d = 10 it lies at y = -40.
                this.un_entraxe(((Niveau)(this.niv)), System.Convert.ToInt32((this.edge < 2)), this.macro.a, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(this.niv)), System.Convert.ToInt32((this.edge < 2)), this.macro.b, -Cam.Shape.B / 2d + this.macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(((Niveau)(this.niv)), System.Convert.ToInt32((this.edge < 2)), (this.macro.a + this.macro.c), (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.num_entr++;
                return;
            }
            // The second category puts the same three-point shape on the -B edge with its middle
            // point at -B + d. The level is set explicitly from niv rather than cast from it.
            if ((this.categ == Nm.JMSGM("A0176")))
            {
                // niv equal to 1 selects AILE_SUP, with edge 0 or 1 giving a second argument of 1.
                if ((this.niv == 1))
                {
                    this.un_entraxe(Niveau.AILE_SUP, System.Convert.ToInt32((this.edge < 2)), this.macro.a, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(Niveau.AILE_SUP, System.Convert.ToInt32((this.edge < 2)), this.macro.b, -Cam.Shape.B + this.macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.un_entraxe(Niveau.AILE_SUP, System.Convert.ToInt32((this.edge < 2)), (this.macro.a + this.macro.c), -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    this.num_entr++;
                    return;
                }
                // Any other niv selects AILE_INF, and the second argument flips to edge > 2. For
                // example, edge 3 gives 1 here, while edge 0 or 1 gives 0.
                this.un_entraxe(Niveau.AILE_INF, System.Convert.ToInt32((this.edge > 2)), this.macro.a, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(Niveau.AILE_INF, System.Convert.ToInt32((this.edge > 2)), this.macro.b, -Cam.Shape.B + this.macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_entraxe(Niveau.AILE_INF, System.Convert.ToInt32((this.edge > 2)), (this.macro.a + this.macro.c), -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // No return is needed after this increment because the method ends here.
                this.num_entr++;
            }
        }
        /// <summary>
        /// Draws two shapes and increments num_entr once after each one. The first is a three-point
        /// shape on AME with its second argument taken from edge. The second is a four-point
        /// rectangle on AILE_INF that carries the already incremented num_entr.
        /// </summary>
        internal void DrawGroup3SubType37(CCam Cam)
        {
            // Outer points lie on y = H at x = a and x = a + c; the middle point at x = b sits at
            // y = d + E.
            this.un_entraxe(Niveau.AME, System.Convert.ToInt32((this.edge < 2)), this.macro.a, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Because Cam.Shape.E is added, d is counted from E rather than from zero. For
            // example, d = 20 and E = 8 put the point at y = 28.
            this.un_entraxe(Niveau.AME, System.Convert.ToInt32((this.edge < 2)), this.macro.b, this.macro.d + Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe(Niveau.AME, System.Convert.ToInt32((this.edge < 2)), (this.macro.a + this.macro.c), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // This increment comes between the two shapes, so the rectangle below receives a
            // number one higher than the value num_entr held on entry.
            this.num_entr++;
            // Rectangle from x = a to a + c spanning y -B/2 to B/2, the full B width. Its four
            // corners are passed in order and the first point is not repeated at the end.
            this.un_entraxe(Niveau.AILE_INF, this.num_entr, this.macro.a, -Cam.Shape.B / 2d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe(Niveau.AILE_INF, this.num_entr, (this.macro.a + this.macro.c), (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe(Niveau.AILE_INF, this.num_entr, (this.macro.a + this.macro.c), (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_entraxe(Niveau.AILE_INF, this.num_entr, this.macro.a, (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The second increment leaves num_entr two above its value on entry.
            this.num_entr++;
        }
    }
}
