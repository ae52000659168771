/*
 * Holds one CNC part (project and part names, CNC data text, image, weight, surface, tool paths
 * and markings) and converts it to and from XML by hand through IXmlSerializable. ReadXml picks a
 * path from the static PniSerializer.ImportMode. In Cam3D mode it loads the element into a
 * Cam3DFile and deserializes it a second time as CNCPartDstv for weight and surface. In the other
 * mode it tries CNCPartDstv first and falls back to Cam3DFile when there is no non-blank CNCData.
 * WriteXml writes flat child elements when CNCData is present, otherwise it renders the Cam3D
 * model and splices the image, weight and surface fragments in after the closing Part tag.
 */
namespace Jalvavel.Pni;

using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using Base;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.File;
using CncPart = ValvoNia.Cad.Cam3D.File.CncPart;
using ValvoNia.Cad.Cam3D.ProjectStructure;

using Serialization;

/// <summary>
/// Equality looks only at Project and Part, using case-sensitive string comparison, which is why
/// both read paths upper-case those names. GetHashCode returns the constant 0, which keeps it
/// consistent with == whatever those names hold.
/// </summary>
[Serializable]
[DebuggerDisplay("Project={this.Project}, Part={this.Part}, CNCData={this.CNCData}")]
public class CNCPart : IEquatable<CNCPart>, IXmlSerializable
{
	/// <summary>
	/// Eenheid
	/// </summary>
	[XmlAttribute("UOM")]
	public UOM UOM { get; set; }

	/// <summary>
	/// Naam van de project
	/// </summary>
	[XmlElement("Project")]
	public string Project { get; set; }

	/// <summary>
	/// Naam van de onderdeel
	/// </summary>
	[XmlElement("Part")]
	public string Part { get; set; }

	/// <summary>
	/// CNC File Data
	/// </summary>
	[XmlElement("CNCData")]
	public string CNCData { get; set; }

	/// <summary>
	/// PNI Image
	/// </summary>
	[XmlElement("Image")]
	public ItemImage Image { get; set; }

	/// <summary>
	/// Gewicht
	/// </summary>
	[XmlElement("Weight")]
	public Weight Weight { get; set; }

	/// <summary>
	/// Oopevlakte
	/// </summary>
	[XmlElement("Surface")]
	public double Surface { get; set; }

	/// <summary>
	/// Cam3D items
	/// </summary>
	[XmlIgnore]
	public ValvoNia.Cad.Cam3D.Cam3D? Cam3D { get; private set; }

	/// <summary>
	/// Gereedschap lijnen
	/// </summary>
	[XmlArray("ToolPaths")]
	[XmlArrayItem("ToolPath")]
	public CncPart._CncPartToolPaths? ToolPaths { get; set; }

	/// <summary>
	/// Markeringen
	/// </summary>
	[XmlArray("Markings")]
	[XmlArrayItem("Marking")]
	public CncPart._CncPartMarkings? Markings { get; set; }

	/// <summary>
	/// Inner Exceptions
	/// </summary>
	[XmlIgnore]
	public AggregateException? InnerExceptions { get; private set; }

	#region Constructors

	public CNCPart()
	{
		// Millimetres is the default. ShouldSerializeUOM leaves mm and MM out, so they are the
		// values assumed when the attribute is missing.
		this.UOM = UOM.mm;
		// Weight starts non-null so callers can set its value directly. It is only written once
		// Value is above zero.
		this.Weight = new Weight();
	}

	/// <summary>
	/// Keeps the given model. When it has at least one part, the first part's unit replaces the mm
	/// default. A null model keeps mm and leaves Cam3D null.
	/// </summary>
	internal CNCPart(ValvoNia.Cad.Cam3D.Cam3D? cam3D)
		: this()
	{
		if (cam3D != null)
		{
			this.Cam3D = cam3D;

			if (this.Cam3D.ProjectStructure.Parts.Count > 0)
			{
				this.UOM = this.Cam3D.ProjectStructure.Parts.GetFirst()!.Unit.ToUOM();
			}
		}
	}
	#endregion

