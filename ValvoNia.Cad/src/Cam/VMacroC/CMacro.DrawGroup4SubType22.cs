/*
 * Adds repeated groups of points along the length of the shape by calling un_entraxe, on the upper
 * level (Niveau.AILE_SUP) and the lower level (Niveau.AILE_INF). Every call in a group passes the
 * same num_entr, and num_entr is advanced after each group. Because num_entr is not a local, its
 * value carries over to later calls. The categ value picks one of two layouts: one group per level
 * offset from zero, or two groups per level placed either side of a transverse centre j. A level
 * is drawn only when macro.e (upper) or macro.a (lower) is positive.
 */
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Reads categ, macro and num_entr from the instance. Cam.Shape.Length bounds the loops,
        /// and Cam.Shape.B places the width-based points of the second layout.
        /// </summary>
        internal void DrawGroup4SubType22(CCam Cam)
        {
            // This layout is used when categ equals jm.fwd(88117). It draws one group per level,
            // offset toward the negative side by macro.e (upper) or macro.a (lower).
            if (categ == jm.fwd(88117) )
            {
                // Starts at macro.c and steps by macro.b while the start stays below Length -
                // macro.b. For example, c = 50, b = 200 and Length = 1000 give starts 50, 250, 450
                // and 650, since 850 is not below 800.
                for (double i = macro.c; i < Cam.Shape.Length - macro.b; i = i + macro.b )
                {
                    if (macro.e > 0.0 )
                    {
                        // Six points share one num_entr. The path goes from (i, -e - d) to (i,
                        // -e), along to i + |b - c|, out to -e - d, then back over the same points
                        // to (i, -e). With c = 50 and b = 200 the far end sits 150 past i.
                        un_entraxe(Niveau.AILE_SUP, num_entr, i, -macro.e - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, i, -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, i + 
                            System.Math.Abs(macro.b - macro.c), -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, i + 
                            System.Math.Abs(macro.b - macro.c), -macro.e - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, i + 
                            System.Math.Abs(macro.b - macro.c), -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, i, -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        // Advancing here gives the next group a number of its own.
                        num_entr = num_entr + 1;
                    }
                    // This repeats the six-point path on the lower level, using macro.a in place
                    // of macro.e. If macro.e is not positive, this group takes the same number the
                    // upper group would have used.
                    if (macro.a > 0.0 )
                    {
                        un_entraxe(Niveau.AILE_INF, num_entr, i, -macro.a - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, i, -macro.a, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, i + 
                            System.Math.Abs(macro.b - macro.c), -macro.a, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, i + 
                            System.Math.Abs(macro.b - macro.c), -macro.a - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, i + 
                            System.Math.Abs(macro.b - macro.c), -macro.a, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, i, -macro.a, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        num_entr = num_entr + 1;
                    }
                }
            }
            else
            {
                // Transverse centre of the paired groups. It is zero by default and moves to
                // -Shape.B / 2 when categ equals jm.fwd(88119).
                double j = 0.0;
                if (categ == jm.fwd(88119) )
                {
                    j = -Cam.Shape.B / 2.0;
                }
                // Same start, pitch and end test as the first layout. Each pass can add up to four
                // groups, so num_entr can advance by up to four.
                for (double k = macro.c; k < Cam.Shape.Length - macro.b; k = k + macro.b )
                {
                    if (macro.e > 0.0 )
                    {
                        // The first upper group lies below j. It goes from j - e/2 - f to j - e/2,
                        // along to k + |b - c|, then to -B/2 + d, which is fixed by the shape
                        // width rather than by j, then back. With j = 0, e = 40, f = 5, B = 200
                        // and d = 10, the transverse values are -25, -20, -20, -90, -20, -20.
                        un_entraxe(Niveau.AILE_SUP, num_entr, k, j - macro.e / 2.0 - macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k, j - macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j - macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), -Cam.Shape.B / 2.0 + macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j - macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k, j - macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        num_entr = num_entr + 1;
                        // The mirror group above j uses its own num_entr and reaches out to B/2 -
                        // d.
                        un_entraxe(Niveau.AILE_SUP, num_entr, k, j + macro.e / 2.0 + macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k, j + macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j + macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), Cam.Shape.B / 2.0 - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j + macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_SUP, num_entr, k, j + macro.e / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        num_entr = num_entr + 1;
                    }
                    if (macro.a > 0.0 )
                    {
                        // The lower level runs in the opposite order and is sized by macro.a. The
                        // group above j, reaching B/2 - d, comes first.
                        un_entraxe(Niveau.AILE_INF, num_entr, k, j + macro.a / 2.0 + macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k, j + macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j + macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), Cam.Shape.B / 2.0 - macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j + macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k, j + macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        num_entr = num_entr + 1;
                        // Then comes the group below j, reaching -B/2 + d, under the next number.
                        un_entraxe(Niveau.AILE_INF, num_entr, k, j - macro.a / 2.0 - macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k, j - macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j - macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), -Cam.Shape.B / 2.0 + macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k + 
                            System.Math.Abs(macro.b - macro.c), j - macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_entraxe(Niveau.AILE_INF, num_entr, k, j - macro.a / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        // After this increment, the next pass starts its groups on a fresh number.
                        num_entr = num_entr + 1;
                    }
                }
            }
        }
    }
}
