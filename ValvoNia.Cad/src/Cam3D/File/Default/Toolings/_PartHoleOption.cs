/*
 * Describes one extra operation attached to a hole, with its type, diameter, depth, step, side and
 * status, and is stored in the Options list of _PartHole. Unlike the tooling classes, it does not
 * derive from _PartTooling, so it keeps its own status field.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings;

[Serializable]
public class _PartHoleOption
{
    private PartHoleOptionType type = PartHoleOptionType.Unknown;
    private double diameter = 0.0;
    private double depth = 0.0;
    private double step = 0.0;
    /// <summary>
    /// Side defaults to Front and status to Normal, so an option read without those elements takes
    /// these values.
    /// </summary>
    private PartHoleOptionSide side = PartHoleOptionSide.Front;
    private ToolingStatus status = ToolingStatus.Normal;

    [XmlElement("Type")]
    public PartHoleOptionType Type
    {
        get => type;
        set => type = value;
    }
    [XmlElement("Diameter")]
    public double Diameter
    {
        get => diameter;
        set => diameter = value;
    }
    [XmlElement("Depth")]
    public double Depth
    {
        get => depth;
        set => depth = value;
    }
    [XmlElement("Step")]
    public double Step
    {
        get => step;
        set => step = value;
    }
    [XmlElement("Side")]
    public PartHoleOptionSide Side
    {
        get => side;
        set => side = value;
    }
    [XmlElement("Status")]
    public ToolingStatus Status
    {
        get => status;
        set => status = value;
    }
}
