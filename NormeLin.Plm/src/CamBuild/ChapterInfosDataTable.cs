using System;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// The list of chapter source types that CamBuilder.getExportBarsData accepts besides real parts. Its body did not come with the commit and nothing in the tree shows it: it throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class ChapterInfosDataTable
    {
        public static string GetChapterTypesList()
        {
            throw new NotSupportedException("ChapterInfosDataTable.GetChapterTypesList: its body did not come with the commit");
        }
    }
}
