/*
 * Loads and saves the graphic options held in LocalSettings.GraphicOptions as XML text under the
 * key "CadSettings". The constructor resets them to a fresh GraphicOptions, Deserialize replaces
 * them from a string, and Serialize turns them back into one. Both methods catch every exception:
 * an empty or failed load falls back to fresh options, and a null or failed save yields an empty
 * string.
 */
using ValvoNia.Base;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ValvoNia.Cad;

public class LocalSettingsService : ICustomLocalSettingsService
{
	#region Public Contructors
	/// <summary>
	/// Default constructor
	/// </summary>
	public LocalSettingsService()
	{
		CreateNew();
	}
	#endregion

	#region Public Properties
	/// <summary>
	/// Get the name of this instance
	/// </summary>
	public string Key
	{
		get
		{
			return "CadSettings";
		}
	}
	#endregion

	#region Public Methods
	public void CreateNew()
	{
		LocalSettings.GraphicOptions = new GraphicOptions();
	}

	///<summary>
	///Deserialize object
	///</summary>
	public void Deserialize(string data)
	{
		try
		{
			// A null or empty string means nothing was stored, so defaults are used rather than
			// handing empty input to the serializer.
			if (!string.IsNullOrEmpty(data))
			{
				XmlSerializer oSerializer = new(typeof(GraphicOptions));
				using StringReader input = new(data);
				LocalSettings.GraphicOptions = (GraphicOptions)oSerializer.Deserialize(input);
				input.Close();
			}
			else
			{
				this.CreateNew();
			}
		}
		catch
		{
			this.CreateNew();
		}
	}

	///<summary>
	///Serialize object
	///</summary>
	public string Serialize()
	{
		try
		{
			if (LocalSettings.GraphicOptions != null)
			{
				XmlSerializer oSerializer = new(typeof(GraphicOptions));
				XmlWriterSettings oSettings = new()
				{
					OmitXmlDeclaration = true,
					Indent = true
				};
				// A single empty qualified name keeps the serializer from adding the xsi and xsd
				// namespace declarations to the root element.
				XmlSerializerNamespaces oNamespaces = new(new[] { XmlQualifiedName.Empty });
				using StringWriter oWriter = new();
				using XmlWriter oXWriter = XmlWriter.Create(oWriter, oSettings);
				oSerializer.Serialize(oXWriter, LocalSettings.GraphicOptions, oNamespaces);
				return oWriter.ToString();
			}
			return string.Empty;
		}
		catch
		{
			return string.Empty;
		}
	}
	#endregion
}
