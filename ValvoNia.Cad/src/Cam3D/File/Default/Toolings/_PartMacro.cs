/*
 * Holds one macro tooling, made of a name and an origin name, a macro type, a process and a
 * _PartMacroParameters object, all exposed as XML-serialised properties.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings;

[Serializable]
public class _PartMacro : _PartTooling
{
    /// <summary>
    /// Both names start empty rather than null, so they are written as empty elements even when
    /// never set.
    /// </summary>
    private string name = string.Empty;
    private string originName = string.Empty;
    /// <summary>
    /// The type defaults to Coping.
    /// </summary>
    private PartMacroType type = PartMacroType.Coping;
    private PartMacroProcess process = PartMacroProcess.Unknown;
    /// <summary>
    /// The parameters object is created here, so Parameters is non-null unless a caller assigns
    /// null.
    /// </summary>
    private _PartMacroParameters parameters = new _PartMacroParameters();

    [XmlElement("Name")]
    public string Name
    {
        get => name;
        set => name = value;
    }
    [XmlElement("OriginName")]
    public string OriginName
    {
        get => originName;
        set => originName = value;
    }
    [XmlElement("Type")]
    public PartMacroType Type
    {
        get => type;
        set => type = value;
    }
    [XmlElement("Process")]
    public PartMacroProcess Process
    {
        get => process;
        set => process = value;
    }
    [XmlElement("Parameters")]
    public _PartMacroParameters Parameters
    {
        get => parameters;
        set => parameters = value;
    }
}
