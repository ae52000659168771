using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.RabbitMQ.Model.Feedback
{
	/// <summary>
	/// Configuration des points de log pour chaque modèle
	/// </summary>
	[Serializable]
	public class FeedBackTableTypeConfig
	{
		/// <summary>
		/// Values are character codes, e.g. ProdTime is 84; XML stores the member name, not the
		/// letter.
		/// </summary>
		public enum LogTableTypeConfig
		{
			[Description("T")]
			ProdTime = 'T',

			[Description("R")]
			Rtm = 'R',

			[Description("P")]
			Point = 'P',
		}

		private LogTableTypeConfig logTableType;
		/// <summary>
		/// DateTime.MinValue until a table has been read.
		/// </summary>
		private DateTime lastTableLog;

		/// <summary>
		/// Obtient ou définit le type de config
		/// </summary>
		[XmlAttribute("LogTableType")]
		public LogTableTypeConfig LogTableType
		{
			get
			{
				return this.logTableType;
			}

			set
			{
				this.logTableType = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la date de la dernière récupération
		/// </summary>
		[XmlAttribute("LastTableLog")]
		public DateTime LastTableLog
		{
			get
			{
				return this.lastTableLog;
			}

			set
			{
				this.lastTableLog = value;
			}
		}
	}
}
