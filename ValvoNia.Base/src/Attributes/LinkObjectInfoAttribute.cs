using System;

namespace ValvoNia.Base.Attributes;

/// <summary>
/// Attaches a fixed integer link identifier to a class.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class LinkObjectInfoAttribute : Attribute
{
    private int linkIdt;
    public int LinkIdt { get { return linkIdt; } private set { linkIdt = value; } }

    public LinkObjectInfoAttribute(int linkIdt)
    {
        LinkIdt = linkIdt;
    }

    /// <summary>Without an identifier (as several plug-ins write it), the link's identifier is 0.</summary>
    public LinkObjectInfoAttribute()
    {
    }

    /// <summary>Link identifiers of another version, named by object type (values chosen).</summary>
    public enum ProjectObjectTypeLocal
    {
        None = 0,
        Mac = 1,
    }

    public LinkObjectInfoAttribute(ProjectObjectTypeLocal type) : this((int)type)
    {
    }

    /// <summary>Link identifiers of another version, named by link object type (value chosen).</summary>
    public enum LinkObjectType
    {
        FabricationJob = 7,
    }

    public LinkObjectInfoAttribute(LinkObjectType type) : this((int)type)
    {
    }

    public LinkObjectInfoAttribute(LinkImportOrExport type) : this((int)type)
    {
    }

    public LinkObjectInfoAttribute(LinkObjects type) : this((int)type)
    {
    }

    /// <summary>A link identifier given as a link type (164's Seldelio bar export gives LinkType.Export).</summary>
    public LinkObjectInfoAttribute(ValvoNia.Base.Enums.LinkType type) : this((int)type)
    {
    }
}

/// <summary>
/// Link identifiers of another version, named by link (116's STEP import gives StepImport). Value chosen: 11, the STEP links'
/// identifier (116's LinkObjectInfoId.Step, which its STEP export gives).
/// </summary>
public enum LinkObjects
{
    StepImport = 11, // chosen
}

/// <summary>
/// Link identifiers of another version, named by direction (116's 3DCUT export gives Export). Value chosen: 0, the 3DCUT
/// links' identifier (116's LinkObjectInfoId.Cam, which its CAM import gives).
/// </summary>
public enum LinkImportOrExport
{
    Export = 0, // chosen
}
