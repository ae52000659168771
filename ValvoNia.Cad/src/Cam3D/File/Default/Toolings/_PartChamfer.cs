/*
 * Holds the settings of one chamfer tooling as plain data that XmlSerializer reads and writes
 * through the public properties, each mapped to a named XML element. The fields fall into three
 * groups: the chamfer shape (type, side, two angles, heel values and radius), links to a contour,
 * a leadcut and a list of curves by integer id, and processing values (the edge flag and two angle
 * and height pairs). No property checks or converts its value, so any range or consistency rule
 * must be kept by the code that fills or reads these objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings;

/// <summary>
/// Serializable covers runtime field serialization, while the XML layout comes only from the
/// attributes on the properties. XmlSerializer builds instances through the implicit public
/// parameterless constructor.
/// </summary>
[Serializable]
public class _PartChamfer : _PartTooling
{
    #region PROPERTIES

    //CHAMFER
    private PartChamferType type = PartChamferType.Unknown;
    private PartChamferSide side = PartChamferSide.None;
    private double angle = 0.0;
    private double angle2 = 0.0;
    private double heelHeight = 0.0;
    private double heelWidth = 0.0;
    private double heelPosition = 0.0;
    private double radius = 0.0;
    //CONTOUR
    private int contourId = -1;
    private int leadcutId = -1;
    /// <summary>
    /// Starts as an empty list so the getter never returns null on a new object. When reading,
    /// XmlSerializer adds items to the collection it gets from the getter.
    /// </summary>
    private List<int> curvesId = new List<int>();
    //PROCESS
    private PartContourProcess process = PartContourProcess.Undefined;
    private bool edge = false;
    private double reducAngle1 = 0.0;
    private double reducHeight1 = 0.0;
    private double reducAngle2 = 0.0;
    private double reducHeight2 = 0.0;
    #endregion

    [XmlElement("Type")]
    public PartChamferType Type
    {
        get => type;
        set => type = value;
    }
    [XmlElement("Side")]
    public PartChamferSide Side
    {
        get => side;
        set => side = value;
    }
    [XmlElement("Angle")]
    public double Angle
    {
        get => angle;
        set => angle = value;
    }
    [XmlElement("Angle2")]
    public double Angle2
    {
        get => angle2;
        set => angle2 = value;
    }
    [XmlElement("HeelHeight")]
    public double HeelHeight
    {
        get => heelHeight;
        set => heelHeight = value;
    }
    [XmlElement("HeelWidth")]
    public double HeelWidth
    {
        get => heelWidth;
        set => heelWidth = value;
    }
    /// <summary>
    /// The element is spelt HellPosition, not HeelPosition, so files and any other reader of this
    /// XML must use that exact name for the value to round-trip.
    /// </summary>
    [XmlElement("HellPosition")]
    public double HeelPosition
    {
        get => heelPosition;
        set => heelPosition = value;
    }
    [XmlElement("Radius")]
    public double Radius
    {
        get => radius;
        set => radius = value;
    }
    [XmlElement("ContourId")]
    public int ContourId
    {
        get => contourId;
        set => contourId = value;
    }
    [XmlElement("LeadcutId")]
    public int LeadcutId
    {
        get => leadcutId;
        set => leadcutId = value;
    }
    /// <summary>
    /// Written as a CurvesId wrapper holding one CurveId element per id; an empty list gives an
    /// empty wrapper.
    /// </summary>
    [XmlArray("CurvesId")]
    [XmlArrayItem("CurveId")]
    public List<int> CurvesId
    {
        get => curvesId;
        set => curvesId = value;
    }
    [XmlElement("Process")]
    public PartContourProcess Process
    {
        get => process;
        set => process = value;
    }
    [XmlElement("Edge")]
    public bool Edge
    {
        get => edge;
        set => edge = value;
    }
    [XmlElement("ReducAngle1")]
    public double ReducAngle1
    {
        get => reducAngle1;
        set => reducAngle1 = value;
    }
    [XmlElement("ReducHeight1")]
    public double ReducHeight1
    {
        get => reducHeight1;
        set => reducHeight1 = value;
    }
    [XmlElement("ReducAngle2")]
    public double ReducAngle2
    {
        get => reducAngle2;
        set => reducAngle2 = value;
    }
    [XmlElement("ReducHeight2")]
    public double ReducHeight2
    {
        get => reducHeight2;
        set => reducHeight2 = value;
    }
}
