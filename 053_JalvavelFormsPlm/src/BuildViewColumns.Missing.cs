// Missing piece of BuildViewColumns while BuildViewColumns.cs stays out (it names some 320 grid parameters and image-column
// kinds of another version): the part screen (FormPartManager) builds its sub-assembly grid with Part under pre-assembly.
// The column builder is in that file, so here it throws; when BuildViewColumns.cs comes in, this piece goes.
using System;
using ElnoRa;

namespace Jalvavel.Forms.Plm
{
    public static partial class BuildViewColumns
    {
        public static void Part(SP_DataGridView DataGridView, ProjectManagerMode mode, bool bDisplayAdditionnalsInformations = false, SP_DataGridView DataGridViewProduct = null)
        {
            throw new NotSupportedException("BuildViewColumns.Part: BuildViewColumns.cs is not yet in the build");
        }
    }
}
