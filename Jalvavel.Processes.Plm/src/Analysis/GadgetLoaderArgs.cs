/*
 * Carries the inputs for one gadget load as plain settable properties: the company id, the gadget
 * row, its filter settings and filter table, one GadgetParams per value to compute, and flags for
 * period calculation and optimization.
 */
using NormeLin.Plm.Analysis.Filters;
using System.Collections.Generic;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Analysis.Gadget;
using NormeLin.Plm.Analysis.GadgetValues;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetFilter;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class GadgetLoaderArgs
    {
        public int CpyId
        {
            get;
            set;
        }

        public Gadget_Row GadgetRow
        {
            get;
            set;
        }

        public GadgetSettingFilters Filters
        {
            get;
            set;
        }

        public GadgetFilter_Table GadgetFilterTable { get; set; }

        public List<GadgetParams> GadgetParamsList
        {
            get;
            set;
        }

        public bool SuspendPeriodCalc
        {
            get;
            set;
        }

        /// <summary>
        /// Outside code can read this flag but cannot set it, so it keeps its default of false
        /// unless this class changes it.
        /// </summary>
        public bool TryToOptimize { get; private set; }

        public GadgetLoaderArgs()
        {
            // The list starts empty rather than null, so callers can add parameters straight away.
            GadgetParamsList = new List<GadgetParams>();
        }
    }
}
