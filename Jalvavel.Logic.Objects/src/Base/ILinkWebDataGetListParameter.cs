/*
 * List filter for link web data: a start and end date range, a flux type, which fluxes to show,
 * and a free-text filter.
 */
using ZalneBex.Enums.LinkWebData;
using System;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// IN PARAMS use for LinkWDataProvider.LinkWebDataList
    /// </summary>
    public interface ILinkWebDataGetListParameter
    {
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        LinkWDataAction FluxType { get; set; }
        LinkWDataFluxShow FluxShow { get; set; }
        string InTextFilter { get; set; }
    }

}
