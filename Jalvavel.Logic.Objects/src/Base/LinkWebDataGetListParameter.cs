/*
 * Holds the filter values for fetching a list of link web data: a date range, a flux type, a show
 * mode and a text filter. The constructor sets a default for each of them.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Enums.LinkWebData;
using System;

namespace Jalvavel.Logic.Objects.Base
{
    public class LinkWebDataGetListParameter : ILinkWebDataGetListParameter
    {
        #region Public Properties

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public LinkWDataAction FluxType { get; set; }

        public LinkWDataFluxShow FluxShow { get; set; }

        public string InTextFilter { get; set; }

        #endregion Public Properties

        #region Public Constructors

        public LinkWebDataGetListParameter()
        {
            this.StartDate = DateTime.Now;
            // By default the filter shows Error entries of Unknown type, and the text filter
            // starts as an empty string rather than null.
            FluxShow = LinkWDataFluxShow.Error;
            FluxType = LinkWDataAction.Unknown;
            InTextFilter = "";
            this.EndDate = DateTime.Now.AddDays(-30);
        }

        #endregion Public Constructors
    }
}
