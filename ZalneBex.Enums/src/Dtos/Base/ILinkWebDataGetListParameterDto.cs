using System;
using ZalneBex.Enums.LinkWebData;

namespace ZalneBex.Base
{
	/// <summary>
	/// The filter of a web data link list.
	/// </summary>
	public interface ILinkWebDataGetListParameterDto
	{
		DateTime EndDate { get; set; }

		LinkWDataFluxShow FluxShow { get; set; }

		LinkWDataAction FluxType { get; set; }

		string InTextFilter { get; set; }

		DateTime StartDate { get; set; }
	}
}
