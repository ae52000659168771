// The table and column names that the AssemblyWeld and TransmittalRecipient tables and factories read and write
// under; each name is the one its SQL gives (FROM dbo.ASSEMBLY_WELD).
namespace NormeLin.Plm
{
    public static class Keys_of_tables
    {
        public const string ASSEMBLY_WELD = "ASSEMBLY_WELD";
        public const string TRANSMITTAL_RECIPIENT = "TRANSMITTAL_RECIPIENT";

        public static class ASSEMBLY_WELD_Fields
        {
            public const string ABT_ORD = "ABT_ORD";
            public const string ASS_ID = "ASS_ID";
            public const string ASW_ABV_ANGLE = "ASW_ABV_ANGLE";
            public const string ASW_ABV_CONTOUR = "ASW_ABV_CONTOUR";
            public const string ASW_ABV_EFFTHROAT = "ASW_ABV_EFFTHROAT";
            public const string ASW_ABV_FINISH = "ASW_ABV_FINISH";
            public const string ASW_ABV_GEO = "ASW_ABV_GEO";
            public const string ASW_ABV_LENGTH = "ASW_ABV_LENGTH";
            public const string ASW_ABV_NBINCR = "ASW_ABV_NBINCR";
            public const string ASW_ABV_OPENING = "ASW_ABV_OPENING";
            public const string ASW_ABV_PITCH = "ASW_ABV_PITCH";
            public const string ASW_ABV_PREFIX = "ASW_ABV_PREFIX";
            public const string ASW_ABV_ROOT = "ASW_ABV_ROOT";
            public const string ASW_ABV_SIZE = "ASW_ABV_SIZE";
            public const string ASW_ABV_TYPE = "ASW_ABV_TYPE";
            public const string ASW_AROUND = "ASW_AROUND";
            public const string ASW_BLW_ANGLE = "ASW_BLW_ANGLE";
            public const string ASW_BLW_CONTOUR = "ASW_BLW_CONTOUR";
            public const string ASW_BLW_EFFTHROAT = "ASW_BLW_EFFTHROAT";
            public const string ASW_BLW_FINISH = "ASW_BLW_FINISH";
            public const string ASW_BLW_GEO = "ASW_BLW_GEO";
            public const string ASW_BLW_LENGTH = "ASW_BLW_LENGTH";
            public const string ASW_BLW_NBINCR = "ASW_BLW_NBINCR";
            public const string ASW_BLW_OPENING = "ASW_BLW_OPENING";
            public const string ASW_BLW_PITCH = "ASW_BLW_PITCH";
            public const string ASW_BLW_PREFIX = "ASW_BLW_PREFIX";
            public const string ASW_BLW_ROOT = "ASW_BLW_ROOT";
            public const string ASW_BLW_SIZE = "ASW_BLW_SIZE";
            public const string ASW_BLW_TYPE = "ASW_BLW_TYPE";
            public const string ASW_ID = "ASW_ID";
            public const string ASW_LENGTH = "ASW_LENGTH";
            public const string ASW_NDT_INSPECT = "ASW_NDT_INSPECT";
            public const string ASW_PROCESS = "ASW_PROCESS";
            public const string ASW_REF_TEXT = "ASW_REF_TEXT";
            public const string ASW_SHAPE = "ASW_SHAPE";
            public const string ASW_SHOP = "ASW_SHOP";
            public const string ASW_STATUS = "ASW_STATUS";
            public const string DATC = "DATC";
            public const string DATM = "DATM";
            public const string KEYRI_ID1 = "KEYRI_ID1";
            public const string KEYRI_ID2 = "KEYRI_ID2";
            public const string PCE_ID1 = "PCE_ID1";
            public const string PCE_ID2 = "PCE_ID2";
            public const string USR_IDC = "USR_IDC";
            public const string USR_IDM = "USR_IDM";
        }
    }
}
