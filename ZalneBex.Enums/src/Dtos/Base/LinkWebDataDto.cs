using System;
using ZalneBex.Enums.LinkWebData;

namespace ZalneBex.Base
{
	/// <summary>
	/// A link between a record and the web data of an outside system.
	/// </summary>
	public class LinkWebDataDto : ILinkWebDataDto
	{
		public LinkWDataAction Action { get; set; }

		public System.DateTime ActionDate { get; set; }

		public int ActionId { get; set; }

		public System.DateTime? DateSend { get; set; }

		public int Id { get; set; }

		public int LnkId { get; set; }

		public bool ReadOnly { get; set; }

		public string Response { get; set; }

		public int ResponseStatus { get; set; }

		public string Send { get; set; }

		public short Status { get; set; }

		public LinkWDataActionType Type { get; set; }

		public string UrlData { get; set; }

		public int? UsrId { get; set; }

		public int? UsrIdSend { get; set; }
	}
}
