using NormeLin.Base.Project;

namespace ElnoRa.Data.Alridex.AdditionalInfos
{
    partial class TvAdditionalInfos
    {
        /// <summary>The kinds of data another version's PropertyExplorer told apart (in no part); this tree shows metadata only.</summary>
        internal enum DataTypeEnum
        {
            MetaData = 1 // chosen
        }

        // The kind of data shown (another version's PropertyExplorer field, which nothing here reads): set to MetaData on each load.
        private DataTypeEnum dataTypeEnum;

        // The table whose rows the metadata hangs on (another version's PropertyExplorer member): the project table, 137's own name for it.
        private string ParamIdName => Project_Table.TABLE_NAME;
    }

    /// <summary>The id kinds of another version under which a metadata row is keyed (in no part).</summary>
    internal enum ParamType
    {
        Com = 1 // chosen
    }

    internal static class ParamTypeExtensions
    {
        /// <summary>The id column of the kind's table (another version's helper, in no part): Com, the one kind, a component keyed by COM_ID.</summary>
        internal static string ToStringParamIdType(this ParamType type)
        {
            return Project_Table.COL_I_ID;
        }
    }
}
