/*
 * Part row extended with assembly and drawing columns, used as a part-level entry of the analysis
 * filter. It implements IFilterRow, with the piece id as filter id and a display name built from
 * company, drawing, assembly and piece names.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using System.Diagnostics;

namespace NormeLin.Plm.Analysis.PartFilter
{
    /// <summary>
    /// The debugger shows the same combined name as DisplayName.
    /// </summary>
    [DebuggerDisplay("{this.DisplayName}")]
    public class PartFilter_Row : Part.Part_Row, IFilterRow
    {
        #region Attributs
        public object ASS_ID { get { return this["ASS_ID"]; } set { this["ASS_ID"] = value; } }
        public object ASS_NAM { get { return this["ASS_NAM"]; } set { this["ASS_NAM"] = value; } }
        public object DWG_ID { get { return this["DWG_ID"]; } set { this["DWG_ID"] = value; } }
        public object DWG_NAM { get { return this["DWG_NAM"]; } set { this["DWG_NAM"] = value; } }
        #endregion Fin Attributs

        #region IFilterRow
        /// <summary>
        /// Uses the inherited piece id, with -1 passed as ToInt32's fallback argument.
        /// </summary>
        public int FilterId
        {
            get { return PCE_ID.ToInt32(-1); }
        }
        /// <summary>
        /// Each name goes through ToStringValue with an empty-string default before being combined
        /// by GetPartDisplayName.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return StringFunctions.GetPartDisplayName(COM_NAM.ToStringValue(string.Empty),
                    DWG_NAM.ToStringValue(string.Empty),
                    ASS_NAM.ToStringValue(string.Empty),
                    PCE_NAM.ToStringValue(string.Empty));
            }
        }

        /// <summary>
        /// Always Part, whatever the row holds.
        /// </summary>
        public ProjectAnalysisFilter Level
        {
            get { return ProjectAnalysisFilter.Part; }
        }
        #endregion

        #region Constructeurs

        public PartFilter_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public PartFilter_Row(System.Data.DataTable dt) : base(dt)
        {
        }
        #endregion Fin Constructeurs
    }
}
