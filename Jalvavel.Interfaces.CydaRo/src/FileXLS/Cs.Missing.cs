using System;

// Written from its caller (FileXLS.File); no piece holds these constants.
namespace LPCAD.CydaRo
{
    internal static class Cs
    {
        internal static class File
        {
            /// <summary>The separator a CSV sheet is read with (chosen: the comma 089's sibling FileXLS reads with).</summary>
            public const string csChidCsv = ",";
            /// <summary>The separator DataTable2CSV writes, the one the CSV is read back with.</summary>
            public const string csStringSplitter = csChidCsv;
            public const string csExtCsv = ".csv";

            // InitExcelSheet's cases: the file's extension, upper-cased.
            public const string csConfigXls = ".XLS";
            public const string csConfigXlsx = ".XLSX";
            public const string csConfigCsv = ".CSV";
            public const string csConfigOpenDocument = ".ODS";

            // GetDataTableFromExcelFile: the OLE DB schema table's name column; a worksheet's name ends with "$"
            // and is read by "SELECT * FROM [sheet$]".
            public const string csOleDbDaTableNam = "TABLE_NAME";
            public const string csOleDbDaSheetEnd = "$";
            public const string csOleDbCommand = "SELECT * FROM [";
            public const string csOleDbPens = "]";

            /// <summary>The drawing column Xls2Csv cleans; nothing in the commit shows its name.</summary>
            public static string csFldXlsDrw => throw new NotSupportedException("Cs.File.csFldXlsDrw: its text did not come with the commit");
        }

        /// <summary>
        /// The CAM header keys UpdateCAM reads and writes; they did not come with the commit: reading one throws.
        /// </summary>
        internal static class Cam
        {
            private static string Missing(string name)
            {
                throw new NotSupportedException("Cs.Cam." + name + ": its text did not come with the commit");
            }

            public static string cpComNam => Missing(nameof(cpComNam));
            public static string cpPceNamNr => Missing(nameof(cpPceNamNr));
            public static string cpPceQty => Missing(nameof(cpPceQty));
            public static string cpPceNbr => Missing(nameof(cpPceNbr));
            public static string cpPceDecManufacturing => Missing(nameof(cpPceDecManufacturing));
            public static string csPceDesignation => Missing(nameof(csPceDesignation));
            public static string cpPceChemin => Missing(nameof(cpPceChemin));
            public static string cpPceDec => Missing(nameof(cpPceDec));
            public static string cpPceDes => Missing(nameof(cpPceDes));
            public static string cpDwgNam => Missing(nameof(cpDwgNam));
            public static string cpDwgNamNr => Missing(nameof(cpDwgNamNr));
            public static string cpDwgType => Missing(nameof(cpDwgType));
            public static string csDwgTypeXls => Missing(nameof(csDwgTypeXls));
            public static string cpAssNam => Missing(nameof(cpAssNam));
            public static string cpAssNamNr => Missing(nameof(cpAssNamNr));
            public static string cpAssType => Missing(nameof(cpAssType));
            public static string csAssTypeXls => Missing(nameof(csAssTypeXls));
            public static string cpAssDec => Missing(nameof(cpAssDec));
            public static string cpAssDes => Missing(nameof(cpAssDes));
            public static string cpPceMaterial => Missing(nameof(cpPceMaterial));
            public static string cpPceBrutTreat => Missing(nameof(cpPceBrutTreat));
            public static string csPceMass => Missing(nameof(csPceMass));
            public static string cpPceWgt => Missing(nameof(cpPceWgt));
            public static string cpPceArea => Missing(nameof(cpPceArea));
            public static string cpPceSurface => Missing(nameof(cpPceSurface));
            public static string cpPceCmt => Missing(nameof(cpPceCmt));
            public static string cpPceCmt1 => Missing(nameof(cpPceCmt1));
            public static string cpPceCmt2 => Missing(nameof(cpPceCmt2));
            public static string cpPceCmt3 => Missing(nameof(cpPceCmt3));
        }
    }
}

namespace LPCAD
{
    internal static class Cs
    {
        internal static class File
        {
            /// <summary>The piece file's extension (UpdateCAM's piece path); nothing in the commit shows it.</summary>
            public static string csExtPce => throw new NotSupportedException("LPCAD.Cs.File.csExtPce: its text did not come with the commit");
        }
    }
}
