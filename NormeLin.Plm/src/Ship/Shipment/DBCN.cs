namespace NormeLin.Plm.Ship.Shipment
{
    /// <summary>
    /// Column and property names of the shipment rows (Shipment_Row); each constant is the name of the same spelling.
    /// </summary>
    internal static class DBCN
    {
        public const string ADR_AD1 = "ADR_AD1";
        public const string ADR_AD2 = "ADR_AD2";
        public const string ADR_CIT = "ADR_CIT";
        public const string ADR_CNT = "ADR_CNT";
        public const string ADR_EML = "ADR_EML";
        public const string ADR_FAX = "ADR_FAX";
        public const string ADR_ID = "ADR_ID";
        public const string ADR_STA = "ADR_STA";
        public const string ADR_TEL = "ADR_TEL";
        public const string ADR_ZIP = "ADR_ZIP";
        public const string ASS_LIV_LOC = "ASS_LIV_LOC";
        public const string CAD_NAM = "CAD_NAM";
        public const string CAR_ID = "CAR_ID";
        public const string CAR_NAM = "CAR_NAM";
        public const string CLI_ID = "CLI_ID";
        public const string CLI_NAM = "CLI_NAM";
        public const string COM_ID = "COM_ID";
        public const string COM_NAM = "COM_NAM";
        public const string COM_SHP_AREA_COEF = "COM_SHP_AREA_COEF";
        public const string COM_SHP_WEIGHT_COEF = "COM_SHP_WEIGHT_COEF";
        public const string CON_ID = "CON_ID";
        public const string CTY_ID = "CTY_ID";
        public const string DWG_ID = "DWG_ID";
        public const string DWG_LIV_LOC = "DWG_LIV_LOC";
        public const string DWG_NAM = "DWG_NAM";
        public const string DestinationID = "DestinationID";
        public const string LocationWS = "LocationWS";
        public const string PKG_ID = "PKG_ID";
        public const string PROJ_COM_ID = "PROJ_COM_ID";
        public const string PROJ_COM_NAM = "PROJ_COM_NAM";
        public const string SHP_CAT_ID = "SHP_CAT_ID";
        public const string SHP_CHK = "SHP_CHK";
        public const string SHP_CMT1 = "SHP_CMT1";
        public const string SHP_CMT2 = "SHP_CMT2";
        public const string SHP_CMT3 = "SHP_CMT3";
        public const string SHP_DAT_PREP = "SHP_DAT_PREP";
        public const string SHP_DEP_FCAST = "SHP_DEP_FCAST";
        public const string SHP_DOC_FLG = "SHP_DOC_FLG";
        public const string SHP_GRS_WGT = "SHP_GRS_WGT";
        public const string SHP_GRS_WGT_COEFF = "SHP_GRS_WGT_COEFF";
        public const string SHP_ID = "SHP_ID";
        public const string SHP_INFO = "SHP_INFO";
        public const string SHP_NAM = "SHP_NAM";
        public const string SHP_NET_WGT = "SHP_NET_WGT";
        public const string SHP_NET_WGT_COEFF = "SHP_NET_WGT_COEFF";
        public const string SHP_STA = "SHP_STA";
        public const string SHP_SUB_DEST = "SHP_SUB_DEST";
        public const string SHP_TYP = "SHP_TYP";
        public const string SHP_TYP_WGT = "SHP_TYP_WGT";
        public const string SHP_XML = "SHP_XML";
        public const string SUP_ID = "SUP_ID";
        public const string SUP_ID_ORG = "SUP_ID_ORG";
        public const string SUP_NAM = "SUP_NAM";
        public const string SourceID = "SourceID";
        public const string WS_ID = "WS_ID";
        public const string WS_NAM = "WS_NAM";
        public const string WS_TYP = "WS_TYP";
    }
}