	#region Private metodes
	/// <summary>
	/// Returns an empty builder when ShouldSerializeWeight is false, so WriteXml can test the text
	/// for blankness. Otherwise it returns an indented Weight fragment with no XML declaration.
	/// </summary>
	private StringBuilder XmlWeight()
	{
		StringBuilder result = new StringBuilder();

		if (this.ShouldSerializeWeight())
		{
			XmlWriter? writer = null;
			XmlSerializer serializer = new XmlSerializer(typeof(Weight));
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			// An empty prefix mapped to an empty namespace stops the serializer from adding
			// xmlns:xsi and xmlns:xsd attributes to the fragment, which is spliced raw into the
			// larger document.
			ns.Add(String.Empty, String.Empty);

			writer = XmlWriter.Create(result, new XmlWriterSettings { Encoding = Encoding.Unicode, OmitXmlDeclaration = true, Indent = true });

			serializer.Serialize(writer, this.Weight, ns);

			if (writer != null)
			{
				// Closing the writer flushes its buffered output into result. Without it the
				// returned builder could be incomplete.
				writer.Close();
				writer = null;
			}
		}

		return result;
	}

	/// <summary>
	/// Xml naar bouwen, zodat PNI Data tags kan worden toegevoegd
	/// </summary>
	/// <returns></returns>
	private StringBuilder XmlPniData()
	{
		// Builds the image fragment in the same way as XmlWeight, and stays empty unless the image
		// has non-blank Data.
		StringBuilder result = new StringBuilder();

		if (this.ShouldSerializeImage())
		{
			XmlWriter? writer = null;
			XmlSerializer serializer = new XmlSerializer(typeof(ItemImage));
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add(String.Empty, String.Empty);

			writer = XmlWriter.Create(result, new XmlWriterSettings { Encoding = Encoding.Unicode, OmitXmlDeclaration = true, Indent = true });

			serializer.Serialize(writer, this.Image, ns);

			if (writer != null)
			{
				writer.Close();
				writer = null;
			}

			string elementName = this.GetXmlElementName(nameof(this.CNCData));
			result.Replace(@"<Data />", elementName + @"s");
		}

		return result;
	}

	private StringBuilder XmlToolPaths()
	{
		// Builds the tool path list as its own fragment, using the root name supplied by
		// XmlAttributeOverrides. It stays empty when the list is null or has no items.
		StringBuilder result = new StringBuilder();

		if (this.ShouldSerializeToolPaths())
		{
			XmlWriter? writer = null;
			XmlSerializer serializer = new XmlSerializer(typeof(CncPart._CncPartToolPaths), this.XmlAttributeOverrides());
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add(String.Empty, String.Empty);

			writer = XmlWriter.Create(result, new XmlWriterSettings { Encoding = Encoding.Unicode, OmitXmlDeclaration = true, Indent = true });

			serializer.Serialize(writer, this.ToolPaths, ns);

			if (writer != null)
			{
				writer.Close();
				writer = null;
			}

			string elementName = this.GetXmlArrayItemAttributeName(nameof(this.ToolPaths));
			result.Replace(@"<ToolPath />", elementName + @"s");
		}

		return result;
	}

	/// <summary>
	/// Xml naar bouwen, zodat Cad data tags kan worden toegevoegd
	/// </summary>
	/// <returns></returns>
	private StringBuilder XmlMarkings()
	{
		// Builds the markings list in the same way. It is empty when the list is null or has no
		// items.
		StringBuilder result = new StringBuilder();

		if (this.ShouldSerializeMarkings())
		{
			XmlWriter? writer = null;
			XmlSerializer serializer = new XmlSerializer(typeof(CncPart._CncPartMarkings), this.XmlAttributeOverrides());
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add(String.Empty, String.Empty);

			writer = XmlWriter.Create(result, new XmlWriterSettings { Encoding = Encoding.Unicode, OmitXmlDeclaration = true, Indent = true });

			serializer.Serialize(writer, this.Markings, ns);

			if (writer != null)
			{
				writer.Close();
				writer = null;
			}

			string elementName = this.GetXmlArrayItemAttributeName(nameof(this.Markings));
			result.Replace(@"<Marking />", elementName + @"s");
		}

		return result;
	}

