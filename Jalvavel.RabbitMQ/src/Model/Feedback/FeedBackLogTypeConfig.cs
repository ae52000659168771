using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Jalvavel.RabbitMQ.Model.Feedback
{
	/// <summary>
	/// Configuration des points de log pour chaque modèle
	/// </summary>
	[Serializable]
	public class FeedBackLogTypeConfig
	{
		/// <summary>
		/// Each value is the character code of its letter, e.g. Alarm is 65, so it can be cast to
		/// and from the matching LogTypeConfigParamNameDB value.
		/// </summary>
		public enum LogTypeConfig
		{
			[Description("A")]
			Alarm = 'A',
			
			[Description("M")]
			Message = 'M',

			[Description("*")]
			Multiple = '*',
			
			[Description("L")]
			Log = 'L',

			[Description("P")]
			Production = 'P',

			// Other-version log types that Jalvavel.Processes.Plm's FeedbackProcess (082) reads (no letter or DB name of theirs shows); own values (chosen).
			Notification = 1,
			PPP = 2,
			RTM = 3,
			Pendant = 4,
			IO = 5,
			// Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
			ModifyNomenclatureFTP = 6,
			ModifyNomenclatureDB = 7,
			ReRunProgrameTask = 8
		}

		/// <summary>
		/// Values must stay equal to the LogTypeConfig codes; ConvertLogTypeToDbType casts between
		/// the two enums.
		/// </summary>
		public enum LogTypeConfigParamNameDB
		{
			[Description("FBK_REMONTE_ALARM")]
			Alarm = 'A',
			[Description("FBK_REMONTE_MESSAGE")]
			Message = 'M',
			[Description("FBK_REMONTE_LOG")]
			Log = 'L',
			[Description("FBK_REMONTE_PROD")]
			Production = 'P',
		}

		private LogTypeConfig logType;
		/// <summary>
		/// MinValue means no start date was set.
		/// </summary>
		private DateTime startDate = DateTime.MinValue;
		private DateTime lastLog;
		/// <summary>
		/// Stays null unless set or read from XML.
		/// </summary>
		private List<string> fileList;
		/// <summary>
		/// Stays null unless set or read from XML.
		/// </summary>
		private List<FeedBackTableTypeConfig> tableList;

		/// <summary>
		/// Obtient ou définit le type de config
		/// </summary>
		[XmlAttribute("LogType")]
		public LogTypeConfig LogType
		{
			get
			{
				return logType;
			}

			set
			{
				this.logType = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la date à laquelle on doit récupérer les logs
		/// </summary>
		[XmlAttribute("StartDate")]
		public DateTime StartDate
		{
			get
			{
				return startDate;
			}

			set
			{
				this.startDate = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la date de la dernière récupération
		/// </summary>
		[XmlAttribute("LastLog")]
		public DateTime LastLog
		{
			get
			{
				return this.lastLog;
			}

			set
			{
				this.lastLog = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la liste des fichiers à traiter.
		/// </summary>
		[XmlArray("FileList")]
		[XmlArrayItem("File", typeof(string))]
		public List<string> FileList
		{
			get
			{
				return this.fileList;
			}

			set
			{
				this.fileList = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la liste des table à traiter.
		/// </summary>
		[XmlArray("TableList")]
		[XmlArrayItem("Table", typeof(FeedBackTableTypeConfig))]
		public List<FeedBackTableTypeConfig> TableList
		{
			get
			{
				return this.tableList;
			}

			set
			{
				this.tableList = value;
			}
		}
	}
}
