namespace NormeLin.Plm.Ws
{
    public static partial class Ws_Factory
    {
        /// <summary>
        /// Column names of the bar workstation list (GetWsListForBarsByMef) that another version's callers read (116's NordaVan
        /// export: a bar's workstation names and descriptions). This version's query gives WS_ID, SEQUENCE and PART_ID only, so a
        /// select on BAR_ID finds no column there. Each is the name of the column it stands for (WS table: WS_NAM, WS_DES): chosen.
        /// </summary>
        public static class Fields
        {
            public const string BAR_ID = "BAR_ID";
            public const string WS_NAME = "WS_NAM";
            public const string WS_DES = "WS_DES";
        }
    }
}
