namespace NormeLin.Plm.Production
{
    // The column names the production data tables are indexed and joined on, each constant named as its column.
    public static class Bundle_Cols
    {
        public const string NEST_BDL_ID = "NEST_BDL_ID";
    }

    public static class Bundle_Nestitem_Cols
    {
        public const string BDLNESTITM_ID = "BDLNESTITM_ID";
    }

    public static class CheckingProd_Break_Cols
    {
        public const string CHJ_ID = "CHJ_ID";
        public const string CHP_ID = "CHP_ID";
    }

    public static class CheckingProd_Detail_Cols
    {
        public const string PCS_ID = "PCS_ID";
    }

    public static class CheckingProd_Infos_Cols
    {
        public const string CHP_ID = "CHP_ID";
    }

    public static class CheckingProd_Job_Cols
    {
        public const string CHJ_ID = "CHJ_ID";
    }

    public static class Fabdet_Cols
    {
        public const string ID = "ID";
        public const string PIECENUM = "PIECENUM";
    }

    public static class Handling_Cols
    {
        public const string PCS_ID = "PCS_ID";
    }

    public static class NestBar_Cols
    {
        public const string BAR_ID = "BAR_ID";
        public const string NEST_BDL_ID = "NEST_BDL_ID";
        public const string NST_ID = "NST_ID";
    }

    public static class NestBar_Pb_Grugeage_Cols
    {
        public const string BAR_ID = "BAR_ID";
    }

    public static class NestBar_Pb_Suivi_Cols
    {
        public const string BAR_ID = "BAR_ID";
    }

    public static class NestBar_Tool_Cols
    {
        public const string BAR_ID = "BAR_ID";
    }

    public static class NestItem_Cols
    {
        public const string BAR_ID = "BAR_ID";
        public const string BDLNESTITM_ID = "BDLNESTITM_ID";
        public const string NDT_ID = "NDT_ID";
    }

    public static class Nestdet_Cols
    {
        public const string NDT_ID = "NDT_ID";
        public const string NED_TYP = "NED_TYP";
        // Another version's index names of the details (053's send-to-production screen indexes them by project,
        // part, drawing and assembly): the Nestdet row's own columns (chosen).
        public const string ProjectId = "COM_ID";
        public const string PartId = "PCE_ID";
        public const string DrawingId = "DWG_ID";
        public const string AssemblyId = "ASS_ID";
    }

    public static class Neststk_Cols
    {
        public const string NST_ID = "NST_ID";
        public const string NST_FORMAT = "NST_FORMAT";
        public const string NST_ROT = "NST_ROT";
        public const string NST_USED_QTY = "NST_USED_QTY";
    }

    public static class Processing_Cnc_Cols
    {
        public const string PCS_ID = "PCS_ID";
    }

    public static class Processing_Cols
    {
        public const string PCS_BRO_PCS_ID = "PCS_BRO_PCS_ID";
        public const string PCS_ID = "PCS_ID";
        public const string PDE_ID = "PDE_ID";
    }

    public static class Processing_Fabdet_Cols
    {
        public const string PCS_ID = "PCS_ID";
    }

    public static class Processing_Monitor_Cols
    {
        public const string PCS_ID = "PCS_ID";
    }

    public static class Processing_Monitor_Man_Cols
    {
        public const string PCS_ID = "PCS_ID";
    }

    public static class Processing_Monitor_Man_Infos_Cols
    {
        public const string MAN_INFOS_ID = "MAN_INFOS_ID";
    }

    public static class Processing_Prod_Entity_Cols
    {
        public const string PCS_ID = "PCS_ID";
        public const string PDE_ID = "PDE_ID";
    }

    public static class Processing_Src_Cols
    {
        public const string PCS_BRO_PCS_ID = "PCS_BRO_PCS_ID";
        public const string PCS_ID = "PCS_ID";
    }

    public static class Production_Entity_Cols
    {
        public const string PDE_ID = "PDE_ID";
        public const string PDE_KEY_1 = "PDE_KEY_1";
        public const string PDE_TYP = "PDE_TYP";
    }

    public static class WsParam_Cols
    {
        public const string WSP_TYP = "WSP_TYP";
        public const string WSP_VALUE = "WSP_VALUE";
        public const string WS_ID = "WS_ID";
    }

    public static class WsPath_Cols
    {
        public const string WSP_WS_CIBLE_ID = "WSP_WS_CIBLE_ID";
        public const string WSP_WS_ID = "WSP_WS_ID";
    }

    public static class WsTool_Cols
    {
        public const string WS_ID = "WS_ID";
    }

    public static class Ws_Cols
    {
        public const string WS_ID = "WS_ID";
        // The workstation's file folder that Jalvavel.Processes.Plm's FeedbackProcess reads (chosen: the name itself).
        public const string WS_FILE_DIR = "WS_FILE_DIR";
    }
}
