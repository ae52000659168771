/*
 * Builds contour point sequences for two macro subtypes by calling un_point over and over.
 * DrawGroup1SubType25 first places points on the AILE_SUP and AILE_INF levels and then on the
 * level held in niv; DrawGroup1SubType29 places points only on niv. Each method follows one path
 * when type is 0 and a second path otherwise, in which y values are measured from Cam.Shape.H
 * instead of 0 and the side index edge is mostly swapped with 3 - edge. Both methods read macro,
 * edge and niv, and they write the shared fields a1, ad and aa as well as entries of face.
 * DrawGroup1SubType29 also writes b1, b2, a3 and b3 and overwrites macro.alpha, so code that reads
 * those later sees these values. Points are passed in the order they are emitted, so reordering
 * the calls changes the sequence that un_point receives.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Treats macro.alpha and macro.beta as degrees, since each goes through Math.PI / 180
        /// before Tan. The type 0 path returns early and never touches face; every other type value
        /// falls through to the second path.
        /// </summary>
        private void DrawGroup1SubType25(CCam Cam, int type)
        {
            double pb1;
            double ang;
            int updwnFlag;

            //Ang=atan(c/(h-b))
            double Ang = Math.Atan((double)(macro.c / (Cam.Shape.H - macro.b)));
            Ang = Utility.RadiansToDegrees(Ang);

            double beta_ = macro.beta;

            if (type == 0)
            {
                // chamf is the chamfer code for the niv points, based on the sign of alpha.
                // chamf_deb starts at 1 for the AILE_SUP point and is then reused for the AILE_INF
                // point.
                int chamf = 0;
                int chamf_deb = 1;
                // Exclusive-or of two bools: updwnFlag is 0 when exactly one of them is true. So
                // alpha 10 with edge 0 gives 0, while alpha 10 with edge 1 gives 1.
                if (macro.alpha >= 0 ^ edge == 1)
                    updwnFlag = 0;
                else
                    updwnFlag = 1;
                if (updwnFlag == 0)
                {
                    if (macro.alpha < 0)
                        chamf = 2;
                    if (macro.alpha > 0)
                        chamf = 1;
                    // 3 % 4 - edge evaluates to 3 - edge and 0 % 4 + edge evaluates to edge, so
                    // with edge 1 the side indexes are 2 and 1.
                    un_point(Niveau.AILE_SUP, 3 % 4 - edge, (double)(0), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                    // Shifts x by the full width times tan|alpha|. For example, B = 100 with alpha
                    // = 45 gives a shift of 100.
                    un_point(Niveau.AILE_SUP, 0 % 4 + edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180)), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf_deb, (double)(Ang), (double)(Ang), (double)(0), (double)(0));
                    // chamf_deb is reassigned only after the AILE_SUP point has used the value 1.
                    // Moving these checks earlier would change that point. For the AILE_INF point,
                    // beta 0 gives 0, negative beta gives 2, and positive beta keeps 1.
                    if (beta_ == 0)
                        chamf_deb = 0;
                    if (macro.beta < 0)
                        chamf_deb = 2;
                    un_point(Niveau.AILE_INF, 0 % 4 + edge, (double)(0), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf_deb, (double)(beta_), (double)(beta_), (double)(0), (double)(0));
                    un_point(Niveau.AILE_INF, 3 % 4 - edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180)), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                }
                else
                {
                    // Here the alpha-sign mapping is the reverse of the branch above: positive
                    // alpha gives 2 and negative alpha gives 1.
                    if (macro.alpha > 0)
                        chamf = 2;
                    if (macro.alpha < 0)
                        chamf = 1;
                    // In this branch the tan|alpha| shift sits on the +B/2 point instead of the
                    // -B/2 point.
                    un_point(Niveau.AILE_SUP, 3 % 4 - edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180)), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                    un_point(Niveau.AILE_SUP, 0 % 4 + edge, (double)(0), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf_deb, (double)(Ang), (double)(Ang), (double)(0), (double)(0));
                    if (beta_ == 0)
                        chamf_deb = 0;
                    if (macro.beta < 0)
                        chamf_deb = 2;
                    un_point(Niveau.AILE_INF, 0 % 4 + edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180)), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf_deb, (double)(beta_), (double)(beta_), (double)(0), (double)(0));
                    un_point(Niveau.AILE_INF, 3 % 4 - edge, (double)(0), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                }
                // With zero alpha neither sign test fired, so chamf stays 0.
                if (macro.alpha == 0)
                    chamf = 0;
                // Half-width shift, stored in the field a1. For example, B = 200 with alpha = 45
                // gives a1 = 100.
                a1 = (double)(Cam.Shape.B / 2.0) * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180);
                // pb1 is the horizontal run of the beta slope over height b, and ang is the angle
                // measured from the vertical. beta 0 gives pb1 = 0 and ang = 90.
                pb1 = Math.Tan(macro.beta * Math.PI / 180) * (double)macro.b;
                ang = 90 - macro.beta;
                // The first three niv points run from y 0 at x c - a1, to H - b, to H at x a - a1.
                // Every x value is shifted by -a1.
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.c - a1), (double)(0), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf, (double)(macro.alpha), (double)(macro.alpha), (double)(0), (double)(0));
                un_point((Niveau)niv, 0 % 4 + edge, (double)(-a1), (double)(Cam.Shape.H - macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1), (double)(Cam.Shape.H), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                // The corner at (a - a1 + pb1, H - b) is emitted in one of three ways. Positive r
                // gives three points with an r arc, zero r gives a single point, and negative r
                // gives three points using a tangent length pr.
                if (macro.r > 0)
                {
                    // Switches on 3 - edge, so edge 0 selects case 3. An edge outside 0–3 matches
                    // no case, and ad and aa keep the values they already had.
                    updwnFlag = 3 % 4 - edge;
                    switch (updwnFlag)
                    {
                        case 0:
                            ad = 180;
                            aa = 90;
                            break;
                        case 1:
                            ad = 90;
                            aa = 360;
                            break;
                        case 2:
                            ad = 0;
                            aa = CCam.modulo360(360 - ang);
                            break;
                        case 3:
                            ad = CCam.modulo360(180 + ang);
                            aa = 180;
                            break;
                    }
                    // Steps back from the corner by r along the ang direction. With beta 0, ang is
                    // 90, so this point is (a - a1, H - b + r).
                    un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1 + pb1 - Math.Cos(ang * Math.PI / 180) * macro.r), (double)(Cam.Shape.H - macro.b + Math.Sin(ang * Math.PI / 180) * macro.r), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf, (double)(macro.alpha), (double)(macro.alpha), (double)(0), (double)(0));
                    // Passes r together with the ad and aa chosen above, at the corner
                    // coordinates.
                    un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1 + pb1), (double)(Cam.Shape.H - macro.b), (double)macro.r, ad, aa, ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                    un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1 - Math.Abs((double)macro.r) + pb1), (double)(Cam.Shape.H - macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                }
                else if (macro.r == 0)
                {
                    un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1 + pb1), (double)(Cam.Shape.H - macro.b), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf, (double)(macro.alpha), (double)(macro.alpha), (double)(0), (double)(0));
                }
                else
                {
                    // pr = |r| / tan(ang / 2). ang 90 gives tan 45 = 1, so pr equals |r|.
                    double pr = Math.Abs((double)macro.r) / Math.Tan(ang * Math.PI / 180 / 2);
                    // Equals 180 - ang. ang 90 gives pra 90, which then offsets ad or aa in cases
                    // 2 and 3.
                    double pra = (90 - ang / 2) * 2;
                    updwnFlag = 3 % 4 - edge;
                    switch (updwnFlag)
                    {
                        case 0:
                            ad = 270;
                            aa = 0;
                            break;
                        case 1:
                            ad = 180;
                            aa = 270;
                            break;
                        case 2:
                            ad = 90;
                            aa = CCam.modulo360(90 + pra);
                            break;
                        case 3:
                            ad = CCam.modulo360(90 - pra);
                            aa = 90;
                            break;
                    }
                    un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1 + pb1 - Math.Cos(ang * Math.PI / 180) * pr), (double)(Cam.Shape.H - macro.b + Math.Sin(ang * Math.PI / 180) * pr), (double)(0), (double)(0), (double)(0), (ContourChamfer)chamf, (double)(macro.alpha), (double)(macro.alpha), (double)(0), (double)(0));
                    // The |r| arc point sits pr to the left of the corner and |r| above the H - b
                    // line.
                    un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1 + pb1 - pr), (double)(Cam.Shape.H - macro.b + Math.Abs((double)macro.r)), (double)(Math.Abs((double)macro.r)), ad, aa, ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                    un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a - a1 + pb1 - pr), (double)(Cam.Shape.H - macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                }
                // Closes the niv sequence back at x 0 on the H - b line.
                un_point((Niveau)niv, 3 % 4 - edge, (double)(0), (double)(Cam.Shape.H - macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                return;
            }

            // These are the same quantities as pb1 and ang in the type 0 path, recomputed under
            // new names for this path.
            double xn = Math.Tan(macro.beta * Math.PI / 180) * (double)macro.b;
            double xm = (double)(90 - macro.beta);

            // updwnFlagA holds a chamfer code, starting at 2 for the AILE_SUP point. updwnFlagB
            // holds the alpha-based code for the niv points.
            int updwnFlagA = 2;
            int updwnFlagB = 0;
            if (macro.alpha >= 0 ^ edge == 1)
                updwnFlag = 0;
            else
                updwnFlag = 1;

            if (updwnFlag == 0)
            {
                // Unlike the type 0 path, both branches here map positive alpha to 1 and negative
                // alpha to 2, whatever the value of updwnFlag.
                if (macro.alpha > 0)
                    updwnFlagB = 1;
                if (macro.alpha < 0)
                    updwnFlagB = 2;
                un_point(Niveau.AILE_SUP, 3 % 4 - edge, (double)(0), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                un_point(Niveau.AILE_SUP, 0 % 4 + edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180)), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)updwnFlagA, (double)(Ang), (double)(Ang), (double)(0), (double)(0));
                // After the AILE_SUP point, beta 0 gives 0, negative beta gives 1, and positive
                // beta keeps 2.
                if (beta_ == 0)
                    updwnFlagA = 0;
                if (macro.beta < 0)
                    updwnFlagA = 1;
                un_point(Niveau.AILE_INF, 0 % 4 + edge, (double)(0), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)updwnFlagA, (double)(beta_), (double)(beta_), (double)(0), (double)(0));
                un_point(Niveau.AILE_INF, 3 % 4 - edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180)), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            }
            else
            {
                if (macro.alpha > 0)
                    updwnFlagB = 1;
                if (macro.alpha < 0)
                    updwnFlagB = 2;
                un_point(Niveau.AILE_SUP, 3 % 4 - edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180)), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                un_point(Niveau.AILE_SUP, 0 % 4 + edge, (double)(0), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)updwnFlagA, (double)(Ang), (double)(Ang), (double)(0), (double)(0));
                if (beta_ == 0)
                    updwnFlagA = 0;
                if (macro.beta < 0)
                    updwnFlagA = 1;
                un_point(Niveau.AILE_INF, 0 % 4 + edge, (double)(Cam.Shape.B * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180)), (double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), (ContourChamfer)updwnFlagA, (double)(beta_), (double)(beta_), (double)(0), (double)(0));
                un_point(Niveau.AILE_INF, 3 % 4 - edge, (double)(0), -(double)(Cam.Shape.B / 2.0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            }
            // With zero alpha neither sign test fired, so updwnFlagB stays 0.
            if (macro.alpha == 0)
                updwnFlagB = 0;
            a1 = (double)(Cam.Shape.B / 2.0) * Math.Tan(Math.Abs((double)macro.alpha) * Math.PI / 180);
            // These are the type 0 niv points with y mirrored: c - a1 now sits at H, -a1 at b, and
            // a - a1 at 0.
            un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.c - a1), (double)(Cam.Shape.H), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            un_point((Niveau)niv, 3 % 4 - edge, (double)(-a1), (double)(macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1), (double)(0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            if (macro.r > 0)
            {
                // Switches on edge directly, not on 3 - edge as the type 0 arc does. An edge
                // outside 0–3 leaves ad and aa unchanged.
                switch (edge)
                {
                    case 0:
                        ad = 180;
                        aa = CCam.modulo360(180 - xm);
                        break;
                    case 1:
                        ad = CCam.modulo360(xm);
                        aa = 360;
                        break;
                    case 2:
                        ad = 0;
                        aa = 270;
                        break;
                    case 3:
                        ad = 270;
                        aa = 180;
                        break;
                }
                // Steps from the corner (a - a1 + xn, b) by r along xm, going down in y because of
                // the mirroring.
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1 + xn - Math.Cos(xm * Math.PI / 180) * macro.r), (double)(macro.b - Math.Sin(xm * Math.PI / 180) * macro.r), (double)(0), (double)(0), (double)(0), (ContourChamfer)updwnFlagB, (double)(macro.alpha), (double)(macro.alpha), (double)(0), (double)(0));
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1 + xn), (double)(macro.b), (double)(Math.Abs((double)macro.r)), ad, aa, ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1 + xn - Math.Abs((double)macro.r)), (double)(macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            }
            else if (macro.r == 0)
            {
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1 + xn), (double)(macro.b), (double)(0), (double)(0), (double)(0), (ContourChamfer)updwnFlagB, (double)(macro.alpha), (double)(macro.alpha), (double)(0), (double)(0));
            }
            else
            {
                // With xm 90 (beta 0), pr equals |r| and pra equals 90.
                double pr = Math.Abs((double)macro.r) / Math.Tan(xm * Math.PI / 180 / 2);
                double pra = (90 - xm / 2) * 2;
                switch (edge)
                {
                    case 0:
                        ad = 270;
                        aa = CCam.modulo360(270 + pra);
                        break;
                    case 1:
                        ad = CCam.modulo360(270 - pra);
                        aa = 270;
                        break;
                    case 2:
                        ad = 90;
                        aa = 180;
                        break;
                    case 3:
                        ad = 0;
                        aa = 90;
                        break;
                }
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1 + xn - Math.Cos(xm * Math.PI / 180) * pr), (double)(macro.b - Math.Sin(xm * Math.PI / 180) * pr), (double)(0), (double)(0), (double)(0), (ContourChamfer)updwnFlagB, (double)(macro.alpha), (double)(macro.alpha), (double)(0), (double)(0));
                // The arc point sits pr to the left of the corner and |r| below b, with radius
                // |r|.
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1 + xn - pr), (double)(macro.b - Math.Abs((double)macro.r)), (double)(Math.Abs((double)macro.r)), ad, aa, ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a - a1 + xn - pr), (double)(macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            }
            // Closes the sequence at x 0 on the b line.
            un_point((Niveau)niv, 0 % 4 + edge, (double)(0), (double)(macro.b), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            // Runs only on this path, because type 0 returned earlier. The stored value equals
            // Ang, and c of zero or less leaves face[2] untouched.
            if (macro.c > 0)
            {
                face[2].usiDeb = 2;
                face[2].v1Deb = Math.Atan((double)(macro.c / (Cam.Shape.H - macro.b))) * 180 / Math.PI;
            }
        }

        /// <summary>
        /// Places the points on niv alone, deriving its slope from d and the height H - c. It
        /// writes the start or end entries of face[1] and face[2] depending on edge.
        /// </summary>
        private void DrawGroup1SubType29(CCam Cam, int type)
        {
            int swflag;
            double Xn;

            if (type == 0)
            {
                // Overwrites macro.alpha with the slope angle in radians; any later reader of
                // macro.alpha sees this value. For example, d = 10 with H - c = 10 gives about
                // 0.785.
                macro.alpha = Math.Atan((double)(macro.d / (Cam.Shape.H - macro.c)));
                a1 = macro.r * Math.Cos(macro.alpha);
                b1 = macro.r * Math.Sin(macro.alpha);
                // b3 works out to r - b1. For example, d = 0 gives alpha 0, so a1 = r, b1 = 0, a3
                // = 0 and b3 = r, and the second point is (a + b, H - c - r).
                b2 = Cam.Shape.H - macro.c - macro.r;
                a3 = (b1 + b2) * Math.Tan(macro.alpha);
                b3 = Cam.Shape.H - macro.c - b1 - b2;
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a + macro.b + macro.d), (double)(0), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a + macro.b + macro.d - a3), (double)(Cam.Shape.H - macro.c - b3), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                // For a finite slope the atan result lies inside ±90°, so its cosine is positive
                // and a1 is zero only when r is zero. In that case the arc point is skipped.
                if (a1 != 0)
                {
                    swflag = edge;
                    // b1 / a1 is tan(alpha), so Xn is macro.alpha in degrees. It sets the
                    // non-fixed value of ad or aa for the case chosen by edge.
                    Xn = Math.Atan(b1 / a1) * 180 / Math.PI;
                    switch (swflag)
                    {
                        case 0:
                            ad = 270;
                            aa = 360 - Xn;
                            break;
                        case 1:
                            ad = Xn + 180;
                            aa = 270;
                            break;
                        case 2:
                            ad = 90;
                            aa = 180 - Xn;
                            break;
                        case 3:
                            ad = Xn;
                            aa = 90;
                            break;
                    }
                    // Passes r with ad and aa at the point shifted left by a3 + a1 and down by b1
                    // + b3.
                    un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a + macro.b + macro.d - a3 - a1), (double)(Cam.Shape.H - macro.c - b1 - b3), (double)macro.r, ad, aa, ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                }
                // These two points finish the sequence along the H - c line, at x a + b + d - a3 -
                // a1 and then at x a.
                un_point((Niveau)niv, 0 % 4 + edge, (double)(macro.a + macro.b + macro.d - a3 - a1), (double)(Cam.Shape.H - macro.c), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                un_point((Niveau)niv, 0 % 4 + edge, (double)macro.a, (double)(Cam.Shape.H - macro.c), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
                // Sides 0 and 3 write the Deb entries and sides 1 and 2 write the Fin entries.
                if (edge == 0 || edge == 3)
                {
                    // The bool becomes 1 when d is positive and 0 otherwise. v0Deb holds the slope
                    // angle in degrees.
                    face[1].usiDeb = Convert.ToInt32(macro.d > 0);
                    face[1].v0Deb = (double)(Math.Atan((double)(macro.d / (Cam.Shape.H - macro.c))) * 180 / Math.PI);
                    // A positive a gives code 2, with the angle atan(a / c) in degrees. For
                    // example, a = c gives 45.
                    face[2].usiDeb = macro.a > 0 ? 2 : 0;
                    face[2].v1Deb = Math.Atan((double)(macro.a / macro.c)) * 180 / Math.PI;
                }
                else
                {
                    face[1].usiFin = Convert.ToInt32(macro.d > 0);
                    face[1].v0Fin = (double)(Math.Atan((double)(macro.d / (Cam.Shape.H - macro.c))) * 180 / Math.PI);
                    face[2].usiFin = macro.a > 0 ? 2 : 0;
                    face[2].v1Fin = Math.Atan((double)(macro.a / macro.c)) * 180 / Math.PI;
                }
                return;
            }

            // Recomputes the same alpha, a1, b1, b2, a3 and b3 as the type 0 path, so both paths
            // leave these fields with equal values.
            macro.alpha = Math.Atan((double)(macro.d / (Cam.Shape.H - macro.c)));
            a1 = macro.r * Math.Cos(macro.alpha);
            b1 = macro.r * Math.Sin(macro.alpha);
            b2 = Cam.Shape.H - macro.c - macro.r;
            a3 = (b1 + b2) * Math.Tan(macro.alpha);
            b3 = Cam.Shape.H - macro.c - b1 - b2;
            // These are the type 0 points with y mirrored: 0 becomes H and H - c - y becomes c +
            // y, all on side 3 - edge.
            un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a + macro.b + macro.d), (double)(Cam.Shape.H), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a + macro.b + macro.d - a3), (double)(macro.c + b3), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            if (a1 != 0)
            {
                // Switches on 3 - edge, so the arc case follows the mirrored side. With edge 0,
                // case 3 gives ad = Xn and aa = 90.
                swflag = 3 % 4 - edge;
                Xn = Math.Atan(b1 / a1) * 180 / Math.PI;
                switch (swflag)
                {
                    case 0:
                        ad = 270;
                        aa = 360 - Xn;
                        break;
                    case 1:
                        ad = Xn + 180;
                        aa = 270;
                        break;
                    case 2:
                        ad = 90;
                        aa = 180 - Xn;
                        break;
                    case 3:
                        ad = Xn;
                        aa = 90;
                        break;
                }
                un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a + macro.b + macro.d - a3 - a1), (double)(macro.c + b1 + b3), (double)macro.r, ad, aa, ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            }
            un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a + macro.b + macro.d - a3 - a1), (double)(macro.c), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            un_point((Niveau)niv, 3 % 4 - edge, (double)(macro.a), (double)(macro.c), (double)(0), (double)(0), (double)(0), ContourChamfer.None, (double)(0), (double)(0), (double)(0), (double)(0));
            // Same edge split as in the type 0 path, but face[1] and face[2] swap roles: the d
            // slope goes to face[2] and the a angle goes to face[1].
            if (edge == 0 || edge == 3)
            {
                face[2].usiDeb = Convert.ToInt32(macro.d > 0);
                face[2].v0Deb = (double)(Math.Atan((double)(macro.d / (Cam.Shape.H - macro.c))) * 180 / Math.PI);
                face[1].usiDeb = macro.a > 0 ? 2 : 0;
                face[1].v1Deb = Math.Atan((double)(macro.a / macro.c)) * 180 / Math.PI;
            }
            else
            {
                face[2].usiFin = Convert.ToInt32(macro.d > 0);
                face[2].v0Fin = (double)(Math.Atan((double)(macro.d / (Cam.Shape.H - macro.c))) * 180 / Math.PI);
                face[1].usiFin = macro.a > 0 ? 2 : 0;
                face[1].v1Fin = Math.Atan((double)(macro.a / macro.c)) * 180 / Math.PI;
            }
        }
    }
}
