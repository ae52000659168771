// Missing piece of CompareGraphicsControl: the cutting sheet (ElnoRa.FicheDebit of another version) that a double-click on a
// preview opens for the exported CAM file; no part holds it and nothing shows how it lays the sheet out, so it throws.
using System;

namespace Jalvavel.Forms.Base
{
    public partial class CompareGraphicsControl
    {
        private static class FicheDebit
        {
            public static void Show(string camFilePath)
            {
                throw new NotSupportedException("FicheDebit.Show: the cutting sheet did not come with the commit");
            }
        }
    }
}
