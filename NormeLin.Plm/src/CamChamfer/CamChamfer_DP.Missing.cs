// The chamfer column names CamChamfer_DP (in no part), written from their caller, 053's chamfer dialog FormChamferManager.
// The two grid columns bind the row's own properties ChamferSrc/ChamferDest (the names the dialog's copy key and the row's
// IsReadOnlyProperty compare with; chosen). The twelve CAM_CHAMFER_* columns the dialog makes writable are in neither
// CamChamfer_Table nor CamChamfer_Row (their columns are CDR_*): their names throw.
using System;

namespace NormeLin.Plm.CamChamfer
{
    public static class CamChamfer_DP
    {
        public const string CHAMFER_CAM_ID_COLUMN = nameof(CamChamfer_Row.ChamferSrc);
        public const string CHAMFER_DEST_ID_COLUMN = nameof(CamChamfer_Row.ChamferDest);

        public static string CAM_CHAMFER_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_COLUMN));
        public static string CAM_CHAMFER_SIZE_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZE_COLUMN));
        public static string CAM_CHAMFER_WIDTH_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_WIDTH_COLUMN));
        public static string CAM_CHAMFER_DEPTH_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_DEPTH_COLUMN));
        public static string CAM_CHAMFER_SIZES_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_COLUMN));
        public static string CAM_CHAMFER_SIZES_01_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_01_COLUMN));
        public static string CAM_CHAMFER_SIZES_02_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_02_COLUMN));
        public static string CAM_CHAMFER_SIZES_03_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_03_COLUMN));
        public static string CAM_CHAMFER_SIZES_04_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_04_COLUMN));
        public static string CAM_CHAMFER_SIZES_05_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_05_COLUMN));
        public static string CAM_CHAMFER_SIZES_06_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_06_COLUMN));
        public static string CAM_CHAMFER_SIZES_07_COLUMN => throw NoColumn(nameof(CAM_CHAMFER_SIZES_07_COLUMN));

        private static Exception NoColumn(string name)
        {
            return new NotImplementedException("CamChamfer_DP." + name + ": no table of this tree gives that column");
        }
    }
}
