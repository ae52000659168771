using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model.Feedback
{
	/// <summary>
	/// Configuration du type de feedback (Message, Log, Alarme ...)
	/// </summary>
	[Serializable]
	public class FeedbackTypeConfig
	{
		/// <summary>
		/// Defaults to active when the XML omits the Active attribute.
		/// </summary>
		private bool isActive = true;
		private FeedbackWsStatus feedbackWsStatus;
		private List<FeedBackLogTypeConfig> feedbackLogTypes;

		#region Properties

		/// <summary>
		/// Obtient ou définit si le type de feedback est activé
		/// </summary>
		[XmlAttribute("Active")]
		public bool IsActive
		{
			get
			{
				return this.isActive;
			}

			set
			{
				this.isActive = value;
			}
		}

		/// <summary>
		/// Obtient ou définit le statut du feedback
		/// </summary>
		[XmlAttribute("Status")]
		public FeedbackWsStatus FeedbackWsStatus
		{
			get
			{
				return this.feedbackWsStatus;
			}

			set
			{
				this.feedbackWsStatus = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la liste des config de types de logs
		/// </summary>
		[XmlArray("LogTypeConfig")]
		[XmlArrayItem("FeedBackLogTypeConfig", typeof(FeedBackLogTypeConfig))]
		public List<FeedBackLogTypeConfig> FeedBackLogTypes
		{
			get
			{
				return this.feedbackLogTypes;
			}

			set
			{
				this.feedbackLogTypes = value;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Constructeur
		/// </summary>
		public FeedbackTypeConfig()
		{
			// The list is never null on a new instance; an XML document without LogTypeConfig
			// leaves it empty.
			this.FeedBackLogTypes = new List<FeedBackLogTypeConfig>();
		}
		#endregion
	}
}
