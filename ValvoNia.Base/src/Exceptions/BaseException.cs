/*
 * Base for the application's exceptions. On top of the ordinary message it carries a title, a
 * detail text, a severity and two flags about translating the title and the message. Constructors
 * chain down to the four-argument one, with severity Error when none is given. The extra fields
 * travel with the exception through the serialization constructor and GetObjectData, which must
 * use the same five keys.
 */
using System;
using System.Runtime.Serialization;

namespace ValvoNia.Base.Exceptions
{
	[Serializable]
	public abstract class BaseException : ApplicationException
	{
		private string messageTitle = null;
		private string messageDetail = null;
		private ExceptionType type;

		bool tradMessageTitle = true;
		bool tradMessage = true;

		public bool TradMessageTitle
		{
			get { return tradMessageTitle; }
			set { tradMessageTitle = value; }
		}

		public bool TradMessage
		{
			get { return tradMessage; }
			set { tradMessage = value; }
		}

		public virtual string MessageTitle
		{
			get
			{
				// An empty or whitespace title falls back to the severity's name. A Warning with
				// no title reads "Warning", and any type other than Error or Warning reads
				// "Information".
				if (string.IsNullOrWhiteSpace(messageTitle))
				{
					if (this.Type == ExceptionType.Error)
						return "Error";
					else if (this.Type == ExceptionType.Warning)
						return "Warning";

					// sinon information
					return "Information";
				}

				return messageTitle;
			}
		}

		public virtual string MessageDetail
		{
			get { return messageDetail; }
		}

		public virtual ExceptionType Type
		{
			get { return type; }
		}

		public BaseException()
			: this(null, ExceptionType.Error)
		{
		}

		public BaseException(ExceptionType type)
			: this(null, type)
		{
		}

		public BaseException(string message, ExceptionType type)
			: this(null, message, null, type)

		{
		}

		public BaseException(string messageTitle, string message, string messageDetail, ExceptionType type = ExceptionType.Error)
			: base(message)
		{
			this.messageTitle = messageTitle;
			this.messageDetail = messageDetail;
			this.type = type;
		}

		public BaseException(string messageTitle, string message, string messageDetail, ExceptionType type, Exception innerException)
			: base(message, innerException)
		{
			this.messageTitle = messageTitle;
			this.messageDetail = messageDetail;
			this.type = type;

		}

		// Constructor needed for serialization 
		// when exception propagates from a remoting server to the client. 
		protected BaseException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
			// Keys and types here mirror GetObjectData; a key missing from the stream makes its
			// getter throw SerializationException.
			if (serializationInfo != null)
			{
				tradMessageTitle = serializationInfo.GetBoolean("TradMessageTitle");
				tradMessage = serializationInfo.GetBoolean("TradMessage");
				messageDetail = serializationInfo.GetString("MessageDetail");
				messageTitle = serializationInfo.GetString("MessageTitle");
				type = (ExceptionType)serializationInfo.GetInt32("Type");
			}
		}

		public string GetStringDetails()
		{
			// With no detail the result ends in a space: message "Disk full" with a null detail
			// gives "Disk full ".
			return $"{Message} {MessageDetail}";
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (info != null)
			{
				info.AddValue("TradMessageTitle", tradMessageTitle);
				info.AddValue("TradMessage", tradMessage);
				info.AddValue("MessageDetail", messageDetail);
				info.AddValue("MessageTitle", messageTitle);
				info.AddValue("Type", type);
			}
		}
	}
}