	private XmlAttributeOverrides XmlAttributeOverrides()
	{
		// Sets the root element name to the name given by the XmlArray attribute on ToolPaths. The
		// override is registered only for _CncPartToolPaths, so the markings serializer, which
		// receives these overrides too, keeps the default root for its own type.
		XmlAttributes attributes = new XmlAttributes();
		attributes.XmlRoot = new XmlRootAttribute(this.GetXmlArrayAttributeName(nameof(this.ToolPaths)));

		XmlAttributeOverrides result = new XmlAttributeOverrides();
		result.Add(typeof(CncPart._CncPartToolPaths), attributes);

		return result;
	}
	#endregion

	#region Public metodes
	/// <summary>
	/// Maakt de elementnamen in hoofdletters
	/// </summary>
	public void MakeElementNameUppercase()
	{
		// Null or empty names are left as they are. ToUpper follows the current culture.
		if (!String.IsNullOrEmpty(this.Project))
		{
			this.Project = this.Project.ToUpper();
		}

		if (!String.IsNullOrEmpty(this.Part))
		{
			this.Part = this.Part.ToUpper();
		}
	}

	/// <summary>
	/// Decides which WriteXml branch runs. Whitespace-only CNCData counts as absent, so the Cam3D
	/// model is written instead.
	/// </summary>
	public bool ShouldSerializeCNCData()
	{
		return !String.IsNullOrWhiteSpace(this.CNCData);
	}

	public bool ShouldSerializeUOM()
	{
		// The unit attribute is written only for units other than mm and MM.
		return this.UOM != UOM.mm && this.UOM != UOM.MM;
	}

	public bool ShouldSerializeWeight()
	{
		// Zero or negative weights are left out, as are null weights.
		return this.Weight != null && this.Weight.Value > 0;
	}

	public bool ShouldSerializeSurface()
	{
		return this.Surface > 0;
	}

	public bool ShouldSerializeImage()
	{
		// An image is written only when its Data holds more than whitespace.
		return this.Image != null && !String.IsNullOrWhiteSpace(this.Image.Data);
	}

	public bool ShouldSerializeToolPaths()
	{
		return this.ToolPaths != null && this.ToolPaths.Count > 0;
	}

	public bool ShouldSerializeMarkings()
	{
		return this.Markings != null && this.Markings.Count > 0;
	}
	#endregion

	#region Interface IEquatable implementation
	/// <summary>
	/// Methode van IEquatable interface, to check to objects to see if they are equal.
	/// </summary>
	/// <param name="other">CNC Part to check against</param>
	/// <returns>True if objects are equal.</returns>
	public bool Equals(CNCPart? other)
	{
		// Passes the work to ==, so a null other gives false and a non-null one is compared by
		// Project and Part only.
		return this == other;
	}

	/// <summary>
	/// Methode van IEquatable interface, to check to objects to see if they are equal.
	/// </summary>
	/// <param name="other">Object to check against</param>
	/// <returns>True if objects are equal.</returns>
	public override bool Equals(object? other)
	{
		return (other is CNCPart)
			   ? this == (CNCPart)other
			   : false;
	}

	/// <summary>
	/// Methode van IEquatable interface, to return hash value.
	/// </summary>
	/// <returns>Hash value of object.</returns>
	public override int GetHashCode()
	{
		return 0;
	}
	#endregion

