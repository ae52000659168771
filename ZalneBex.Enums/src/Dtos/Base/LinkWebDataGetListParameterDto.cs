using System;
using ZalneBex.Enums.LinkWebData;

namespace ZalneBex.Base
{
	/// <summary>
	/// The filter of a web data link list.
	/// </summary>
	public class LinkWebDataGetListParameterDto : ILinkWebDataGetListParameterDto
	{
		public DateTime EndDate { get; set; }

		public LinkWDataFluxShow FluxShow { get; set; }

		public LinkWDataAction FluxType { get; set; }

		public string InTextFilter { get; set; }

		public DateTime StartDate { get; set; }
	}
}
