/*
 * Describes one value series to compute for a gadget: its values row, an optional regroup row, the
 * measure type, the date regroup mode and whether it builds a comparison. It can also hold current
 * and previous result tables until DisposeResults releases them.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;
using System.Data;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetValues;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Analysis
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class GadgetParams
    {
        /// <summary>
        /// With a regroup row the output is for example "N:T:False::R:G", with a double colon
        /// because the format already ends in a colon. Without one it ends "N:T:False:".
        /// </summary>
        internal string DebuggerDisplay => $"{GadgetValuesRow.GVL_NAM}:{GadgetValuesRow.GVL_TBL}:{CreatingComparison}:{(GadgetRegroupRow.IsNullOrDbNull() ? "" : $":{GadgetRegroupRow.GRE_NAM}:{GadgetRegroupRow.GRE_TBL}")}";

        public string Name
        {
            get;
            set;
        }

        public MeasurementType CurrentMeasureType
        {
            get;
            set;
        }

        public GadgetValues_Row GadgetValuesRow
        {
            get;
            set;
        }

        public GadgetRegroup_Row GadgetRegroupRow
        {
            get;
            set;
        }

        public RegroupDateMode RegroupDateMode
        {
            get;
            set;
        }

        public bool CreatingComparison { get; set; }
        public DataTable Results { get; set; }
        public DataTable PreviousResults { get; set; }

        public bool IsOptimized
        {
            get
            {
                // Only Results counts here, so the series reads as optimized even when
                // PreviousResults is null.
                return Results != null;
            }
        }

        public bool HasCondition
        {
            get
            {
                // A missing values row, a null condition or a whitespace-only condition all give
                // false.
                return GadgetValuesRow != null && !string.IsNullOrWhiteSpace(GadgetValuesRow.GVL_CONDITION.ToStringValue(null));
            }
        }

        /// <summary>
        /// Each table is disposed and then set to null, so IsOptimized turns false and a second
        /// call does nothing.
        /// </summary>
        internal void DisposeResults()
        {
            if(Results != null)
            {
                Results.Dispose();
                Results = null;
            }
            if(PreviousResults != null)
            {
                PreviousResults.Dispose();
                PreviousResults = null;
            }
        }

    }
}
