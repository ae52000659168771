/*
 * Carries one record that ties a link id to an action and its type, a status, user ids, dates,
 * sent and response text, a response code and a URL string. All properties are plain pass-throughs
 * to their fields with no checks. Only the constructor gives some fields starting values that
 * differ from the language defaults.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using ZalneBex.Enums.LinkWebData;
	using System;

	public class LinkWebData : ILinkWebData, ILogicObject
	{
		private int id;

		private int lnkId;

		private LinkWDataAction action;

		private int actionId;

		private LinkWDataActionType type;

		/// <summary>
		/// Stored as a short, unlike the int ResponseStatus, so values beyond the short range
		/// cannot be held here.
		/// </summary>
		private short status;

		private int? usrId;

		private DateTime actionDate;

		private string send;

		private string response;

		private int responseStatus;

		private int? usrIdSend;

		/// <summary>
		/// Nullable, unlike ActionDate, so a record can exist with no send date; the constructor
		/// leaves it null.
		/// </summary>
		private DateTime? dateSend;

		private string urlData;

		private bool readOnly;

		public LinkWDataAction Action
		{
			get
			{
				return this.action;
			}
			set
			{
				this.action = value;
			}
		}

		public DateTime ActionDate
		{
			get
			{
				return this.actionDate;
			}
			set
			{
				this.actionDate = value;
			}
		}

		public int ActionId
		{
			get
			{
				return this.actionId;
			}
			set
			{
				this.actionId = value;
			}
		}

		public DateTime? DateSend
		{
			get
			{
				return this.dateSend;
			}
			set
			{
				this.dateSend = value;
			}
		}

		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public int LnkId
		{
			get
			{
				return this.lnkId;
			}
			set
			{
				this.lnkId = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				this.readOnly = value;
			}
		}

		public string Response
		{
			get
			{
				return this.response;
			}
			set
			{
				this.response = value;
			}
		}

		public int ResponseStatus
		{
			get
			{
				return this.responseStatus;
			}
			set
			{
				this.responseStatus = value;
			}
		}

		public string Send
		{
			get
			{
				return this.send;
			}
			set
			{
				this.send = value;
			}
		}

		public short Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		public LinkWDataActionType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public string UrlData
		{
			get
			{
				return this.urlData;
			}
			set
			{
				this.urlData = value;
			}
		}

		public int? UsrId
		{
			get
			{
				return this.usrId;
			}
			set
			{
				this.usrId = value;
			}
		}

		public int? UsrIdSend
		{
			get
			{
				return this.usrIdSend;
			}
			set
			{
				this.usrIdSend = value;
			}
		}

		public LinkWebData()
		{
			// Id and LnkId start at -1 rather than the int default 0, so a fresh instance never
			// carries 0 in either until a caller assigns one.
			this.Id = -1;
			this.LnkId = -1;
			// These assignments restate the values the fields would hold anyway: null for both
			// nullable user ids and the zero-valued member of each enum.
			this.UsrId = null;
			this.UsrIdSend = null;
			this.Action = default(LinkWDataAction);
			this.Type = default(LinkWDataActionType);
			// Taken from the local clock when the object is built, so it holds creation time until
			// overwritten; DateTime.Now is local time, not UTC.
			this.ActionDate = DateTime.Now;
			// Send, Response, ResponseStatus, Status, DateSend and UrlData are not set here and
			// keep their defaults of null or 0.
			this.ReadOnly = false;
		}
	}
}
