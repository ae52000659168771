namespace NormeLin.Plm.NestBar
{
    public abstract partial class NestBar_Base_Row
    {
        // Column names the accessors read and write; each Txt_X is the column X of the property of the same name.
        internal const string Txt_BAR_ALLOW_BOTH_CUT = "BAR_ALLOW_BOTH_CUT";
        internal const string Txt_BAR_ANG_MAX = "BAR_ANG_MAX";
        internal const string Txt_BAR_ANG_MIN = "BAR_ANG_MIN";
        internal const string Txt_BAR_ASL = "BAR_ASL";
        internal const string Txt_BAR_CAM = "BAR_CAM";
        internal const string Txt_BAR_CHK_ANG = "BAR_CHK_ANG";
        internal const string Txt_BAR_CHU = "BAR_CHU";
        internal const string Txt_BAR_CTL = "BAR_CTL";
        internal const string Txt_BAR_DMINSTZ = "BAR_DMINSTZ";
        internal const string Txt_BAR_EXPORT = "BAR_EXPORT";
        internal const string Txt_BAR_FRONT_WASTE = "BAR_FRONT_WASTE";
        internal const string Txt_BAR_GUID = "BAR_GUID";
        internal const string Txt_BAR_ID = "BAR_ID";
        internal const string Txt_BAR_IMA = "BAR_IMA";
        internal const string Txt_BAR_IMA_FMT = "BAR_IMA_FMT";
        internal const string Txt_BAR_ISO = "BAR_ISO";
        internal const string Txt_BAR_LEAD_NB = "BAR_LEAD_NB";
        internal const string Txt_BAR_LENGTH_USED = "BAR_LENGTH_USED";
        internal const string Txt_BAR_LOC = "BAR_LOC";
        internal const string Txt_BAR_LUR = "BAR_LUR";
        internal const string Txt_BAR_NOTCH = "BAR_NOTCH";
        internal const string Txt_BAR_NO_VALID = "BAR_NO_VALID";
        internal const string Txt_BAR_PRC = "BAR_PRC";
        internal const string Txt_BAR_QTY = "BAR_QTY";
        internal const string Txt_BAR_R90 = "BAR_R90";
        internal const string Txt_BAR_RIB_MAX = "BAR_RIB_MAX";
        internal const string Txt_BAR_RMQ = "BAR_RMQ";
        internal const string Txt_BAR_RUB = "BAR_RUB";
        internal const string Txt_BAR_SAWING_MACRO = "BAR_SAWING_MACRO";
        internal const string Txt_BAR_SBUT = "BAR_SBUT";
        internal const string Txt_BAR_SC = "BAR_SC";
        internal const string Txt_BAR_SL = "BAR_SL";
        internal const string Txt_BAR_SLN = "BAR_SLN";
        internal const string Txt_BAR_SLN_AUTO = "BAR_SLN_AUTO";
        internal const string Txt_BAR_SP = "BAR_SP";
        internal const string Txt_BAR_SRS = "BAR_SRS";
        internal const string Txt_BAR_STAGE = "BAR_STAGE";
        internal const string Txt_BAR_STATE = "BAR_STATE";
        internal const string Txt_BAR_SUPN = "BAR_SUPN";
        internal const string Txt_BAR_TEC = "BAR_TEC";
        internal const string Txt_BAR_THK = "BAR_THK";
        internal const string Txt_BAR_TOTAL_WASTE = "BAR_TOTAL_WASTE";
        internal const string Txt_BAR_U_MGT = "BAR_U_MGT";
        internal const string Txt_BAR_XID = "BAR_XID";
        internal const string Txt_BDL_ID = "BDL_ID";
        internal const string Txt_LOT_ORD = "LOT_ORD";
        internal const string Txt_NES_BON = "NES_BON";
        internal const string Txt_NES_ID = "NES_ID";
        internal const string Txt_NST_ID = "NST_ID";
        internal const string Txt_WS_ID = "WS_ID";
    }
}
