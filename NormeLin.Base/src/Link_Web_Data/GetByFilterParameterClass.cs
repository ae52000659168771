/*
 * Holds the criteria for Link_Web_Data_Factory.GetByFilter, with defaults that select rows from
 * the last thirty days, any action, any direction and no text filter.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;
using ZalneBex.Enums.LinkWebData;

namespace NormeLin.Base.Link_Web_Data
{
    public class GetByFilterParameterClass
    {
        #region Propriétées

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public LinkWDataAction FluxType { get; set; }

        public LinkWDataFluxShow FluxShow { get; set; }
        
        public string InTextFilter { get; set; }

        #endregion

        public GetByFilterParameterClass()
        {
            // Both bounds use local time, and the query treats them as exclusive.
            StartDate = DateTime.Now.AddDays(-30);

            EndDate = DateTime.Now;
            FluxType = LinkWDataAction.Unknown;
            FluxShow = LinkWDataFluxShow.All;
            InTextFilter = string.Empty;
        }
    }
}
