/*
 * Abstract base for serializable project items identified by project, drawing, assembly and part,
 * plus an item code. The four identifier getters return upper-cased text, so XML output and
 * ToString see upper case, while ItemCode comes back as stored.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Base.Tools;
#nullable disable

namespace Jalvavel.Pni.Base
{
  /// <summary>
  /// Composant de base d'un projet
  /// </summary>
  [Serializable]
  public abstract class ProjectPart
  {
    private string project;
    private string drawing;
    private string assembly;
    private string part;
    private string itemCode;

    [XmlElement("Project")]
    public string Project { get => project?.ToUpper(); set => project = value; }
    [XmlElement("Drawing")]
    public string Drawing { get => drawing?.ToUpper(); set => drawing = value; }
    [XmlElement("Assembly")]
    public string Assembly { get => assembly?.ToUpper(); set => assembly = value; }
    [XmlElement("Part")]
    public string Part { get => part?.ToUpper(); set => part = value; }
    [XmlElement("ItemCode")]
    public string ItemCode { get => itemCode; set => itemCode = value; }

    /// <summary>
    /// Constructeur
    /// </summary>
    public ProjectPart() : base()
    {
      // Empty rather than null, so these getters return empty strings until set.
      Drawing = Assembly = string.Empty;
    }

    /// <summary>
    /// XmlSerializer calls these ShouldSerialize methods, so null, empty or whitespace-only values
    /// are left out of the XML.
    /// </summary>
    public bool ShouldSerializeDrawing() => !string.IsNullOrWhiteSpace(Drawing);
    public bool ShouldSerializeAssembly() => !string.IsNullOrWhiteSpace(Assembly);
    public bool ShouldSerializeItemCode() => !string.IsNullOrWhiteSpace(ItemCode);

    /// <inheritdoc />
    public override string ToString() => StringFunctions.GetPartDisplayName(Project, Drawing, Assembly, Part);
  }
}
