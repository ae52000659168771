/*
 * Picks a machining value for a marking process: the helper ticks one slot in row 4 of a 12-by-13
 * count grid, then rows 1 to 11 are scanned and the Correspondance of the first ticked slot found
 * is returned.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Services.Cad;
using System.Windows.Forms;
using Usinage = ValvoNia.Base.Enums.Usinage;
using USINAGE = ValvoNia.Base.Usinage;

namespace NormeLin.Plm.PartTool
{
    public static partial class PartTool_Factory
    {
        public static Usinage? GetUsiForMarkings(MarkProcess markProcess)
        {
            int[,] count = new int[12, 13];
            AddArticulFaceUsiMarkings(markProcess, ref count);
            for (int i = 1; i < 12; i++)
            {
                // Each row is walked from its last entry down, so a higher index wins within a
                // row.
                for (int h = USINAGE.lib_soususi[i].Length - 1; h >= 0; h--)
                {
                    if (count[i, h] > 0) return (Usinage)USINAGE.lib_soususi[i][h].Correspondance;
                }
            }
            // Null when no slot in rows 1 to 11 was ticked.
            return null;
        }

        private static void AddArticulFaceUsiMarkings(MarkProcess markProcess, ref int[,] count)
        {
            int art = 0;
            for (art = 0; art < USINAGE.lib_soususi[4].Length; art++)
            {
                if ((int)markProcess == USINAGE.lib_soususi[4][art].Code) break;
            }
            // Without a Code match, the entry whose Code is 0 is ticked instead.
            if (art < USINAGE.lib_soususi[4].Length) count[4, art]++;
            else
            {
                for (art = 0; art < USINAGE.lib_soususi[4].Length; art++)
                {
                    if (USINAGE.lib_soususi[4][art].Code == 0) break;
                }
                count[4, art]++;
            }
        }
    }
}
