namespace NormeLin.Plm.Import.Bridador_Assembly_Weld_Guid
{
    public static partial class Bridador_Assembly_Weld_Guid_Factory
    {
        /// <summary>The staging table, as its Description names it.</summary>
        internal const string tableName = Bridador_Assembly_Weld_Guid_Table.Description.Name;

        /// <summary>The import id column the rows of one import are read by.</summary>
        internal const string IMPORT_ID = "IMPORT_ID";
    }
}
