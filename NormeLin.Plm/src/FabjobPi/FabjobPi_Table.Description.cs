namespace NormeLin.Plm.FabjobPi
{
    public partial class FabjobPi_Table
    {
        /// <summary>The table and column names of FABJOB_PI, laid out as SubAssembly_Weld_Table.Description is.</summary>
        public static class Description
        {
            public const string Name = "FABJOB_PI";

            public static class Fields
            {
                public const string FJP_ID = "FJP_ID";
                public const string BNM_ID = "BNM_ID";
                public const string WS_ID = "WS_ID";
                public const string TCL_ID = "TCL_ID";
                public const string PTH_ID = "PTH_ID";
                public const string PDW_ID = "PDW_ID";
                public const string PIL_ID = "PIL_ID";
                public const string PDE_ID = "PDE_ID";
                public const string PWW_ID = "PWW_ID";
                public const string PWP_ID = "PWP_ID";
                public const string PTA_ID = "PTA_ID";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }
    }
}
