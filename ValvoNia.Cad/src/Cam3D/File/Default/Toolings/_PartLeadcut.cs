/*
 * Holds one leadcut tooling: a 3D path, an inner flag, its plane, group and sequence numbers,
 * compensation and arc direction, a process, and lead-in and lead-out settings. Every value passes
 * straight through a property that XmlSerializer maps to an XML element, and no property checks or
 * derives anything. _PartChamfer stores a LeadcutId, and this class has no id field of its own.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Robot;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings;

[Serializable]
public class _PartLeadcut : _PartTooling
{
    /// <summary>
    /// The path is created here rather than left null, unlike the fold line of _PartFold, so Path
    /// is non-null on a new object.
    /// </summary>
    private Path3D path = new Path3D(true);
    private bool isInner = false;
    private PartPlane plane = PartPlane.Unknown;
    /// <summary>
    /// Group and sequence both default to 0 until assigned.
    /// </summary>
    private int group = 0;
    private int sequence = 0;
    private PartLeadcutCompensationType compensation = PartLeadcutCompensationType.None;
    private bool reverseArcs = false;

    private PartLeadcutProcess process = PartLeadcutProcess.Undefined;

    private PartLeadcutPosition position = PartLeadcutPosition.Unknown;
    /// <summary>
    /// Automatic lead-in is off by default. Lead-in and lead-out both start with their Point types
    /// and zero dimensions.
    /// </summary>
    private bool automaticLeadIn = false;
    private LeadInType leadInType = LeadInType.Point;
    private double leadInDimension = 0.0;
    private LeadOutType leadOutType = LeadOutType.Point;
    private double leadOutDimension = 0.0;

    [XmlElement("Path3D")]
    public Path3D Path
    {
        get => path;
        set=>path = value;
    }
    [XmlElement("IsInner")]
    public bool IsInner
    {
        get => isInner;
        set => isInner = value;
    }
    [XmlElement("Plane")]
    public PartPlane Plane
    {
        get => plane;
        set => plane = value;
    }
    [XmlElement("Group")]
    public int Group
    {
        get => group;
        set => group = value;
    }
    [XmlElement("Sequence")]
    public int Sequence
    {
        get => sequence;
        set => sequence = value;
    }
    [XmlElement("Compensation")]
    public PartLeadcutCompensationType Compensation
    {
        get => compensation;
        set => compensation = value;
    }
    [XmlElement("ReverseArcs")]
    public bool ReverseArcs
    {
        get => reverseArcs;
        set => reverseArcs = value;
    }
    [XmlElement("Process")]
    public PartLeadcutProcess Process
    {
        get => process;
        set => process = value;
    }
    [XmlElement("Position")]
    public PartLeadcutPosition Position
    {
        get => position;
        set => position = value;
    }
    [XmlElement("AutomaticLeadIn")]
    public bool AutomaticLeadIn
    {
        get => automaticLeadIn;
        set => automaticLeadIn = value;
    }
    /// <summary>
    /// The property shares its name with its enum type LeadInType, which C# allows. Where a type is
    /// expected, the name resolves to the enum.
    /// </summary>
    [XmlElement("LeadInType")]
    public LeadInType LeadInType
    {
        get => leadInType;
        set=>leadInType = value;
    }
    [XmlElement("LeadInDimension")]
    public double LeadInDimension
    {
        get => leadInDimension;
        set => leadInDimension = value;
    }
    [XmlElement("LeadOutType")]
    public LeadOutType LeadOutType
    {
        get => leadOutType;
        set => leadOutType = value;
    }
    [XmlElement("LeadOutDimension")]
    public double LeadOutDimension
    {
        get => leadOutDimension;
        set => leadOutDimension = value;
    }

}
