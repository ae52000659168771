using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using ValvoNia.Base.Extensions;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model.Feedback
{
	/// <summary>
	/// Configuration du WebService Feedback
	/// </summary>
	[Serializable]
	[XmlRoot("CncFeedbackConfig")]
	public class FeedbackConfig
	{
		#region Properties

		/// <summary>
		/// Obtient ou définit la configuration des logs
		/// </summary>
		[XmlElement("LogConfig")]
		public FeedbackTypeConfig LogConfig { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// Constructeur
		/// </summary>
		public FeedbackConfig()
		{
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Retourne un objet à partir d'un string xml
		/// </summary>
		/// <param name="xml"></param>
		/// <returns></returns>
		public static FeedbackConfig Deserialize(string xml)
		{
			// Returns null for empty or whitespace input, but an empty FeedbackConfig (LogConfig
			// null) when parsing fails, so callers must handle both.
			FeedbackConfig returnDt = null;

			if (!string.IsNullOrWhiteSpace(xml))
			{
				try
				{
					XmlSerializer mySerializer = new XmlSerializer(typeof(FeedbackConfig));
					// The string is encoded as UTF-16 bytes; the XmlSerializer reads the byte
					// order from the stream, so a declaration naming another encoding may conflict
					// with it.
					using (MemoryStream memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
					{
						returnDt = (FeedbackConfig)mySerializer.Deserialize(memoryStream);
						memoryStream.Close();
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
					returnDt = new FeedbackConfig();
				}
			}

			return returnDt;
		}

		/// <summary>
		/// Convertit un objet en chaine xml
		/// </summary>
		/// <param name="feedbackConfig">Objet à convertir</param>
		/// <returns>string xml du fichier de configuration</returns>
		/// <exception cref="T:System.ArgumentNullException">si la valeur d'un paramètre est Nothing.</exception>
		public static string Serialize(FeedbackConfig feedbackConfig)
		{
			if (feedbackConfig == null)
			{
				throw new ArgumentNullException(nameof(feedbackConfig));
			}

			// Stays null if serialization throws; the exception is only written to the console.
			string returnData = null;

			try
			{
				// Initialisation d'une string pour être ecrit au format xml UTF8
				StringBuilder stringData = new StringBuilder();
				// Writing to a StringBuilder always gives UTF-16 text, so the UTF8 setting has no
				// effect on the result; the declaration is omitted so it does not claim an
				// encoding.
				var xmlSettings = new XmlWriterSettings
				{
					OmitXmlDeclaration = true,
					Indent = true,
					Encoding = Encoding.UTF8
				};

				using (var xmlWriter = XmlWriter.Create(stringData, xmlSettings))
				{
					// An empty prefix and namespace keep the xsi and xsd declarations off the root
					// element.
					var namespaces = new XmlSerializerNamespaces();
					namespaces.Add("", "");

					XmlSerializer mySerializer = new XmlSerializer(typeof(FeedbackConfig));
					mySerializer.Serialize(xmlWriter, feedbackConfig, namespaces);
				}

				returnData = stringData.ToString();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				returnData = null;
			}

			return returnData;
		}

		/// <summary>
		/// Initialise une config personnalisée pour les types de log.
		/// </summary>
		/// <param name="feedbackLogTypeConfigs">Dictionaire avec le type de log en tant que keys et le booleen d'activation du log en tant que values.</param>
		/// <returns>retourne la fonctionConfig avec comme valeur ceux des types de logs persos</returns>
		public static FeedbackConfig Initialize(Dictionary<FeedBackLogTypeConfig.LogTypeConfig, LogTypeConfigInit> feedbackLogTypeConfigs)
		{
			FeedbackConfig returnData = new FeedbackConfig();

			// The log section starts inactive whatever the dictionary holds;
			// LogTypeConfigInit.IsActive is not copied.
			returnData.LogConfig = new FeedbackTypeConfig
			{
				IsActive = false
			};

			// A null or empty dictionary gives an inactive config with an empty log type list.
			if (feedbackLogTypeConfigs is not null && feedbackLogTypeConfigs.Count > 0)
			{
				foreach (var feedbackLogTypeConfig in feedbackLogTypeConfigs)
				{
					FeedBackLogTypeConfig newFeedbackLogTypeConfig = new FeedBackLogTypeConfig
					{
						LastLog = DateTime.MinValue,
						LogType = feedbackLogTypeConfig.Key,
						StartDate = feedbackLogTypeConfig.Value.StartDate,
					};

					returnData.LogConfig.FeedBackLogTypes.Add(newFeedbackLogTypeConfig);
				}
			}

			return returnData;
		}

		/// <summary>
		/// Builds a comma list of database parameter names, with no duplicates, in input order,
		/// e.g. [Alarm, Log, Alarm] gives "FBK_REMONTE_ALARM,FBK_REMONTE_LOG".
		/// </summary>
		public static string GetParameterNames(List<FeedBackLogTypeConfig.LogTypeConfig> logTypeConfigs)
		{
			FeedBackLogTypeConfig.LogTypeConfigParamNameDB logTypeConfigParamNameDB;
			List<string> returnData = new List<string>();

			foreach (FeedBackLogTypeConfig.LogTypeConfig value in logTypeConfigs)
			{
				switch(value)
				{
					// Multiple has no matching database name and is skipped.
					case FeedBackLogTypeConfig.LogTypeConfig.Multiple:
						break;

					default:
						logTypeConfigParamNameDB = ConvertLogTypeToDbType(value);
						if (!returnData.Contains(logTypeConfigParamNameDB.GetDescription())) returnData.Add(logTypeConfigParamNameDB.GetDescription());
						break;
				}
			}

			return string.Join(",", returnData);
		}

		/// <summary>
		/// The cast works because both enums share the same character values; a value with no
		/// counterpart (such as Multiple) gives an unnamed enum value.
		/// </summary>
		public static FeedBackLogTypeConfig.LogTypeConfigParamNameDB ConvertLogTypeToDbType(FeedBackLogTypeConfig.LogTypeConfig logTypeConfig)
		{
			return (FeedBackLogTypeConfig.LogTypeConfigParamNameDB)logTypeConfig;
		}

		public static FeedBackLogTypeConfig.LogTypeConfig ConvertLogDbTypeToType(FeedBackLogTypeConfig.LogTypeConfigParamNameDB typeConfigParamNameDB)
		{
			return (FeedBackLogTypeConfig.LogTypeConfig)typeConfigParamNameDB;
		}
		#endregion
	}
}
