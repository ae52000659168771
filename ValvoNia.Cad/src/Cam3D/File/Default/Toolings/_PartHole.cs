/*
 * Holds one hole tooling as XML-serialisable data: where it sits (plane, reference mode and a 3D
 * point), its matrix, geometry and process, its size and tool settings, and a list of
 * _PartHoleOption records. XmlSerializer creates each instance through the explicit constructor,
 * which sets the inherited status to Normal, and then assigns each property from its element. The
 * properties only store values; none checks units or ranges, and none checks the length of the
 * parameters array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings;

[Serializable]
public class _PartHole : _PartTooling
{
    #region PROPERTIES
    //POINT
    private PartPlane plane = PartPlane.Unknown;
    private PartHoleReference reference = PartHoleReference.Undefined;
    /// <summary>
    /// Null until set. A null point is left out when written and stays null when read if its
    /// element is absent.
    /// </summary>
    private Point3D point = null;
    //GEOMETRY
    private PartHoleMatrixType matrix = PartHoleMatrixType.Rectangle;
    private PartHoleGeometry geometry = PartHoleGeometry.Unknown;
    //PROCESS
    private PartHoleProcess process = PartHoleProcess.Undefined;
    //HOLE
    private PartHoleType type = PartHoleType.Undefined;
    private double diameter = 0.0;
    private double length = 0.0;
    private double width = 0.0;
    private double angle = 0.0;
    private double depth = 0.0;
    /// <summary>
    /// The quantity defaults to 1, so a hole read from a file that has no UnitQuantity element
    /// counts once, not zero times.
    /// </summary>
    private int unitQty = 1;
    /// <summary>
    /// The tool number stays -1 until a tool is assigned, and the tool code starts empty rather
    /// than null.
    /// </summary>
    private int toolNumber = -1;
    private string toolCode = string.Empty;
    /// <summary>
    /// Four zero values by default. Nothing here keeps the length at four once the setter or the
    /// deserialiser replaces the array.
    /// </summary>
    private double[] parameters = new double[4];
    private PartHoleQuality quality = PartHoleQuality.Normal;
    private double slopedAngle = 0.0;
    private double slopedAngleStart = 0.0;
    private List<_PartHoleOption> options = new List<_PartHoleOption>();
    #endregion
    #region INITIALIZATION
    /// <summary>
    /// Sets the status field inherited from _PartTooling, so every new hole, including each one
    /// XmlSerializer creates before reading its elements, starts as Normal.
    /// </summary>
    public _PartHole()
    {
        status = ToolingStatus.Normal;
    }
    #endregion

    /// <summary>
    /// The point is written as Point3D, while the element named Point holds the geometry enum. Keep
    /// the two names apart when editing this class or the files it reads.
    /// </summary>
    [XmlElement("Point3D")]
    public Point3D Point
    {
        get => point;
        set => point = value;
    }
    [XmlElement("Plane")]
    public PartPlane Plane
    {
        get => plane;
        set => plane = value;
    }
    [XmlElement("Reference")]
    public PartHoleReference Reference
    {
        get => reference;
        set => reference = value;
    }
    [XmlElement("Matrix")]
    public PartHoleMatrixType Matrix
    {
        get => matrix;
        set => matrix = value;
    }
    [XmlElement("Point")]
    public PartHoleGeometry Geometry
    {
        get => geometry;
        set => geometry = value;
    }
    [XmlElement("Process")]
    public PartHoleProcess Process
    {
        get => process;
        set => process = value;
    }
    [XmlElement("Type")]
    public PartHoleType Type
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
    [XmlElement("Length")]
    public double Length
    {
        get => length;
        set => length = value;
    }
    [XmlElement("Width")]
    public double Width
    {
        get => width;
        set => width = value;
    }
    [XmlElement("Angle")]
    public double Angle
    {
        get => angle;
        set => angle = value;
    }
    [XmlElement("Depth")]
    public double Depth
    {
        get => depth;
        set => depth = value;
    }
    [XmlElement("ToolNumber")]
    public int ToolNumber
    {
        get => toolNumber;
        set => toolNumber = value;
    }
    [XmlElement("ToolCode")]
    public string ToolCode
    {
        get => toolCode;
        set => toolCode = value;
    }
    /// <summary>
    /// XmlElement on an array writes each value as its own repeated Parameters element, with no
    /// wrapper element.
    /// </summary>
    [XmlElement("Parameters")]
    public double[] Parameters
    {
        get => parameters;
        set => parameters = value;
    }
    [XmlElement("Quality")]
    public PartHoleQuality Quality
    {
        get => quality;
        set => quality = value;
    }
    [XmlElement("SlopedAngle")]
    public double SlopedAngle
    {
        get => slopedAngle;
        set => slopedAngle = value;
    }
    [XmlElement("SlopedAngleStart")]
    public double SlopedAngleStart
    {
        get => slopedAngleStart;
        set => slopedAngleStart = value;
    }
    [XmlElement("UnitQuantity")]
    public int UnitQuantity
    {
        get => unitQty;
        set=>unitQty = value;
    }
    /// <summary>
    /// Written as an Options wrapper holding one Option element per entry. The list starts empty,
    /// and XmlSerializer adds to it through the getter when reading.
    /// </summary>
    [XmlArray("Options")]
    [XmlArrayItem("Option")]
    public List<_PartHoleOption> Options
    {
        get => this.options;
        set => this.options = value;
    }
}
