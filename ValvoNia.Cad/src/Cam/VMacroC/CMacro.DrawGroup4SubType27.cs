/*
 * Draws four sub types of a group-4 macro by passing a face (Niveau), the current num_entr and an
 * x, y pair to un_entraxe, using the macro parameters a to h and the dimensions of Cam.Shape.
 * Calls made under one num_entr value form one group, and num_entr is advanced after each group,
 * so this counter is state shared across these methods and across successive calls. Sub type 27
 * repeats a pattern along the length. Sub type 28 places points on a sloped line. Sub types 29 and
 * 30 place fixed lines and polylines.
 */
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws the macro from sub type 27
        /// </summary>
		/// <param name="Cam">C Cam</param>
        internal void DrawGroup4SubType27(CCam Cam)
        {
            int n1 = 0;
            int k = 0;
            double a4 = 0.0;
            double a3 = 0.0;
            try
            {
				//Number of entraxes
                if (macro.d == 0)
                    throw new System.DivideByZeroException("Cound not convert string '" + macro.d.ToString() + "' to digit");
                // Repeat count, truncated toward zero by the cast. For example, Length=1000, c=20,
                // f=50, e=50 and d=100 give 920/100 = 9.2, so n1 = 9. A numerator below d gives n1
                // = 0 or less, and then the loop does not run.
                n1 = (int)((Cam.Shape.Length + macro.c - macro.f - macro.e) / macro.d);
                k = 0;//number of entraxes
                // Distance along the length from the first point of each group to its third point.
                // With d=100 and c=20 this is 80.
                a4 = (macro.d - macro.c);
                double a1 = Cam.Break.cut[0, 0];
                double a2 = Cam.Break.cut[0, 1];
                // Start position of the first group. The first cut angle can push it further
                // along.
                a3 = macro.f;
                //Offset if the board is truncated
                if (a1 != 0)
                    a3 = a3 + Math.Abs(Cam.Shape.H * Math.Tan(a1 * 3.14159265358979 / 180));
                // Each pass k places its groups at x = a3 + k*d, so groups are spaced d apart.
                // With a3=50, d=100 and a4=80, pass 0 uses x=50 and x=130.
                while (k < n1)
                {
                    //Out flow 1
                    if (categ == Bibliotheque.Resource.Get_String("Plateau_1"))
                    {
                        // g enables the groups on the positive side of the flange width. Each
                        // group is built from the points (x, a+b), (x, a), (x+a4, a) and back to
                        // (x, a). The same shape is repeated on AILE_SUP and then on AILE_INF,
                        // each under its own num_entr.
                        if (macro.g == 1)
                        {
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), macro.a + macro.b);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + a4 + (k * macro.d), macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), macro.a);
                            num_entr++;

                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), macro.a + macro.b);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + a4 + (k * macro.d), macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), macro.a);
                            num_entr++;
                        }
                        // h enables the mirror image of those groups at negative y, this time on
                        // AILE_INF first and then AILE_SUP. When g and h are both 1, each pass
                        // uses four num_entr values.
                        if (macro.h == 1)
                        {
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -macro.a - macro.b);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + a4 + (k * macro.d), -macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -macro.a);
                            num_entr++;

                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -macro.a - macro.b);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + a4 + (k * macro.d), -macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -macro.a);
                            num_entr++;
                        }
                    }
                    //Out flow 2
                    if (categ == Bibliotheque.Resource.Get_String("Plateau_2"))
                    {
                        if (macro.g == 1)
                        {
                            // Same pattern as the first category, with every y shifted by -B/2.
                            // Here a is therefore measured from y = -B/2.
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 + macro.a + macro.b);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 + macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + a4 + (k * macro.d), -Cam.Shape.B / 2 + macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 + macro.a);
                            num_entr++;

                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 + macro.a + macro.b);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 + macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + a4 + (k * macro.d), -Cam.Shape.B / 2 + macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 + macro.a);
                            num_entr++;
                        }
                        if (macro.h == 1)
                        {
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 - macro.a - macro.b);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 - macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + a4 + (k * macro.d), -Cam.Shape.B / 2 - macro.a);
                            un_entraxe(Niveau.AILE_INF, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 - macro.a);
                            num_entr++;

                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 - macro.a - macro.b);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 - macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + a4 + (k * macro.d), -Cam.Shape.B / 2 - macro.a);
                            un_entraxe(Niveau.AILE_SUP, num_entr, a3 + (k * macro.d), -Cam.Shape.B / 2 - macro.a);
                            num_entr++;
                        }
                    }
                    // categ is compared with each resource string on every pass. A categ matching
                    // neither string draws nothing, but the loop still runs n1 times.
                    k = k + 1;
                }
            }
            catch (DivideByZeroException exc)
            { }
        }

        /// <summary>
        /// Draws the macro from sub type 28
        /// </summary>
		/// <param name="Cam">C Cam</param>
        internal void DrawGroup4SubType28(CCam Cam)
        {
            double angle = 0.0;

            if (Cam == null) return;
            // Slope of the line from (0, H-a) to (Length, H-f). Atan2 keeps a zero Length from
            // dividing by zero.
            angle = Math.Atan2(macro.f - macro.a, Cam.Shape.Length);
            // a1 and a2 are not locals in this method, so these values remain stored in the class
            // members after the call. They are the height changes over d and e. For example,
            // Length=1000, a=100 and f=200 give tan=0.1. With d=e=100, a1=a2=10, and the points
            // become (100, H-110) and (900, H-190). Both points lie on the sloped line.
            a1 = macro.d * Math.Tan(angle);
            a2 = macro.e * Math.Tan(angle);
            // h selects the side: 0 draws the front web only, 1 the rear web only, 2 both. Any
            // other value draws nothing but still advances num_entr.
            if (macro.h == 0 || macro.h == 2)
            {
                un_entraxe(Niveau.AME, num_entr, macro.d, Cam.Shape.H - macro.a - a1);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.e, Cam.Shape.H - macro.f + a2);
            }
            if (macro.h == 1 || macro.h == 2)
            {
                // The rear web uses the same points with y negated.
                un_entraxe(Niveau.AME_ARRIERE, num_entr, macro.d, -Cam.Shape.H + macro.a + a1);
                un_entraxe(Niveau.AME_ARRIERE, num_entr, Cam.Shape.Length - macro.e, -Cam.Shape.H + macro.f - a2);
            }
            // Both sides share one num_entr value, and only one number is used whatever h is.
            num_entr = num_entr + 1;
        }

        /// <summary>
        /// Draws the macro from sub type 29
        /// </summary>
		/// <param name="Cam">C CAm</param>
        internal void DrawGroup4SubType29(CCam Cam)
        {
            if (Cam == null) return;
            // Two full-length lines on the web: one at distance a below H and one at height d.
            // Each line gets its own number.
            un_entraxe(Niveau.AME, num_entr, 0, Cam.Shape.H - macro.a);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, Cam.Shape.H - macro.a);
            num_entr++;
            un_entraxe(Niveau.AME, num_entr, 0, macro.d);//Between
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, macro.d);//Between
            num_entr++;
        }

        /// <summary>
        /// Draws the macro from sub type 30
        /// </summary>
		/// <param name="Cam">C Cam</param>
        internal void DrawGroup4SubType30(CCam Cam)
        {
            if (Cam == null) return;
            // Four-point web outline from (0, H) through (a, H-b) and (Length, H-d) to (Length-c,
            // H).
            un_entraxe(Niveau.AME, num_entr, 0, Cam.Shape.H);
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H - macro.b);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, Cam.Shape.H - macro.d);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.c, Cam.Shape.H);
            num_entr++;
            // Straight line across the lower flange at x = Length-c, from y=0 to -B.
            un_entraxe(Niveau.AILE_INF, num_entr, Cam.Shape.Length - macro.c, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, Cam.Shape.Length - macro.c, -Cam.Shape.B);
            num_entr++;
            // Mirror of the web outline on AME_ARRIERE with y negated. In total the method uses
            // three num_entr values.
            un_entraxe(Niveau.AME_ARRIERE, num_entr, 0, -Cam.Shape.H);
            un_entraxe(Niveau.AME_ARRIERE, num_entr, macro.a, -Cam.Shape.H + macro.b);
            un_entraxe(Niveau.AME_ARRIERE, num_entr, Cam.Shape.Length, -Cam.Shape.H + macro.d);
            un_entraxe(Niveau.AME_ARRIERE, num_entr, Cam.Shape.Length - macro.c, -Cam.Shape.H);
            num_entr++;
        }
    }
}
