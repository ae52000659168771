/*
 * Exposes one row of an assembly filter table as a filter entry. FilterId is the assembly id,
 * Level is fixed to Assembly, and DisplayName combines the CNT, COM, drawing and assembly names.
 * The added properties read and write the row's columns by the names in Description.
 */
using System.Data;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis.AssemblyFilter
{
    [DebuggerDisplay("{this.DisplayName}")]
    public class AssemblyFilter_Row : Assembly_Row, IFilterRow
    {
        // The column names this row reads; each holds its own name.
        public static class Description
        {
            public const string FieldName_ASS_ID = "ASS_ID";
            public const string FieldName_CNT_NAM = "CNT_NAM";
            public const string FieldName_DWG_ID = "DWG_ID";
            public const string FieldName_DWG_NAM = "DWG_NAM";
        }

        #region field and property
        /// <summary>
        /// Returns the raw column value, which can be DBNull after the left joins. The first
        /// factory overload selects this column only when a CNT id is given.
        /// </summary>
        public object CNT_NAM
        {
            get => this[Description.FieldName_CNT_NAM];
            set => this[Description.FieldName_CNT_NAM] = value;
        }

        /// <summary>
        /// Drawing identifier
        /// </summary>
        public object DWG_ID
        {
            // The second factory overload does not select this column.
            get => this[Description.FieldName_DWG_ID];
            set => this[Description.FieldName_DWG_ID] = value;
        }

        /// <summary>
        /// Drawing name
        /// </summary>
        public object DWG_NAM
        {
            get => this[Description.FieldName_DWG_NAM];
            set => this[Description.FieldName_DWG_NAM] = value;
        }


        /// <summary>
        /// ASS_ID comes from the base row, and both factory queries select it.
        /// </summary>
        public int FilterId => ASS_ID.ToInt32();

        public string DisplayName
        {
            get
            {
                return StringFunctions.GetAssemblyDisplayName(CNT_NAM.ToStringValue(), COM_NAM.ToStringValue(), DWG_NAM.ToStringValue(),
                              ASS_NAM.ToStringValue());

          
            }
        }

        public ProjectAnalysisFilter Level => ProjectAnalysisFilter.Assembly;
        #endregion

        #region constructor
        public AssemblyFilter_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public AssemblyFilter_Row(DataTable dt) : base(dt)
        {
            
        }
        #endregion
    }
}
