using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Processes.Api.Link
{
    using Model = Jalvavel.Processes.Api.Model;

    /// <summary>
    /// Contains helper methodes for the job.
    /// </summary>
    public static class LinkHelper
    {
        /// <summary>
        /// Gets the link type from the job
        /// </summary>
        /// <param name="iLinkObject">value to process</param>
        /// <returns>The link type</returns>
        public static int? GetLinkIdt(this Model.Link.ILinkObject iLinkObject)
        {
            if (iLinkObject != null)
                return LinkAttributesHelper.GetLinkIdt(iLinkObject.GetType());
            return null;
        }
    }
}
