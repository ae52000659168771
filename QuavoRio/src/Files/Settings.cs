using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI.Enums;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace QuavoRio.Files
{
	/// <summary>
	/// Abstract root for the serialized settings file; each XmlInclude lets XmlSerializer accept a
	/// derived settings type, so a new subclass must be listed here to round-trip.
	/// </summary>
	[XmlRoot("Settings")]
	[XmlInclude(typeof(QuavoRio.Import4D.Import4DSettings))]
	[XmlInclude(typeof(QuavoRio.ExportXML.ExportXMLSettings))]
	[XmlInclude(typeof(QuavoRio.ExportCAM3D.ExportCAM3DSettings))]
	public abstract class Settings
	{
		private ColorSchemePlm style;
		private string filePath;
		private Langue language;

		[XmlIgnore]
		public string FilePath
		{
			get { return filePath; }
		}
		
		/// <summary>
		/// La langue du logiciel utilisé.
		/// </summary>
		[XmlElement("Language", Order = 1)]
		public ValvoNia.Base.Enums.Langue Language
		{
			get { return language; }
			set { language = value; }
		}

		[XmlIgnore]
		internal string LanguageName
		{
			// Returns null when language holds a value not defined in Langue.
			get { return Enum.GetName(typeof(ValvoNia.Base.Enums.Langue), language); }
		} 		/// <summary>
		/// Le style de l'environnement
		/// </summary>
		[XmlElement("Style", Order = 2)]
		public ColorSchemePlm Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="Settings"/>.
		/// </summary>
		public Settings()
		{
			// This is a virtual call from the constructor: overrides run before the derived
			// constructor body, so they must not rely on fields it sets.
			InitializeSettings();
		}

		/// <summary>
		/// Charge les paramètres depuis un fichier xml
		/// </summary>
		/// <param name="filePath">Le chemin du fichier xml</param>
		internal void Open(string filePath)
		{
			// The path is kept even when empty; Load and Save then do nothing, so the object stays
			// usable with defaults.
			this.filePath = filePath;
			if (!string.IsNullOrEmpty(this.filePath))
			{
				// A missing file is created from the defaults set in the constructor, so the next
				// run finds a file to read.
				if (File.Exists(this.filePath))
				{
					//Les paramètres enregistrés sont donc chargés
					LoadSettings();
				}
				else
				{
					//Le fichier n'existe pas, sauvegarde des paramètres par défaut
					SaveSettings();
				}
			}
		}

		/// <summary>
		/// Initialise les variables relatives aux paramètres du logiciel.
		/// </summary>
		protected virtual void InitializeSettings()
		{
			language = Langue.FRANCAIS;
			style = ColorSchemePlm.PSSteel;
		}

		/// <summary>
		/// Charge les paramètres depuis un fichier xml
		/// </summary>
		/// <param name="loadSettings">Chargement des paramètres</param>
		/// <param name="loadOptions">Chargement des options</param>
		public virtual void LoadSettings(bool loadSettings = true, bool loadOptions = true)
		{
			//Conteneur
			if (!string.IsNullOrEmpty(filePath))
			{
				try
				{
					//Sérialisation
					XmlSerializer xmlSerializer = new XmlSerializer(GetType());

					//Lecture du conteneur
					using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
					{
						// Deserializes with GetType(), so the file must hold the concrete
						// subclass's XML, not only the base elements.
						using (XmlReader reader = XmlReader.Create(fileStream, GetXmlReaderSettings()))
						{
							object settings = xmlSerializer.Deserialize(reader);

							//Fermeture du lecteur
							reader.Close();

							//Fermeture du stream
							fileStream.Close();

							//Chargement des paramètres dans l'objet
							if (settings != null)
							{
								// LoadFrom copies values into this instance instead of replacing
								// it, so references held elsewhere keep seeing the loaded
								// settings.
								LoadFrom(settings,loadSettings,loadOptions);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// A missing, locked or malformed file is only logged; the current values stay
					// as they were, so callers get defaults rather than an exception.
					Log.WriteLog(ex, GetType().FullName + " : " + Traduction.TradWord("is_settings_load_failed"), "", false);
				}
			}
		}

		/// <summary>
		/// Charge les paramètres depuis un objet de paramètres
		/// </summary>
		/// <param name="obj">Les paramètres chargés</param>
		/// <param name="loadSettings">Chargement des paramètres</param>
		/// <param name="loadOptions">Chargement des options</param>
		protected virtual void LoadFrom(object obj, bool loadSettings = true, bool loadOptions = true)
		{
			// Anything that is not a Settings is ignored, leaving the current values untouched.
			if (obj is Settings)
			{
				Settings settings = (Settings)obj;

				//Paramètres
				if (loadSettings)
				{
					Language = settings.Language;
					Style = settings.Style;
				}
			}
		}

		/// <summary>
		/// Sauvegarde les paramètres dans un fichier xml
		/// </summary>
		public virtual void SaveSettings()
		{
			//Conteneur
			if (!string.IsNullOrEmpty(filePath))
			{
				try
				{
					//Sérialisation
					XmlSerializer xmlSerializer = new XmlSerializer(GetType());

					//Écriture du conteneur
					using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
					{
						// Comments are written before Serialize, so they precede the root element
						// in the file; the reader skips them.
						using (XmlWriter writer = XmlWriter.Create(fileStream, GetXmlWriterSettings()))
						{
							//Version
							AssemblyName versionTransport = Assembly.GetExecutingAssembly().GetName();
							writer.WriteComment(System.Windows.Forms.Application.CompanyName);
							writer.WriteComment(DateTime.Now.ToString(Variables.Culture));

							//Informations du package de transport
							writer.WriteComment(string.Format(Traduction.TradWord("unk_package_infos"), System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
							writer.WriteComment(string.Format(Traduction.TradWord("unk_package_infos"), versionTransport.Name, versionTransport.Version.ToString()));

							//Sauvegarde du conteneur
							xmlSerializer.Serialize(writer, this, GetNamespaces());

							//Fermeture du lecteur
							writer.Close();
						}

						//Fermeture du stream
						fileStream.Close();
					}
				}
				catch (Exception ex)
				{
					// Save errors are logged, not thrown; a failed write with FileMode.Create may
					// leave an empty or partial file.
					Log.WriteLog(ex, GetType().FullName + " - " + Traduction.TradWord("is_settings_save_failed"), "", false);
				}
			}
		}

		/// <summary>
		/// Définit les espaces de nom pour la sauvegarde XML de l'algorithme.
		/// </summary>
		/// <returns>Tableau des espaces de nom de sauvegarde.</returns>
		private XmlSerializerNamespaces GetNamespaces()
		{
			XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
			// An empty prefix mapped to an empty namespace keeps the default xsi and xsd
			// declarations off the root element.
			namespaces.Add(string.Empty, string.Empty);
			return namespaces;
		}

		/// <summary>
		/// Paramètres du Writer XML.
		/// </summary>
		private XmlWriterSettings GetXmlWriterSettings()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			// UTF-16 output; with OmitXmlDeclaration the encoding is only signalled by the
			// byte-order mark.
			settings.Encoding = System.Text.Encoding.Unicode;
			settings.OmitXmlDeclaration = true;
			settings.Indent = true;
			return settings;
		}

		/// <summary>
		/// Paramètres du Reader Xml.
		/// </summary>
		private XmlReaderSettings GetXmlReaderSettings()
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.CheckCharacters = true;
			return settings;
		}
	}
}