	#region Operator overloads
	/// <summary>
	/// Operator metode, om te voor gelijkheid te controleren.
	/// </summary>
	/// <param name="left">Linker operand</param>
	/// <param name="right">Rechter operand</param>
	/// <returns>True: Beide operands zijn gelijk aan elkaar, False: de twee operanden zijn niet gelijk aan elkaar.</returns>
	public static bool operator ==(CNCPart left, CNCPart right)
	{
		// Example: two parts with Project "A" and Part "P1" are equal even if their CNCData
		// differs, but "p1" and "P1" are not. Two null references are equal, and one null
		// reference is unequal to anything else.
		if (left is null && right is null)
		{
			return true;
		}

		if (left is null)
		{
			return false;
		}

		if (right is null)
		{
			return false;
		}

		if (left.Project == right.Project && left.Part == right.Part)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Operator metode, om te voor ongelijkheid te controleren.
	/// </summary>
	/// <param name="left">Linker operand</param>
	/// <param name="right">Rechter operand</param>
	/// <returns>True: de twee operanden zijn niet gelijk aan elkaar, False: Beide operands zijn gelijk aan elkaar.</returns>
	public static bool operator !=(CNCPart left, CNCPart right)
	{
		return !(left == right);
	}
	#endregion

	#region Interface IXmlSerializable metodes.
	/// <summary>
	/// Deze wordt niet in gebruik gebruikt, gewoon returnen met null.
	/// </summary>
	/// <returns></returns>
	public XmlSchema? GetSchema()
	{
		return null;
	}

	/// <summary>
	/// Lees xml data
	/// </summary>
	/// <param name="reader">XmlReader</param>
	public void ReadXml(XmlReader reader)
	{
		// ImportMode is static, so it has to be set before deserializing, and it applies to every
		// CNCPart read until it is changed.
		if (PniSerializer.ImportMode == PniPartsImportMode.Cam3D)
		{
			this.ReadXmlFromCam3DSerializer(reader);
		}
		else
		{
			this.ReadXmlFromDstvSerializer(reader);
		}
	}

	private void ReadXmlFromCam3DSerializer(XmlReader reader)
	{
		String data = String.Empty;

		// The reader is used only when it sits on a start element named like this type's XML root.
		// Otherwise nothing is read and every property keeps its current value.
		if (reader.Name == GetType().GetXmlRootName())
		{
			if (reader.IsStartElement())
			{
				// ReadOuterXml takes the whole element, including its tags, as text and moves the
				// reader past it, so the rest of the method works on that string.
				data = reader.ReadOuterXml();

				if (!String.IsNullOrEmpty(data))
				{
					Cam3DFile? cam3DFile = new Cam3DFile();

					// Load errors are stored in InnerExceptions instead of being thrown. Reading
					// carries on with whatever the file produced.
					AggregateException? exceptions = cam3DFile.LoadFromString(data, Cam3DObjectType.CncPart);

					if (exceptions != null)
					{
						this.InnerExceptions = exceptions;
					}

					// CNCData comes from the file buffer before the model is checked, so it is set
					// even when no Cam3D model was built.
					this.CNCData = cam3DFile.CncPartBuffer.CNCData;

					if (cam3DFile.Cam3D != null)
					{
						if (cam3DFile.Cam3D != null)
						{
							this.Cam3D = cam3DFile.Cam3D;
						}
						else
						{
							this.Cam3D = null;
						}

						if (cam3DFile.Cam3D.ProjectStructure.Projects?.Count > 0)
						{
							// The first project's name is upper-cased in the model itself and then
							// copied, so the model and Project stay the same.
							String value = cam3DFile.Cam3D.ProjectStructure.Projects.GetFirst()!.Name;
							cam3DFile.Cam3D.ProjectStructure.Projects.GetFirst()!.Name = value.ToUpper();

							this.Project = cam3DFile.Cam3D.ProjectStructure.Projects.GetFirst()!.Name;
						}

						if (cam3DFile.Cam3D.ProjectStructure.Parts?.Count > 0)
						{
							Part part = cam3DFile.Cam3D.ProjectStructure.Parts.GetFirst()!;
							// The first part's name is changed the same way. When there is no CNC
							// text and the part has no CAD file yet, the loaded file is attached
							// to the part.
							part.Name = part.Name.ToUpper();
							this.Part = part.Name;

							if (String.IsNullOrWhiteSpace(this.CNCData) && part.GetCadFile() == null)
							{
								part.SetCadFile(cam3DFile);
							}
						}

						if (cam3DFile.Cam3D.BaseData.Profiles?.Count > 0)
						{
							// The unit of the first profile replaces the mm default set by the
							// constructor.
							this.UOM = cam3DFile.Cam3D.BaseData.Profiles.GetFirst()!.Unit.ToUOM();
						}

						// The same element text is deserialized again as CNCPartDstv because
						// Weight and Surface are taken from that result, not from the Cam3D load.
						using (StringReader stringReader = new StringReader(data))
						{
							CNCPartDstv? dstvPart = (CNCPartDstv?)new XmlSerializer(typeof(CNCPartDstv)).Deserialize(stringReader);

							this.Weight = dstvPart!.Weight;
							this.Surface = dstvPart.Surface;
						}

						cam3DFile = null;
					}
				}
			}
		}
	}

	private void ReadXmlFromDstvSerializer(XmlReader reader)
	{
		UnicodeEncoding? unicodeEncoding = null;
		String data = String.Empty;

		if (reader.Name == GetType().GetXmlRootName())
		{
			if (reader.IsStartElement())
			{
				data = reader.ReadOuterXml();

				if (!String.IsNullOrEmpty(data))
				{
					CNCPartDstv? part = null;

					// Checks for a CNCData child before doing a full deserialization. The lookup
					// uses an unqualified name, so a CNCData element in a namespace does not
					// match.
					Boolean hasCNCData = XElement.Parse(data).Element(this.GetXmlElementName("CNCData")) != null;

					if (hasCNCData)
					{
						XmlSerializer? serializer = null;
						StreamReader? streamReader = null;
						MemoryStream? memoryStream = null;

						// The string is encoded and decoded with the same UTF-16 encoding, so the
						// serializer reads back exactly the text taken from the reader.
						unicodeEncoding = new UnicodeEncoding();

						try
						{
							serializer = new XmlSerializer(typeof(CNCPartDstv));

							using (memoryStream = new MemoryStream(unicodeEncoding.GetBytes(data), writable: false))
							using (streamReader = new StreamReader(memoryStream, unicodeEncoding))
							{
								part = (CNCPartDstv?)serializer.Deserialize(streamReader);
							}
						}
						finally
						{
							if (serializer != null)
							{
								serializer = null;
							}
						}

						if (part != null)
						{
							// A CNCData element that is present but blank counts as no data, and
							// reading falls through to the Cam3D load below.
							hasCNCData = !String.IsNullOrWhiteSpace(part.CNCData);
						}
					}

					if (hasCNCData)
					{
						// Every value comes from the DSTV result, with Project and Part
						// upper-cased. The method returns here, so Cam3D stays null on this path.
						this.UOM = part!.UOM;
						this.Project = part.Project.ToUpper();
						this.Part = part.Part.ToUpper();
						this.CNCData = part.CNCData;
						this.ToolPaths = part.ToolPaths;
						this.Markings = part.Markings;
						this.Weight = part.Weight;
						this.Surface = part.Surface;

						return;
					}

					// Fallback for elements without usable CNC text. Errors are kept in
					// InnerExceptions, as in the Cam3D path.
					Cam3DFile? cam3DFile = new Cam3DFile();

					AggregateException? exceptions = cam3DFile.LoadFromString(data, Cam3DObjectType.CncPart);

					if (exceptions != null)
					{
						this.InnerExceptions = exceptions;
					}

					if (cam3DFile.Cam3D != null)
					{
						if (cam3DFile.Cam3D != null)
						{
							this.Cam3D = cam3DFile.Cam3D;
						}
						else
						{
							this.Cam3D = null;
						}

						if (cam3DFile.Cam3D.ProjectStructure.Projects?.Count > 0)
						{
							// Unlike the Cam3D path, only the copied names are upper-cased. The
							// names inside the model keep their case.
							this.Project = cam3DFile.Cam3D.ProjectStructure.Projects.GetFirst()!.Name.ToUpper();
						}

						if (cam3DFile.Cam3D.ProjectStructure.Parts?.Count > 0)
						{
							this.Part = cam3DFile.Cam3D.ProjectStructure.Parts.GetFirst()!.Name.ToUpper();
						}

						if (cam3DFile.Cam3D.BaseData.Profiles?.Count > 0)
						{
							this.UOM = cam3DFile.Cam3D.BaseData.Profiles.GetFirst()!.Unit.ToUOM();
						}

						cam3DFile = null;
					}
				}
			}
		}
	}

	/// <summary>
	/// Schrijft xml
	/// </summary>
	/// <param name="writer">XmlWriteStream</param>
	public void WriteXml(XmlWriter writer)
	{
		// Both fragments are built first because both branches need them. Each is an empty string
		// when its ShouldSerialize check fails.
		String pni = this.XmlPniData().ToString();
		String weight = this.XmlWeight().ToString();

		// The attribute must be written before any child content of the element the caller has
		// already opened. It is left out for mm and MM.
		if (this.ShouldSerializeUOM())
		{
			writer.WriteAttributeString(this.GetXmlAttributeName(nameof(this.UOM)), this.UOM.ToString());
		}

		if (this.ShouldSerializeCNCData())
		{
			// The flat layout writes elements in this order: Project, Part, Weight, Image,
			// Surface, CNCData, ToolPaths, Markings.
			writer.WriteElementString(this.GetXmlElementName(nameof(this.Project)), this.Project);
			writer.WriteElementString(this.GetXmlElementName(nameof(this.Part)), this.Part);
			// WriteRaw inserts the fragment unescaped. An empty fragment adds nothing.
			writer.WriteRaw(weight);
			writer.WriteRaw(pni);

			if (this.ShouldSerializeSurface())
			{
				// Surface.ToString() follows the current culture, so 12.5 is written with whatever
				// decimal separator that culture uses.
				writer.WriteElementString(this.GetXmlElementName(nameof(this.Surface)), this.Surface.ToString());
			}

			writer.WriteElementString(this.GetXmlElementName(nameof(this.CNCData)), this.CNCData);

			String xmlToolPath = this.XmlToolPaths().ToString();
			if (!String.IsNullOrWhiteSpace(xmlToolPath))
			{
				writer.WriteRaw(xmlToolPath);
			}

			String markings = this.XmlMarkings().ToString();
			if (!String.IsNullOrWhiteSpace(markings))
			{
				writer.WriteRaw(markings);
			}
		}
		else
		{
			if (this.Cam3D != null)
			{
				// Renders the whole model as CncPart text, wrapped in its own root element.
				String data = new Cam3DFile(this.Cam3D).ToString(Cam3DObjectType.CncPart);

				String typeName = typeof(CncPart._CncPart).GetXmlRootName();
				String elementName = this.GetXmlElementName(nameof(this.Part));
				String? surfaceData = null;

				if (this.ShouldSerializeSurface())
				{
					XmlDocument surfaceXml = new XmlDocument();
					// The element name here is the literal property name, not the one from
					// GetXmlElementName used in the flat branch.
					var surface = surfaceXml.CreateElement(nameof(this.Surface));
					surface.InnerText = this.Surface.ToString();
					surfaceData = surface.OuterXml;
				}

				// Strips the rendered root element so that only its inner lines go into the
				// element the writer already has open. Example: "<Root a=\"1\">" + newline + inner
				// lines + newline + "</Root>" becomes just the inner lines.
				if (data.StartsWith(@"<" + typeName))
				{
					Int32 dummy = data.IndexOf(@">");
					if (dummy > 0)
					{
						String dataString = data.Substring(0, dummy + 1);
						data = data.Replace(dataString + Environment.NewLine, String.Empty);
					}
				}
				data = data.Replace(Environment.NewLine + @"</" + typeName + @">", String.Empty);

				if (!String.IsNullOrWhiteSpace(pni))
				{
					// Each insertion goes directly after every closing Part tag. Later insertions
					// therefore land before earlier ones, and the final order is Part, Surface,
					// Weight, Image.
					data = data.Replace(@"</" + elementName + @">", @"</" + elementName + @">" + pni);
				}

				if (!String.IsNullOrWhiteSpace(weight))
				{
					data = data.Replace(@"</" + elementName + @">", @"</" + elementName + @">" + weight);
				}

				if (!String.IsNullOrWhiteSpace(surfaceData))
				{
					data = data.Replace(@"</" + elementName + @">", @"</" + elementName + @">" + surfaceData);
				}

				// The newlines around the raw block keep it on lines of its own inside the wrapper
				// element.
				writer.WriteChars(Environment.NewLine.ToCharArray(), 0, Environment.NewLine.Length);
				writer.WriteRaw(data);
				writer.WriteChars(Environment.NewLine.ToCharArray(), 0, Environment.NewLine.Length);

				return;
			}

			// Reached only when there is neither non-blank CNCData nor a Cam3D model, so there is
			// nothing to write.
			throw new ArgumentNullException("Cam3D is null.");
		}
	}
	#endregion
}
