namespace NormeLin
{
    using System.Collections.Generic;

    public static partial class Constants
    {
        /// <summary>
        /// Database version this code expects.
        /// </summary>
        public const int DbVersion = 74;
        public const int DbBrancheClient = 1;

        // Extensions of the sketch files a cutting plan comes with (NormeLin.Plm's PlateOffcut_Table deletes the plan's companion html file).
        public static class SketchFilesExt
        {
            public static class NestingPlasmaComplex
            {
                public const string HtmlFile = ".html";
            }
        }
        /// <summary>
        /// Number of languages a translation is kept in, one per member of Langue.
        /// </summary>
        public static readonly int NbLangue = System.Enum.GetValues(typeof(ValvoNia.Base.Enums.Langue)).Length;
        /// <summary>
        /// Versions listed here need a translation update during upgrade.
        /// </summary>
        public static readonly List<int> TradUpdateNecessary = new List<int>
        {
            2,
            3,
            4,
            5,
            6,
            7,
            10,
            11,
            12,
            13,
            17,
            18,
            20,
            21,
            24,
            30,
            34,
            38,
            40,
            43,
            45,
            46,
            48,
            49,
            50,
            51,
            52,
            53,
            56,
            57,
            60,
            66,
            68,
            70
        };

        /// <summary>
        /// Versions listed here need a longer connection timeout.
        /// </summary>
        public static readonly List<int> CnxTimeoutLonger = new List<int>
        {
            7,
            8,
            19,
            38
        };
    }
}
