using System;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        /// <summary>
        /// The column of a nesting bar row that holds the bar's internal id (082's TimeCalculationProcess reads the multiple
        /// nestings' stored times by it). Nothing shows the column's name: it throws.
        /// </summary>
        /// <summary>
        /// The local-settings keys under which 053's 3D cutting screen keeps its bar layout and its preview dock size
        /// (other-version names; their texts did not come: chosen, named after themselves).
        /// </summary>
        public const string Configuration3DCuttingName = "Configuration3DCuttingName";
        public const string ConfigurationPartName3DCutting = "ConfigurationPartName3DCutting";

        public static string BarIntIdColumnName => throw new NotSupportedException("SolrozoHelper.BarIntIdColumnName: its value did not come with the commit");

        /// <summary>
        /// The infos of a CAM object that its file name holds (067's nesting restore reads the fifth, the main part's name).
        /// Nothing shows the file name's layout: it throws.
        /// </summary>
        public static Tuple<string, string, string, string, string> ExtractSolrozoObjectInfosFromFileName(string fileName)
        {
            throw new NotSupportedException("SolrozoHelper.ExtractSolrozoObjectInfosFromFileName: the file name's layout did not come with the commit");
        }
    }
}
