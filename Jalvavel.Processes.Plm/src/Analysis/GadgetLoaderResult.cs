/*
 * Holds the outcome of a gadget load: the constructor used decides whether it carries a chart or
 * an indicator list, and the other property stays null.
 */
using ElnoRa.Chart;
using System;
using NormeLin.Plm.Analysis.Gadget;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class GadgetLoaderResult
    {
        /// <summary>
        /// Settable and starts null, so readers must check for null before adding to it or
        /// iterating it.
        /// </summary>
        public List<Exception> Exceptions
        {
            get;
            set;
        }

        public IChart Chart
        {
            get;
            private set;
        }

        public List<Indicator> IndicatorList
        {
            get;
            private set;
        }

        public GadgetLoaderResult(IChart chart)
        {
            this.Chart = chart;
        }

        public GadgetLoaderResult(List<Indicator> indicatorList)
        {
            this.IndicatorList = indicatorList;
        }
    }
}
