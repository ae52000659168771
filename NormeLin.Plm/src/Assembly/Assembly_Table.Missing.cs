namespace NormeLin.Plm.Assembly
{
    public partial class Assembly_Table
    {
        /// <summary>
        /// The other version's filter that narrows the table to one assembly by its key (formatted with the
        /// assembly's ASS_ID), which 082's UpdateDimensionsAssemblyAction sets before measuring the assembly.
        /// No piece holds it: written from that caller, on the table's own key column.
        /// </summary>
        public const string FILTER_WHERE_KEY_ELEMENT = Description.Fields.ASS_ID + " = {0}";
    }
}
