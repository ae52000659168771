using System;
using ZalneBex.Enums.LinkWebData;

namespace ZalneBex.Base
{
	/// <summary>
	/// A link between a record and the web data of an outside system.
	/// </summary>
	public interface ILinkWebDataDto : IDto
	{
		LinkWDataAction Action { get; set; }

		System.DateTime ActionDate { get; set; }

		int ActionId { get; set; }

		System.DateTime? DateSend { get; set; }

		int Id { get; set; }

		int LnkId { get; set; }

		bool ReadOnly { get; set; }

		string Response { get; set; }

		int ResponseStatus { get; set; }

		string Send { get; set; }

		short Status { get; set; }

		LinkWDataActionType Type { get; set; }

		string UrlData { get; set; }

		int? UsrId { get; set; }

		int? UsrIdSend { get; set; }
	}
}
