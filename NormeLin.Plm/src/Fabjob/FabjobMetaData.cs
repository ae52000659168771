using Core = ValvoNia;
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Fabjob
{
	/*
	 La sérialization de la classe FabjobMetaData est administrée dans les méthodes Serialize et Deserialize.
	 */

	/// <summary>
	/// Classe pour l'ajout de données supplémentaires dans les fichiers fabjob.
	/// </summary>
	[Serializable]
	[XmlRoot("FabjobMetaData")]
	public class FabjobMetaData : List<FabjobMetaDataInfo>
	{
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public FabjobMetaData()
			: base()
		{ }
		/// <summary>
		/// Constructeur à partir d'une collection de FabjobMetaDataInfo
		/// </summary>
		/// <param name="collection"></param>
		public FabjobMetaData(IEnumerable<FabjobMetaDataInfo> collection)
			: base(collection)
		{ }

		/// <summary>
		/// Constructeur à partir du chemin d'un fabjob
		/// </summary>
		/// <param name="source"></param>
		public FabjobMetaData(string source)
			: this()
		{
			Add(new FabjobMetaDataInfo(source));
		}

		/// <summary>
		/// Indexeur dans la collection.
		/// </summary>
		/// <param name="source">Chemin (complet) du fichier fabjob</param>
		public FabjobMetaDataInfo this[string source]
		{
			// Source lookup ignores case; returns null when no entry matches. When paths repeat,
			// only the first match is used.
			get { return Find(match => string.Compare(source, match.Source, true) == 0); }
			set
			{
				// A null value is ignored, so the setter never removes an entry.
				if (value != null)
				{
					FabjobMetaDataInfo item = this[source];
					// An existing entry only takes the new ProcessingDate; its Content is kept,
					// not replaced by the value's.
					if (item != null)
						item.ProcessingDate = value.ProcessingDate;
					else
						Add(value);
				}
			}
		}

		#region Méthodes : sérialisation
		public static FabjobMetaData Deserialize(string xml)
		{
			FabjobMetaData obj = null;

			// Null, empty or blank text yields null without touching the serializer; callers must
			// handle null.
			if (!string.IsNullOrWhiteSpace(xml))
			{
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(FabjobMetaData));
					// The string is encoded as UTF-16 bytes so the reader sees the same encoding
					// as the source text.
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((new UnicodeEncoding()).GetBytes(xml));
					try
					{
						XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.Unicode);
						obj = (FabjobMetaData)serializer.Deserialize(memoryStream);
						memoryStream.Close();
					}
					finally
					{
						if (memoryStream != null)
							((IDisposable)memoryStream).Dispose();
					}

				}
				catch (Exception ex)
				{
					// Malformed XML is logged and swallowed, so a parse failure also returns null
					// rather than throwing.
					Core.Base.Log.WriteLog(ex);
				}
			}

			return obj;
		}

		/// <summary>
		/// Sérialisation des données en chaîne xml.
		/// </summary>
		/// <param name="data">Données à sérialiser</param>
		public static string Serialize(FabjobMetaData data)
		{
			// Only a null argument throws; serializer errors below are logged and turn into a null
			// result.
			if (data == null)
				throw new ArgumentNullException(nameof(data), "m_data non instancié");

			string result = null;
			try
			{
				StringBuilder builder = new StringBuilder();

				XmlWriterSettings settings = new XmlWriterSettings();
				// No declaration and empty namespaces keep the text short for storage as a plain
				// XML field.
				settings.OmitXmlDeclaration = true;
				settings.Indent = true;
				using (XmlWriter writer = XmlWriter.Create(builder, settings))
				{
					try
					{
						XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
						ns.Add("", "");
						XmlSerializer serializer = new XmlSerializer(typeof(FabjobMetaData));
						serializer.Serialize(writer, data, ns);
					}
					catch (Exception e)
					{
						throw e;
					}
					finally
					{
						writer.Close();
					}
				}
				result = builder.ToString();

			}
			catch (Exception e)
			{
				Core.Base.Log.WriteLog(e);
				result = null;
			}

			return result;
		}
		#endregion Méthodes : sérialisation
	}
}
