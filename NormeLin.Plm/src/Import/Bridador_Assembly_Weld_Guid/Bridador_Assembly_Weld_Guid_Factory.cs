/*
 * Defines the BRIDADOR_ASSEMBLY_WELD_GUID import table and its factory. Unlike the other import
 * tables, the column names come from the nested Description.Fields constants and the table name
 * comes from the factory's tableName, so each name is written once. The factory loads one import's
 * rows through GetSPById or an empty layout through GetEmptyDataTable. Both loaders store their
 * adapter in the static adpt that Save then uses, so a table must be loaded before Save, and the
 * latest load decides which adapter saves.
 */
using System.Data.Common;


namespace NormeLin.Plm.Import.Bridador_Assembly_Weld_Guid
{
    public class Bridador_Assembly_Weld_Guid_Table : Table<Bridador_Assembly_Weld_Guid_Row>
    {
        public Bridador_Assembly_Weld_Guid_Table(SP_DataTable dt) : base(dt)
        {
        }
        protected override void SetDescription()
        {
            // The name is taken from the factory's tableName, not from Description.Name; the two
            // are separate values.
            nomTable = Bridador_Assembly_Weld_Guid_Factory.tableName;

            sChampId = string.Empty;
            // Here ITM_REM is part of the key, and the key is declared before the standard
            // columns.
            CreateKey(StandardColumnNames.ITM_ID, StandardColumnNames.ITM_TIT, StandardColumnNames.ITM_LNG_TIT, StandardColumnNames.ITM_REM);
            CreateStandardColumn(StandardColumnNames.ITM_ID, StandardColumnNames.ITM_TIT, StandardColumnNames.ITM_LNG_TIT, StandardColumnNames.ITM_REM);
            // Passes all twenty-three Fields constants. A new column needs both a constant in
            // Fields and an entry here.
            CreateColumn(Description.Fields.BRIDADOR_ID, Description.Fields.COM_NAM, Description.Fields.ASS_ID, Description.Fields.ASS_NAM, Description.Fields.ABT_ORD,
                            Description.Fields.PCE_ID1, Description.Fields.KEYRI_ID1, Description.Fields.PCE_NAM1, Description.Fields.KEYRI_MAT1,
                            Description.Fields.PCE_ID2, Description.Fields.KEYRI_ID2, Description.Fields.PCE_NAM2, Description.Fields.KEYRI_MAT2,
                            Description.Fields.KEYDI_ID, Description.Fields.KEYDI_MAT, Description.Fields.KEYDI_GUID_EXT, Description.Fields.AWG_GUID, 
                            Description.Fields.AWG_POS, Description.Fields.USR_IDC, Description.Fields.USR_IDM, Description.Fields.DATC, Description.Fields.DATM,
                            Description.Fields.BOO_ADD);
        }
        protected override void GoFactorySave()
        {
            Bridador_Assembly_Weld_Guid_Factory.Save(this);
        }

        public static class Description
        {
            /// <summary>
            /// The Fields below list the columns passed to CreateColumn, in the same order.
            /// </summary>
            public const string Name = "BRIDADOR_ASSEMBLY_WELD_GUID";

            public static class Fields
            {
                public const string BRIDADOR_ID = "BRIDADOR_ID";
                public const string COM_NAM = "COM_NAM";
                public const string ASS_ID = "ASS_ID";
                public const string ASS_NAM = "ASS_NAM";
                public const string ABT_ORD = "ABT_ORD";
                public const string PCE_ID1 = "PCE_ID1";
                public const string KEYRI_ID1 = "KEYRI_ID1";
                public const string PCE_NAM1 = "PCE_NAM1";
                public const string KEYRI_MAT1 = "KEYRI_MAT1";
                public const string PCE_ID2 = "PCE_ID2";
                public const string KEYRI_ID2 = "KEYRI_ID2";
                public const string PCE_NAM2 = "PCE_NAM2";
                public const string KEYRI_MAT2 = "KEYRI_MAT2";
                public const string KEYDI_ID = "KEYDI_ID";
                public const string KEYDI_MAT = "KEYDI_MAT";
                public const string KEYDI_GUID_EXT = "KEYDI_GUID_EXT";
                public const string AWG_GUID = "AWG_GUID";
                public const string AWG_POS = "AWG_POS";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string BOO_ADD = "BOO_ADD";
            }
        }
            
    }

    public static partial class Bridador_Assembly_Weld_Guid_Factory
    {
        /// <summary>
        /// Replaced by each GetByImportId or GetTblEmpty call through its ref argument.
        /// </summary>
        private static DbDataAdapter adpt;

        public static Bridador_Assembly_Weld_Guid_Table GetByImportId(int iIdImport)
        {
            // tableName and IMPORT_ID are the factory's own values and are passed unchanged,
            // together with the import id.
            return new Bridador_Assembly_Weld_Guid_Table(ConnexionManager.PlmMain.GetSPById(tableName,
                                                                                        IMPORT_ID,
                                                                                        iIdImport,
                                                                                        ref adpt,
                                                                                        ""));
        }
        public static Bridador_Assembly_Weld_Guid_Table GetTblEmpty()
        {
            Bridador_Assembly_Weld_Guid_Table t;
            // No SQL is built here; GetEmptyDataTable takes the table name and receives adpt by
            // ref.
            t = new Bridador_Assembly_Weld_Guid_Table(ConnexionManager.PlmMain.GetEmptyDataTable(tableName, ref adpt));

            return t;
        }

        public static void Save(Bridador_Assembly_Weld_Guid_Table table)
        {
            // Uses the adapter from the latest load, whichever table that load produced.
            ConnexionManager.PlmMain.SaveTable(adpt, table);
            return;
        }
    }

}
