using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections.Generic;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Fabjob
{
	/// <summary>
	/// Classe de données pour l'ajout d'informations supplémentaires dans une colection afin de sérialiser les informations.
	/// </summary>
	[DebuggerDisplay("Source={this.Source}, ProcessingDate={this.ProcessingDate}")]
	[Serializable]
	public class FabjobMetaDataInfo
	{
		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public FabjobMetaDataInfo()
		{
			// Every new entry is stamped with the local creation time unless ProcessingDate is set
			// later.
			ProcessingDate = DateTime.Now;
		}

		/// <summary>
		/// Constructeur à partir du chemin d'un fichier fabjob
		/// </summary>
		/// <param name="source">Chemin du fichier fabjob</param>
		public FabjobMetaDataInfo(string source)
			: this()
		{
			// Source is the key used by the collection indexer, compared case-insensitively.
			Source = source;
		}

		/// <summary>
		/// Chemin du fichier .fabjob
		/// </summary>
		[XmlAttribute(AttributeName = "Source")]
		public string Source { get; set; }

		/// <summary>
		/// Date du fichier donnée par cette classe, c'est-à-dire, la date de génération du fichier (fichier du répertoire outlog).
		/// </summary>
		[XmlAttribute(AttributeName = "ProcessingDate")]
		public DateTime ProcessingDate { get; set; }

		/// <summary>
		///  Contenu (piece avec attributs) extrait du fabjob.
		/// </summary>
		[XmlArray("Content")]
		[XmlArrayItem(Type = typeof(PartEntityBase), ElementName = "PartEntity")]
		public List<MetaDataItem> Content { get; set; } = null;

	}
}
