/*
 * Converts one entry of CAnalyseVar.ok_figure3, chosen by fig, into machining macros on this.Cam.
 * It starts from this.macro and, for some figure numbers and names, also uses macro1 and macro2.
 * The first and last three characters of the name, together with cat and fig, drive a chain of
 * rewrites: parameter swaps, folding, renames, and splits that add intermediate macros through
 * AddMacro and keep working on the last one. Along the way the code writes shared state on
 * this.Cam (Break.cut, Shape, Hole, Macro and header values) and may change cat. Several rules
 * clear a local flag, either to reject the final macro or to merge it into an existing one; the
 * final macro is added only when the flag holds and m_bPercage is false, then traced, and
 * m_bPercage is reset except on the two early returns.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CAnalyse
    {
        /// <summary>
        /// Builds the macro for figure entry fig and returns whether it was accepted: true on the
        /// early break-angle path, and false when the early zero-angle test or any later rejection
        /// rule fires. Extra macros emitted by the figure-specific branches are added even when the
        /// final one is then rejected.
        /// </summary>
        private bool genere_figure3(int fig)
        {
            // Starts true and is only ever cleared; it gates the final AddMacro, is the return
            // value, and analyse_milling is consulted only while it is still true.
            var flag = true;
            // For this prefix no macro is built; the character at index 3 is read as a digit and
            // picks the column of Break.cut, e.g. a fourth character '1' writes beta to cut[0,1]
            // and alpha to cut[1,1]. This path returns true without tracing and leaves m_bPercage
            // unchanged.
            if (CAnalyseVar.ok_figure3[fig].nom.StartsWith(jm.fwd(75113)))
            {
                var index = CAnalyseVar.ok_figure3[fig].nom[3] - '0';
                this.Cam.Break.cut[0, index] = this.macro.beta;
                this.Cam.Break.cut[1, index] = this.macro.alpha;
                return flag;
            }

            // camMacro starts from this.macro with the table name; the rest of the method edits
            // camMacro, while several tests below read this.macro directly.
            var camMacro = new CamMacro(this.macro);
            camMacro.nom = CAnalyseVar.ok_figure3[fig].nom;
            // The name needs at least four characters for the index-3 test below and five for the
            // Substring(4,1) calls. left and right are refreshed only after the B-to-A rename, so
            // later renames do not change them and later tests on right still see the earlier
            // suffix.
            var left = camMacro.nom.Substring(0, 3);
            var right = camMacro.nom.Substring(camMacro.nom.Length - 3);
            // With either of these two suffixes, alpha and beta both below 0.01 in magnitude
            // reject the figure at once; nothing is added or traced and m_bPercage is not reset.
            if ((!(right == jm.fwd(75117)) ? 0 : 1) != 0 || right == jm.fwd(75105))
            {
                if (System.Math.Abs(camMacro.alpha) < 0.01 && System.Math.Abs(camMacro.beta) < 0.01)
                {
                    return false;
                }
            }

            // Clears one column of Break.cut, column 0 when the fourth character is 'I' and column
            // 1 otherwise, so a break angle stored earlier on that side does not carry over.
            if (camMacro.nom[3] == 'I')
            {
                this.Cam.Break.cut[1, 0] = 0.0;
                this.Cam.Break.cut[0, 0] = 0.0;
            }
            else
            {
                this.Cam.Break.cut[1, 1] = 0.0;
                this.Cam.Break.cut[0, 1] = 0.0;
            }

            double num;
            // For this exact name and these fig values, a and f each become Shape.Length minus the
            // other, and the pairs b/g, c/h, d/i, e/l and r/s swap. Example: Length 1000, a 100, f
            // 50 gives a 950, f 900.
            if (camMacro.nom == jm.fwd(75109))
            {
                if (fig < 205 || fig == 614)
                {
                    num = camMacro.a;
                    camMacro.a = this.Cam.Shape.Length - camMacro.f;
                    camMacro.f = this.Cam.Shape.Length - num;
                    num = camMacro.b;
                    camMacro.b = camMacro.g;
                    camMacro.g = num;
                    num = camMacro.c;
                    camMacro.c = camMacro.h;
                    camMacro.h = num;
                    num = camMacro.d;
                    camMacro.d = camMacro.i;
                    camMacro.i = num;
                    num = camMacro.e;
                    camMacro.e = camMacro.l;
                    camMacro.l = num;
                    num = camMacro.r;
                    camMacro.r = camMacro.s;
                    camMacro.s = num;
                }
            }

            // For these cat values the same pairs swap without the length offset and alpha changes
            // sign. When the name also took the step above, both apply: b/g through r/s end where
            // they started, and a and f become Length minus their original values, 900 and 950 in
            // the example above.
            if ((cat == jm.fwd(75132) || cat == jm.fwd(75134)) && (camMacro.nom == jm.fwd(75120) || camMacro.nom == jm.fwd(75109)))
            {
                if (fig < 205 || fig == 614)
                {
                    num = camMacro.a;
                    camMacro.a = camMacro.f;
                    camMacro.f = num;
                    num = camMacro.b;
                    camMacro.b = camMacro.g;
                    camMacro.g = num;
                    num = camMacro.c;
                    camMacro.c = camMacro.h;
                    camMacro.h = num;
                    num = camMacro.d;
                    camMacro.d = camMacro.i;
                    camMacro.i = num;
                    num = camMacro.e;
                    camMacro.e = camMacro.l;
                    camMacro.l = num;
                    num = camMacro.r;
                    camMacro.r = camMacro.s;
                    camMacro.s = num;
                    camMacro.alpha *= -1.0;
                }
            }

            // Replace changes every 'B' in the name, not only the first; left and right are
            // recomputed because the tests below compare against them.
            if (cat == jm.fwd(75134) && camMacro.nom.Left(3) == jm.fwd(75127))
            {
                camMacro.nom = camMacro.nom.Replace('B', 'A');
                left = camMacro.nom.Substring(0, 3);
                right = camMacro.nom.Substring(camMacro.nom.Length - 3);
            }

            // Acts only when this.macro.alpha is below 1.0 in magnitude; of the three
            // alternatives, the first whose thresholds and Test_MacroIni check pass rewrites the
            // macro under a new name.
            if (left == jm.fwd(74891)
                && (cat == jm.fwd(74895) || cat == jm.fwd(75132))
                && (right == jm.fwd(74881) || right == jm.fwd(74885)))
            {
                if (System.Math.Abs(this.macro.alpha) < 1.0)
                {
                    // b folds into a, b and d both become the height left above c, and c and alpha
                    // are cleared. Example: a 0, b 20, c 30, Shape.H 200 gives a 20, b and d 170.
                    if (camMacro.a < VMacro.M_PRECISION * 10.0 && camMacro.d < 0.01 && Test_MacroIni(jm.fwd(74905), false, true))
                    {
                        camMacro.a += camMacro.b;
                        camMacro.b = camMacro.d = this.Cam.Shape.H - camMacro.c;
                        camMacro.c = 0.0;
                        camMacro.alpha = 0.0;
                        // The character at index 4 selects one of two name formats, and the
                        // character at index 3 is inserted into the chosen one.
                        if (camMacro.nom.Substring(4, 1) == jm.fwd(74896))
                        {
                            camMacro.nom = string.Format(jm.fwd(74898), camMacro.nom.Substring(3, 1));
                        }
                        else
                        {
                            camMacro.nom = string.Format(jm.fwd(74923), camMacro.nom.Substring(3, 1));
                        }
                    }
                    else if (camMacro.a < VMacro.M_PRECISION * 10.0 && Test_MacroIni(jm.fwd(74916), false, true))
                    {
                        // Same folding as above, but c, d and alpha keep their values and only b
                        // becomes Shape.H - c.
                        camMacro.a += camMacro.b;
                        camMacro.b = this.Cam.Shape.H - camMacro.c;
                        if (camMacro.nom.Substring(4, 1) == jm.fwd(74896))
                        {
                            camMacro.nom = string.Format(jm.fwd(74939), camMacro.nom.Substring(3, 1));
                        }
                        else
                        {
                            camMacro.nom = string.Format(jm.fwd(74932), camMacro.nom.Substring(3, 1));
                        }
                    }
                    else if (camMacro.a > VMacro.M_PRECISION * 10.0 && cat == jm.fwd(74895) && Test_MacroIni(jm.fwd(74957), false, true))
                    {
                        // With a above the threshold and cat equal to jm.fwd(74895), only the name
                        // changes, rebuilt from its first five characters.
                        camMacro.nom = string.Format(jm.fwd(74948), camMacro.nom.Substring(0, 5));
                    }
                }
            }

            // The first alternative, for beta below 1.0 and alpha below 0.01, shifts d into e and
            // b into d and changes the suffix.
            if (left.StartsWith(jm.fwd(74970)) && right.EndsWith(jm.fwd(74973)) && Test_MacroIni(jm.fwd(74905), false, true))
            {
                if (System.Math.Abs(camMacro.beta) < 1.0 && System.Math.Abs(camMacro.alpha) < 0.01)
                {
                    camMacro.e = camMacro.d;
                    camMacro.d = camMacro.b;
                    camMacro.nom = camMacro.nom.Substring(0, 4) + jm.fwd(74960);
                }
                else if (camMacro.r == 0.0 && System.Math.Abs(camMacro.alpha) < 0.01 && Test_MacroIni(jm.fwd(74957), false, true))
                {
                    // The formulas read a from camMacro2, built before a and b are reassigned, so
                    // both new ends come from the same starting a. Beta is in degrees and scales
                    // the terms B/2 + A/2 and B/2 - A/2 by tan(beta). Example: beta 45, B 100, A
                    // 20, a 500 gives b 560 and a 460 in the first case, and a 540 and b 440 in
                    // the other.
                    var camMacro2 = new CamMacro(camMacro);
                    if (this.macro.beta > 0.0)
                    {
                        if (camMacro.nom.Substring(3, 1) == jm.fwd(74895))
                        {
                            camMacro.b = camMacro2.a + (this.Cam.Shape.B / 2.0 + this.Cam.Shape.A / 2.0) * System.Math.Tan(this.macro.beta * 3.141592653589793 / 180.0);
                            camMacro.a = camMacro2.a - (this.Cam.Shape.B / 2.0 - this.Cam.Shape.A / 2.0) * System.Math.Tan(this.macro.beta * 3.141592653589793 / 180.0);
                        }
                        else
                        {
                            camMacro.a = camMacro2.a + (this.Cam.Shape.B / 2.0 - this.Cam.Shape.A / 2.0) * System.Math.Tan(this.macro.beta * 3.141592653589793 / 180.0);
                            camMacro.b = camMacro2.a - (this.Cam.Shape.B / 2.0 + this.Cam.Shape.A / 2.0) * System.Math.Tan(this.macro.beta * 3.141592653589793 / 180.0);
                        }
                    }
                    else if (camMacro.nom.Substring(3, 1) == jm.fwd(74963))
                    {
                        // For beta not above zero, the absolute angle is used and the character is
                        // compared with jm.fwd(74963) instead, with the same two formula pairs.
                        camMacro.b = camMacro2.a + (this.Cam.Shape.B / 2.0 + this.Cam.Shape.A / 2.0) * System.Math.Tan(System.Math.Abs(this.macro.beta) * 3.141592653589793 / 180.0);
                        camMacro.a = camMacro2.a - (this.Cam.Shape.B / 2.0 - this.Cam.Shape.A / 2.0) * System.Math.Tan(System.Math.Abs(this.macro.beta) * 3.141592653589793 / 180.0);
                    }
                    else
                    {
                        camMacro.a = camMacro2.a + (this.Cam.Shape.B / 2.0 - this.Cam.Shape.A / 2.0) * System.Math.Tan(System.Math.Abs(this.macro.beta) * 3.141592653589793 / 180.0);
                        camMacro.b = camMacro2.a - (this.Cam.Shape.B / 2.0 + this.Cam.Shape.A / 2.0) * System.Math.Tan(System.Math.Abs(this.macro.beta) * 3.141592653589793 / 180.0);
                    }

                    // The old b, c and d move up to c, d and e, beta and i are cleared, and the
                    // suffix changes.
                    camMacro.c = camMacro2.b;
                    camMacro.d = camMacro2.c;
                    camMacro.e = camMacro2.d;
                    camMacro.nom = camMacro.nom.Substring(0, 4) + jm.fwd(74965);
                    camMacro.beta = 0.0;
                    camMacro.i = 0.0;
                }
            }

            // Splits the macro in two when i is positive. The first part is added with b and i
            // cleared; then a takes the old i, b is restored, and the name is rebuilt. The rebuilt
            // name toggles the third character: jm.fwd(74896) becomes jm.fwd(74987), anything else
            // becomes jm.fwd(74896). The fourth character and a new suffix follow it.
            if (camMacro.nom.StartsWith(jm.fwd(74970)) && right.EndsWith(jm.fwd(74984)) && camMacro.i > 0.0)
            {
                double b = camMacro.b;
                double i3 = camMacro.i;
                camMacro.b = 0.0;
                camMacro.i = 0.0;
                AddMacro(this.Cam, camMacro);
                camMacro.a = i3;
                camMacro.b = b;
                var text = jm.fwd(74970);
                if (camMacro.nom.Substring(2, 1) == jm.fwd(74896))
                {
                    text += jm.fwd(74987);
                }
                else
                {
                    text += jm.fwd(74896);
                }

                text += camMacro.nom.Substring(3, 1);
                text += jm.fwd(74989);
                camMacro.nom = text;
            }

            // Same split: the first part drops i, j and k, and the second takes a from i, alpha
            // from j and beta from k, with b and d cleared.
            if (camMacro.nom.StartsWith(jm.fwd(74970)) && right.EndsWith(jm.fwd(74960)) && camMacro.i > 0.0)
            {
                double i = camMacro.i;
                double j = camMacro.j;
                double k = camMacro.k;
                camMacro.k = 0.0;
                camMacro.j = 0.0;
                camMacro.i = 0.0;
                AddMacro(this.Cam, camMacro);
                camMacro.alpha = j;
                camMacro.beta = k;
                camMacro.a = i;
                camMacro.d = 0.0;
                camMacro.b = 0.0;
                var text2 = jm.fwd(74970);
                if (camMacro.nom.Substring(2, 1) == jm.fwd(74896))
                {
                    text2 += jm.fwd(74987);
                }
                else
                {
                    text2 += jm.fwd(74896);
                }

                text2 += camMacro.nom.Substring(3, 1);
                text2 += jm.fwd(74984);
                camMacro.nom = text2;
            }

            // When macro1 has a positive a, the current macro is added and replaced by one built
            // from macro1. Its name uses the same third-character toggle, and fig 184 and above
            // take a different suffix.
            if (camMacro.nom.StartsWith(jm.fwd(74970)) && right.EndsWith(jm.fwd(74976)) && this.macro1.a > 0.0)
            {
                AddMacro(this.Cam, camMacro);
                var text3 = jm.fwd(74970);
                if (camMacro.nom.Substring(2, 1) == jm.fwd(74896))
                {
                    text3 += jm.fwd(74987);
                }
                else
                {
                    text3 += jm.fwd(74896);
                }

                text3 += camMacro.nom.Substring(3, 1);
                if (fig >= 184)
                {
                    text3 += jm.fwd(74960);
                }
                else
                {
                    text3 += jm.fwd(74976);
                }

                camMacro = new CamMacro(this.macro1);
                camMacro.nom = text3;
            }

            // Applies when this.macro has near-zero a, b, c and r with positive j, or near-zero d
            // and s with positive m. The angle kept is j, or m when the fourth character is 'I'.
            // The macro is added with both cleared, then becomes a fixed-name macro with a through
            // o, r and s zero and alpha set to the kept angle.
            if (camMacro.nom.StartsWith(jm.fwd(74891)) && right.EndsWith(jm.fwd(74979)) && ((System.Math.Abs(this.macro.a) < VMacro.M_PRECISION && System.Math.Abs(this.macro.b) < VMacro.M_PRECISION && System.Math.Abs(this.macro.c) < VMacro.M_PRECISION && System.Math.Abs(this.macro.r) < VMacro.M_PRECISION && this.macro.j > 0.0) || (System.Math.Abs(this.macro.d) < VMacro.M_PRECISION && System.Math.Abs(this.macro.s) < VMacro.M_PRECISION && this.macro.m > 0.0)))
            {
                var alpha = camMacro.j;
                if (camMacro.nom[3] == 'I')
                {
                    alpha = camMacro.m;
                }

                camMacro.m = 0.0;
                camMacro.j = 0.0;
                AddMacro(this.Cam, camMacro);
                if (camMacro.nom[3] == 'I')
                {
                    camMacro.nom = jm.fwd(74982);
                }
                else
                {
                    camMacro.nom = jm.fwd(75005);
                }

                camMacro.a = (camMacro.b = (camMacro.c = (camMacro.d = (camMacro.e = (camMacro.f = (camMacro.g = (camMacro.h = (camMacro.i = (camMacro.j = (camMacro.k = (camMacro.l = (camMacro.m = (camMacro.n = (camMacro.o = 0.0))))))))))))));
                camMacro.r = 0.0;
                camMacro.s = 0.0;
                camMacro.alpha = alpha;
            }

            // From here only the first matching branch runs. The fig-range branches add the
            // current macro and leave the next one, built from macro1 or macro2, in camMacro for
            // the final add at the end.
            if (fig >= 195 && fig < 199)
            {
                AddMacro(this.Cam, camMacro);
                var text4 = jm.fwd(74970);
                if (camMacro.nom.Substring(2, 1) == jm.fwd(74896))
                {
                    text4 += jm.fwd(74987);
                }
                else
                {
                    text4 += jm.fwd(74896);
                }

                text4 += camMacro.nom.Substring(3, 1);
                text4 += jm.fwd(74996);
                camMacro = new CamMacro(this.macro1);
                camMacro.a = (camMacro.b = 0.0);
                camMacro.nom = text4;
            }
            else if (fig == 243 || fig == 244)
            {
                // The offset is (E - (h + i)) times tan(alpha), with alpha in degrees; e.g. E 100,
                // h + i 40, alpha 45 gives 60, taken off j, k and l. It is recomputed from
                // macro1's own h, i and alpha for the second part.
                double num3 = (this.Cam.Shape.E - (camMacro.h + camMacro.i)) * System.Math.Tan(camMacro.alpha * 3.141592653589793 / 180.0);
                camMacro.j -= num3;
                camMacro.k -= num3;
                camMacro.l -= num3;
                AddMacro(this.Cam, camMacro);
                var stringBuilder = new System.Text.StringBuilder(camMacro.nom);
                camMacro = new CamMacro(this.macro1);
                num3 = (this.Cam.Shape.E - (camMacro.h + camMacro.i)) * System.Math.Tan(camMacro.alpha * 3.141592653589793 / 180.0);
                camMacro.j -= num3;
                camMacro.k -= num3;
                camMacro.l -= num3;
                // The second part reuses the first name with its third character set to 'A'.
                stringBuilder[2] = 'A';
                camMacro.nom = stringBuilder.ToString();
                // A third part from macro2 is emitted only when macro2.alpha exceeds 0.1 in
                // magnitude; otherwise the macro1 part is the one left for the final add.
                if (System.Math.Abs(this.macro2.alpha) > 0.1)
                {
                    AddMacro(this.Cam, camMacro);
                    camMacro = new CamMacro(this.macro2);
                    if (fig == 243)
                    {
                        camMacro.nom = jm.fwd(74999);
                    }
                    else
                    {
                        camMacro.nom = jm.fwd(74766);
                    }
                }
            }
            else if (fig == 261 || fig == 262)
            {
                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro1);
                if (fig == 262)
                {
                    camMacro.nom = jm.fwd(74757);
                }
                else
                {
                    camMacro.nom = jm.fwd(74780);
                }
            }
            else if (fig >= 267 && fig <= 270)
            {
                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro1);
                if (fig == 267)
                {
                    camMacro.nom = jm.fwd(74905);
                }
                else if (fig == 268)
                {
                    camMacro.nom = jm.fwd(74771);
                }
                else if (fig == 269)
                {
                    camMacro.nom = jm.fwd(74794);
                }
                else if (fig == 270)
                {
                    camMacro.nom = jm.fwd(74785);
                }
            }
            else if (left.StartsWith(jm.fwd(74970)) && right.EndsWith(jm.fwd(74808)))
            {
                // This name-based branch is reached only for fig values outside the ranges tested
                // before it. It applies the same offset without emitting any extra macro.
                double num4 = (this.Cam.Shape.E - (camMacro.h + camMacro.i)) * System.Math.Tan(camMacro.alpha * 3.141592653589793 / 180.0);
                double j2 = camMacro.j;
                double k2 = camMacro.k;
                double l2 = camMacro.l;
                camMacro.j = j2 - num4;
                camMacro.k = k2 - num4;
                camMacro.l = l2 - num4;
            }
            else if (fig == 305 || fig == 308)
            {
                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro1);
                if (fig == 305)
                {
                    camMacro.nom = jm.fwd(74811);
                }
                else
                {
                    camMacro.nom = jm.fwd(74780);
                }
            }
            else if (fig >= 361 && fig <= 364)
            {
                // Three four-figure groups each map fig to one of the same four names, in a
                // different order per group.
                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro1);
                switch (fig)
                {
                    case 361:
                        camMacro.nom = jm.fwd(74802);
                        break;
                    case 362:
                        camMacro.nom = jm.fwd(74825);
                        break;
                    case 363:
                        camMacro.nom = jm.fwd(74816);
                        break;
                    case 364:
                        camMacro.nom = jm.fwd(74823);
                        break;
                }
            }
            else if (fig >= 365 && fig <= 368)
            {
                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro1);
                switch (fig)
                {
                    case 365:
                        camMacro.nom = jm.fwd(74825);
                        break;
                    case 366:
                        camMacro.nom = jm.fwd(74816);
                        break;
                    case 367:
                        camMacro.nom = jm.fwd(74802);
                        break;
                    case 368:
                        camMacro.nom = jm.fwd(74823);
                        break;
                }
            }
            else if (fig >= 369 && fig <= 372)
            {
                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro1);
                switch (fig)
                {
                    case 369:
                        camMacro.nom = jm.fwd(74802);
                        break;
                    case 370:
                        camMacro.nom = jm.fwd(74825);
                        break;
                    case 371:
                        camMacro.nom = jm.fwd(74823);
                        break;
                    case 372:
                        camMacro.nom = jm.fwd(74816);
                        break;
                }
            }
            else if (fig >= 373 && fig <= 376)
            {
                // For 373 to 376, two parts are emitted here, the current macro and one from
                // macro2, and a third from macro1 is left for the final add.
                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro2);
                switch (fig)
                {
                    case 373:
                    case 374:
                        camMacro.nom = jm.fwd(74766);
                        break;
                    case 375:
                    case 376:
                        camMacro.nom = jm.fwd(74999);
                        break;
                }

                AddMacro(this.Cam, camMacro);
                camMacro = new CamMacro(this.macro1);
                switch (fig)
                {
                    case 373:
                        camMacro.nom = jm.fwd(74825);
                        break;
                    case 374:
                        camMacro.nom = jm.fwd(74802);
                        break;
                    case 375:
                        camMacro.nom = jm.fwd(74823);
                        break;
                    case 376:
                        camMacro.nom = jm.fwd(74816);
                        break;
                }
            }

            // With a and c both below 0.1, b moves into a, d into b, e is cleared, and the name is
            // rebuilt; the choice between the two formats is the reverse of the one in the alpha
            // fold above.
            if (left.StartsWith(jm.fwd(74891)) && right.EndsWith(jm.fwd(74846)) && camMacro.a < 0.1 && camMacro.c < 0.1)
            {
                camMacro.a = camMacro.b;
                camMacro.b = camMacro.d;
                camMacro.e = 0.0;
                if (camMacro.nom.Substring(4, 1) == jm.fwd(74896))
                {
                    camMacro.nom = string.Format(jm.fwd(74923), camMacro.nom.Substring(3, 1));
                }
                else
                {
                    camMacro.nom = string.Format(jm.fwd(74898), camMacro.nom.Substring(3, 1));
                }
            }

            if ((!(camMacro.nom == jm.fwd(74833)) ? 0 : 1) != 0 || (!(camMacro.nom == jm.fwd(74857)) ? 0 : 1) != 0 || (!(camMacro.nom == jm.fwd(74849)) ? 0 : 1) != 0 || camMacro.nom == jm.fwd(74873))
            {
                // Only for these three original categories. haunchMode 1 rewrites a header value;
                // any other mode converts the figure back to the original category.
                if (VMacro.typeOriginal == Profile_Category.C_HALF_SECTION || VMacro.typeOriginal == Profile_Category.C_SECTION || VMacro.typeOriginal == Profile_Category.P_SECTION)
                {
                    // Sets Shape.H to the magnitude of this.macro.a and writes header
                    // jm.fwd(74869) from its previous text and Math.AbsRound(this.macro.a, 2).
                    if (VMacro.haunchMode == 1)
                    {
                        var text5 = string.Format(jm.fwd(74865), this.Cam.ReadHead(jm.fwd(74869)));
                        var text6 = "";
                        text6 = string.Format(jm.fwd(74637), text5, ValvoNia.Base.Tools.Math.AbsRound(this.macro.a, 2));
                        this.Cam.Shape.H = System.Math.Abs(this.macro.a);
                        this.Cam.WriteHead(jm.fwd(74869), text6);
                    }
                    else
                    {
                        // cat is overwritten here, so every later test on cat sees the restored
                        // value.
                        this.Cam.Shape.Category = VMacro.typeOriginal;
                        cat = jm.fwd(74895);
                        var flag2 = false;
                        if (camMacro.nom.StartsWith(jm.fwd(74629)))
                        {
                            // Break angles come from the atan of the ratios, in degrees; e.g.
                            // this.macro.b 1 and a 1 give 45. The two name groups store them in
                            // opposite columns and signs. In the second group, a takes the old c
                            // and b the old a, and flag2 later triggers DecalageUsinage.
                            this.Cam.Break.cut[0, 0] = -System.Math.Atan(this.macro.b / this.macro.a) * 180.0 / 3.141592653589793;
                            this.Cam.Break.cut[0, 1] = -System.Math.Atan(this.macro.d / this.macro.c) * 180.0 / 3.141592653589793;
                            camMacro.b = camMacro.c;
                            camMacro.d = 0.0;
                            camMacro.c = 0.0;
                        }
                        else
                        {
                            this.Cam.Break.cut[0, 1] = System.Math.Atan(this.macro.b / this.macro.a) * 180.0 / 3.141592653589793;
                            this.Cam.Break.cut[0, 0] = System.Math.Atan(this.macro.d / this.macro.c) * 180.0 / 3.141592653589793;
                            camMacro.b = camMacro.a;
                            camMacro.a = camMacro.c;
                            camMacro.d = 0.0;
                            camMacro.c = 0.0;
                            flag2 = true;
                        }

                        camMacro.nom = jm.fwd(74650);
                        var text7 = string.Empty;
                        // The length grows by tan(|cut[0,1]|) times H; e.g. 45 degrees and H 200
                        // add 200.
                        var num5 = System.Math.Tan(System.Math.Abs(this.Cam.Break.cut[0, 1] * 3.141592653589793 / 180.0)) * this.Cam.Shape.H;
                        this.Cam.Shape.Length += num5;
                        var text8 = this.Cam.ReadHead(jm.fwd(74641));
                        var num6 = 0.0;
                        // text7 stays empty if the header value is missing or not a number, and
                        // the empty text is then written back; otherwise the stored number grows
                        // by the same amount.
                        if (!string.IsNullOrEmpty(text8) && double.TryParse(text8, out num6))
                        {
                            text7 = string.Format(jm.fwd(74665), num6 + num5);
                        }

                        this.Cam.WriteHead(jm.fwd(74641), text7);
                        if (flag2)
                        {
                            // Only the second name group shifts existing machining by the added
                            // length.
                            DecalageUsinage(ref this.Cam, num5);
                        }

                        // The second header value is halved and passed to Math.Round with no
                        // decimals, e.g. 150 gives 75.
                        text8 = this.Cam.ReadHead(jm.fwd(74658));
                        if (!string.IsNullOrEmpty(text8) && double.TryParse(text8, out num6))
                        {
                            text7 = string.Format(jm.fwd(74865), ValvoNia.Base.Tools.Math.Round(num6 / 2.0, 0, false));
                        }

                        this.Cam.WriteHead(jm.fwd(74658), text7);
                    }
                }
            }

            // Looks for a level-0 hole at (p, -q) within twice M_PRECISION. The loop stops at the
            // first match after num7 has already moved past it, so num7 - 1 is its index.
            if (left.StartsWith(jm.fwd(74891)) && right.EndsWith(jm.fwd(74682)) && right != jm.fwd(74685))
            {
                var flag3 = false;
                var num7 = 0;
                while (num7 < this.Cam.Hole.Count && !flag3)
                {
                    var hole = this.Cam.Hole[num7];
                    if (hole.niv == 0)
                    {
                        flag3 = (System.Math.Abs(camMacro.p - hole.X) < 2.0 * VMacro.M_PRECISION && System.Math.Abs(camMacro.q + hole.Y) < 2.0 * VMacro.M_PRECISION);
                    }

                    num7++;
                }

                if (flag3)
                {
                    // The matched hole is removed from Cam.Hole and its diameter moves onto the
                    // macro.
                    var camHole = this.Cam.Hole[num7 - 1];
                    this.Cam.Hole.RemoveAt(num7 - 1);
                    camMacro.dia = camHole.Dia;
                }

                camMacro.p = 0.0;
                camMacro.q = 0.0;
                // With alpha near zero, the macro is rebuilt under a name that swaps the
                // characters at index 3 and 4, with b raised by half the diameter; e.g. d 10 and
                // dia 8 give b 14.
                if (System.Math.Abs(camMacro.alpha) < 0.01)
                {
                    camMacro = new CamMacro(new CamMacro
                    {
                        nom = jm.fwd(74970) + camMacro.nom.Substring(4, 1) + camMacro.nom.Substring(3, 1) + jm.fwd(74846),
                        a = camMacro.a,
                        b = camMacro.d + camMacro.dia / 2.0,
                        c = camMacro.e,
                        d = camMacro.e - camMacro.h,
                        e = camMacro.g,
                        r = camMacro.r,
                        s = camMacro.s,
                        dia = camMacro.dia
                    });
                    VMacroTrace.Write(jm.fwd(74673));
                }
            }

            if (left.StartsWith(jm.fwd(74891)) && right.EndsWith(jm.fwd(74720)))
            {
                // When macro_saw_one_cut is nonzero, any existing macro with this suffix clears
                // flag; the angle checks run only if flag is still true.
                if (VMacro.macro_saw_one_cut != 0)
                {
                    for (var num8 = 0; num8 < this.Cam.Macro.Count; num8++)
                    {
                        if (this.Cam.Macro[num8].nom.EndsWith(jm.fwd(74720)))
                        {
                            flag = false;
                        }
                    }
                }

                if (flag)
                {
                    var num9 = 0.0;
                    var num10 = 0.0;
                    var num11 = 0.0;
                    // Each angle is computed only when its inputs are positive, so zero inputs
                    // leave 0, which never exceeds the limit; e.g. a 10, b 10 gives 45 degrees.
                    // The third angle uses the height left after b and d.
                    if (camMacro.a > 0.0 && camMacro.b > 0.0)
                    {
                        num9 = System.Math.Atan(camMacro.a / camMacro.b) * 180.0 / 3.141592653589793;
                    }

                    if (camMacro.c > 0.0 && camMacro.d > 0.0)
                    {
                        num10 = System.Math.Atan(camMacro.c / camMacro.d) * 180.0 / 3.141592653589793;
                    }

                    if (System.Math.Abs(camMacro.e) > 0.0)
                    {
                        num11 = System.Math.Atan(System.Math.Abs(camMacro.e) / (this.Cam.Shape.H - camMacro.b - camMacro.d)) * 180.0 / 3.141592653589793;
                    }

                    // Any one angle above macro_sciage_angle rejects the macro.
                    if (num9 > VMacro.macro_sciage_angle || num10 > VMacro.macro_sciage_angle || num11 > VMacro.macro_sciage_angle)
                    {
                        flag = false;
                    }
                }
            }

            // Merges into every existing macro with the same name. Each of the listed fields below
            // 0.01 in magnitude is filled from the new macro, and flag is cleared so the new one
            // is not added separately. j, k and s are not part of the merge.
            if (left.StartsWith(jm.fwd(74891)) && right.EndsWith(jm.fwd(74960)))
            {
                for (var num12 = 0; num12 < this.Cam.Macro.Count; num12++)
                {
                    var camMacro3 = this.Cam.Macro[num12];
                    if (camMacro3.nom == camMacro.nom)
                    {
                        if (System.Math.Abs(camMacro3.a) < 0.01)
                        {
                            camMacro3.a = camMacro.a;
                        }

                        if (System.Math.Abs(camMacro3.b) < 0.01)
                        {
                            camMacro3.b = camMacro.b;
                        }

                        if (System.Math.Abs(camMacro3.c) < 0.01)
                        {
                            camMacro3.c = camMacro.c;
                        }

                        if (System.Math.Abs(camMacro3.d) < 0.01)
                        {
                            camMacro3.d = camMacro.d;
                        }

                        if (System.Math.Abs(camMacro3.e) < 0.01)
                        {
                            camMacro3.e = camMacro.e;
                        }

                        if (System.Math.Abs(camMacro3.f) < 0.01)
                        {
                            camMacro3.f = camMacro.f;
                        }

                        if (System.Math.Abs(camMacro3.g) < 0.01)
                        {
                            camMacro3.g = camMacro.g;
                        }

                        if (System.Math.Abs(camMacro3.h) < 0.01)
                        {
                            camMacro3.h = camMacro.h;
                        }

                        if (System.Math.Abs(camMacro3.i) < 0.01)
                        {
                            camMacro3.i = camMacro.i;
                        }

                        if (System.Math.Abs(camMacro3.l) < 0.01)
                        {
                            camMacro3.l = camMacro.l;
                        }

                        if (System.Math.Abs(camMacro3.m) < 0.01)
                        {
                            camMacro3.m = camMacro.m;
                        }

                        if (System.Math.Abs(camMacro3.n) < 0.01)
                        {
                            camMacro3.n = camMacro.n;
                        }

                        if (System.Math.Abs(camMacro3.o) < 0.01)
                        {
                            camMacro3.o = camMacro.o;
                        }

                        if (System.Math.Abs(camMacro3.r) < 0.01)
                        {
                            camMacro3.r = camMacro.r;
                        }

                        if (System.Math.Abs(camMacro3.alpha) < 0.01)
                        {
                            camMacro3.alpha = camMacro.alpha;
                        }

                        if (System.Math.Abs(camMacro3.beta) < 0.01)
                        {
                            camMacro3.beta = camMacro.beta;
                        }

                        this.Cam.Macro[num12] = camMacro3;
                        flag = false;
                    }
                }
            }

            // Builds a partner name by inserting the fourth character at index 3 of jm.fwd(74738).
            // It removes the first macro with that name whose alpha and beta both match this alpha
            // within M_PRECISION and whose a and b are near zero. The break ends the loop because
            // RemoveAt shifts the later entries.
            if (camMacro.nom == jm.fwd(74724) || camMacro.nom == jm.fwd(74747))
            {
                var text9 = jm.fwd(74738);
                text9 = text9.Insert(3, camMacro.nom.Substring(3, 1));
                for (var num13 = 0; num13 < this.Cam.Macro.Count; num13++)
                {
                    var camMacro4 = this.Cam.Macro[num13];
                    if (camMacro4.nom == text9
                        && System.Math.Abs(camMacro.alpha - camMacro4.alpha) <= VMacro.M_PRECISION
                        && System.Math.Abs(camMacro.alpha - camMacro4.beta) <= VMacro.M_PRECISION
                        && camMacro4.a < 0.01 && camMacro4.b < 0.01)
                    {
                        this.Cam.Macro.RemoveAt(num13);
                        VMacroTrace.Write(string.Format(jm.fwd(74504), camMacro4.nom, camMacro.nom, camMacro.alpha));
                        break;
                    }
                }
            }

            // When this.macro.f is below Shape.A, the suffix changes, b and h are cleared, and e
            // becomes Shape.B.
            if (left.StartsWith(jm.fwd(74891)) && right.EndsWith(jm.fwd(74570)) && this.macro.f < this.Cam.Shape.A)
            {
                camMacro.nom = string.Format(camMacro.nom.Left(4) + jm.fwd(74574));
                camMacro.b = 0.0;
                camMacro.h = 0.0;
                camMacro.e = this.Cam.Shape.B;
            }

            // A NaN a for these two names rejects the macro.
            if ((camMacro.nom == jm.fwd(74562) || camMacro.nom == jm.fwd(74587)) && double.IsNaN(camMacro.a))
            {
                flag = false;
            }

            // Oxycoupage 3 runs analyse_milling on every macro and 4 only on milling macros; the
            // && skips the call once flag is false.
            if (VMacro.Oxycoupage == 3 || (VMacro.Oxycoupage == 4 && camMacro.type == MacroType.Milling))
            {
                flag = flag && analyse_milling(camMacro);
            }

            // m_bPercage suppresses only this final add; the AddMacro calls in the branches above
            // still happen. It is reset at the end, so it affects a single call.
            if (!this.m_bPercage && flag)
            {
                AddMacro(this.Cam, camMacro);
            }

            // The trace records the final name, fig and parameters whether or not the macro was
            // added, followed by an extra line when it was rejected.
            var message = string.Format(jm.fwd(74580), new object[]
            {
                camMacro.nom,
                fig,
                camMacro.a,
                camMacro.b,
                camMacro.c,
                camMacro.d,
                camMacro.e
            }) + string.Format(jm.fwd(74394), new object[]
            {
                camMacro.f,
                camMacro.g,
                camMacro.h,
                camMacro.i,
                camMacro.l,
                camMacro.m,
                camMacro.r,
                camMacro.s,
                camMacro.t,
                camMacro.u,
                camMacro.v,
                camMacro.w,
                camMacro.z,
                camMacro.alpha,
                camMacro.beta
            });
            VMacroTrace.Write(message);
            if (!flag)
            {
                VMacroTrace.Write(jm.fwd(74480));
            }

            this.m_bPercage = false;
            return flag;
        }
    }
}
