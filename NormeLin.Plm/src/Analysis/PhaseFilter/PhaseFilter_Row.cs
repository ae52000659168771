/*
 * Presents a phase row as a filter entry at the Phase level. It exposes FAS_ID as the filter id
 * and builds a display name from the phase name and the PRO_COM_10 column.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Analysis.PhaseFilter
{
    [DebuggerDisplay("{this.DisplayName}")]
    public class PhaseFilter_Row : NormeLin.Plm.Phase.Phase_Row, IFilterRow
    {
        public object COM_NAM
        {
            get { return this["PRO_COM_10"]; }
            set { this["PRO_COM_10"] = value; }
        }

        /// <summary>
        /// Passes -1 as the fallback value when reading FAS_ID.
        /// </summary>
        public int FilterId { get => this.FAS_ID.ToInt32(-1); }

        public string DisplayName
        {
            get
            {
                var phaseName = this.FAS_NAM.ToStringValue(string.Empty);
                var comName = this.COM_NAM.ToStringValue(string.Empty);
                // The phase name is passed as both the first and the third argument, and missing
                // values become empty strings.
                return StringFunctions.GetDrawingDisplayName(phaseName, comName, this.FAS_NAM.ToStringValue(string.Empty));
            }
        }

        public ProjectAnalysisFilter Level => ProjectAnalysisFilter.Phase;

        public PhaseFilter_Row(DataRow dtRow) : base(dtRow) { }
        public PhaseFilter_Row(DataTable dt) : base(dt) { }
    }
}
