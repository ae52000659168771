// ReSharper disable once CheckNamespace
namespace ValvoNia.Base.Ini
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>
	/// Classe contenant les méthodes statiques permettant la lecture et l'écriture d'un <see cref="IniFile"/> à partir d'un <see cref="XmlDocument"/>.
	/// </summary>
	public static class IniXmlManager
	{
		#region Constants

		/// <summary>
		/// Noeud correspondant à la racine du fichier.
		/// </summary>
		public const string IniFile = "IniFile";

		/// <summary>
		/// Noeud correspondant à une section du fichier.
		/// </summary>
		public const string IniSection = "IniSection";

		/// <summary>
		/// Noeud correspondant à une clé du fichier.
		/// </summary>
		public const string IniKey = "IniKey";

		/// <summary>
		/// Nom des attributs correspondant aux noms de sections et de clés.
		/// </summary>
		public const string Name = "Name";
		#endregion

		/// <summary>
		/// Ouvre un fichier Xml <see cref="XmlDocument"/> contenant le schéma du fichier INI.
		/// </summary>
		/// <param name="doc">Document Xml.</param>
		/// <returns>Le fichier ini correspondant à ce schéma sinon null en cas d'erreur.</returns>
		public static IniFile Open(XmlDocument doc)
		{
			if (doc == null)
			{
				throw new ArgumentNullException(nameof(doc));
			}

			try
			{
				IniFile iniFile = new IniFile();
			
				// Lecture du noeud racine
				foreach (XmlNode nodeIniFile in doc.ChildNodes)
				{
					// Only children named exactly "IniFile" are read; the comparison is
					// case-sensitive and other nodes are skipped.
					if (nodeIniFile.Name != IniXmlManager.IniFile)
					{
						continue;
					}

					// Lectures des noeuds sections
					foreach (XmlNode nodeIniSection in nodeIniFile.ChildNodes)
					{
						if (nodeIniSection.Name != IniXmlManager.IniSection)
						{
							continue;
						}

						// A section without a Name attribute is skipped together with all of its
						// keys.
						XmlAttribute attrName = nodeIniSection.Attributes[IniXmlManager.Name];

						if (attrName == null)
						{
							continue;
						}

						// Lectures des noeuds des clés de la sections
						foreach (XmlNode nodeKey in nodeIniSection.ChildNodes)
						{
							if (nodeKey.Name != IniXmlManager.IniKey)
							{
								continue;
							}

							XmlAttribute attrKey = nodeKey.Attributes[IniXmlManager.Name];

							// A key without a Name attribute is skipped, while its sibling keys
							// are still read.
							if (attrKey == null)
							{
								continue;
							}

							// The key's value is the whole InnerText of the element, so text in
							// nested elements is joined into it.
							iniFile.SetString(attrName.InnerText, attrKey.InnerText, nodeKey.InnerText);
						}
					}
				}

				// An input with no matching nodes still returns an empty file, not null.
				return iniFile;
			}
			catch
			{
			}

			// Reached only when reading throws; every exception is swallowed and null is returned.
			return null;
		}

		/// <summary>
		/// Enregistre le <see cref="IniFile"/> en <see cref="XmlDocument"/>.
		/// </summary>
		/// <returns>Le <see cref="XmlDocument"/>, sinon null.</returns>
		public static XmlDocument Save(this IniFile iniFile)
		{
			if (iniFile == null)
			{
				throw new ArgumentNullException(nameof(iniFile));
			}

			// Sauvagarde du Xml.
			XmlDocument doc = new XmlDocument();

			// SaveIn swallows its errors and reports them by returning false, which is passed on
			// here as null.
			if (iniFile.SaveIn(doc) == false)
			{
				return null;
			}

			return doc;
		}

		/// <summary>
		/// Enregistre le <see cref="IniFile"/> en <see cref="XmlDocument"/>.
		/// </summary>
		/// <param name="doc">Document Xml dans lequel l'<see cref="IniFile"/> est sauvegardé.</param>
		public static bool SaveIn(this IniFile iniFile, XmlDocument doc)
		{
			if (iniFile == null)
			{
				throw new ArgumentNullException(nameof(iniFile));
			}

			if (doc == null)
			{
				throw new ArgumentNullException(nameof(doc));
			}

			try
			{
				// Clears the given document first, so its previous content is always replaced.
				doc.RemoveAll();

				XmlElement nodeIniFile = doc.CreateElement(IniFile);
				doc.AppendChild(nodeIniFile);

				// Parcours des sections
				using (Dictionary<string, IniSection>.Enumerator enumIniSection = iniFile.GetSectionCollection().GetEnumerator())
				{
                    while (enumIniSection.MoveNext() == true)
					{
						// Sauvegarde du Noeud section
						XmlElement nodeSection = doc.CreateElement(IniSection);
						XmlAttribute attrSectionName = doc.CreateAttribute(Name);
						// The section name written here is the dictionary key from
						// GetSectionCollection, not IniSection.Name.
						attrSectionName.InnerText = enumIniSection.Current.Key;
						nodeSection.Attributes.Append(attrSectionName);
						nodeIniFile.AppendChild(nodeSection);

						// Parcours des clés
						using (Dictionary<string, IniKey>.Enumerator enumIniKey = enumIniSection.Current.Value.GetEnumerator())
						{
							while (enumIniKey.MoveNext() == true)
							{
								// Sauvegarde du Noeud de la clé
								XmlElement nodeKey = doc.CreateElement(IniKey);
								XmlAttribute attrKeyName = doc.CreateAttribute(Name);
								// Uses the key's Name, which keeps its case, so Open rebuilds the
								// same spelling.
								attrKeyName.InnerText = enumIniKey.Current.Value.Name;
								nodeKey.Attributes.Append(attrKeyName);
								nodeSection.AppendChild(nodeKey);
								// Setting InnerText escapes markup characters, so any value
								// survives the round trip through Open.
								nodeKey.InnerText = enumIniKey.Current.Value.Value;
							}
						}
					}
				}

				return true;
			}
			catch
			{
			}

			// On any exception the document may be left partly written.
			return false;
		}
	}
}
