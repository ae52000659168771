// FM_FEEDBACKMANBAR (in no part), written from its caller, the bar grid of the feedback screen (FormFeedbackManager.GridInit): the field names of the bar view that its columns bind to, each constant its field's name, as the grid's free-text storage column binds the literal "ST_NAME" where its search column binds FM_FEEDBACKMANBAR.ST_NAME.
namespace Jalvavel.WorkshopAssistant.Forms
{
    internal static class FM_FEEDBACKMANBAR
    {
        internal const string ARTICLE = "ARTICLE";
        internal const string AR_DES = "AR_DES";
        internal const string AR_REF = "AR_REF";
        internal const string BAR_COMMENT = "BAR_COMMENT";
        internal const string BAR_FORCE_CLOSE_COMBO_STATE = "BAR_FORCE_CLOSE_COMBO_STATE";
        internal const string BAR_NO = "BAR_NO";
        internal const string BAR_OPEN = "BAR_OPEN";
        internal const string BA_SIZE = "BA_SIZE";
        internal const string BO_TPS = "BO_TPS";
        internal const string BTMPS = "BTMPS";
        internal const string CAN_FINISH_DT_TM = "CAN_FINISH_DT_TM";
        internal const string CAN_START_DT_TM = "CAN_START_DT_TM";
        internal const string CUR_STATIST_TPS = "CUR_STATIST_TPS";
        internal const string CUR_TPS = "CUR_TPS";
        internal const string CUR_TPS_NO_OFFSET = "CUR_TPS_NO_OFFSET";
        internal const string CUR_WS_AR_REF = "CUR_WS_AR_REF";
        internal const string CUSTOMER = "CUSTOMER";
        internal const string CUST_STOR_REF = "CUST_STOR_REF";
        internal const string EQ_BEZ = "EQ_BEZ";
        internal const string EQ_TECH_ID = "EQ_TECH_ID";
        internal const string EQ_TECH_ID2 = "EQ_TECH_ID2";
        internal const string FB_COMMENT = "FB_COMMENT";
        internal const string FB_EXT_REF = "FB_EXT_REF";
        internal const string FIRSTPASS = "FIRSTPASS";
        internal const string GU = "GU";
        internal const string IST = "IST";
        internal const string LAST_RCK_DUR = "LAST_RCK_DUR";
        internal const string ORDER_NO = "ORDER_NO";
        internal const string PHASE_DESCRIPTION = "PHASE_DESCRIPTION";
        internal const string PRE_BW_DT_TM = "PRE_BW_DT_TM";
        internal const string PRI_NO = "PRI_NO";
        internal const string QUANTITY = "QUANTITY";
        internal const string RCK_DUR = "RCK_DUR";
        internal const string REQ_DT_TM = "REQ_DT_TM";
        internal const string SCHEDULED_PERSONS = "SCHEDULED_PERSONS";
        internal const string STOPP_REASON = "STOPP_REASON";
        internal const string ST_BEZ = "ST_BEZ";
        internal const string ST_ID = "ST_ID";
        internal const string ST_NAME = "ST_NAME";
        internal const string SW_BEZ = "SW_BEZ";
        internal const string SW_ID = "SW_ID";
        internal const string TOTAL_NO = "TOTAL_NO";
        internal const string WRW_DUR = "WRW_DUR";
        internal const string WS_STATUS = "WS_STATUS";
        internal const string WStReST = "WStReST";
    }
}
