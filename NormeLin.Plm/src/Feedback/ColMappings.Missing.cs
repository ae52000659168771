using System;

namespace NormeLin.Plm.Feedback
{
    // How the mapping pairs are written into a select list did not come with the commit.
    public static partial class ColMappings
    {
        public static int colFrmRight => throw new NotSupportedException("ColMappings.colFrmRight: its body did not come with the commit");

        public static string CopyColumns(string[,] mappings, int side) => throw new NotSupportedException("ColMappings.CopyColumns: its body did not come with the commit");
    }
}
