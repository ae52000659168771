/*
 * Holds one fold tooling, made of a fold line path, a fold type, a radius, an angle and the plane
 * it lies on, exposed as properties that XmlSerializer maps to XML elements.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings;

[Serializable]
public class _PartFold : _PartTooling
{
    #region PROPERTIES
    private PartFoldType type = PartFoldType.Unknown;
    private double radius = 0.0;
    private double angle = 0.0;
    /// <summary>
    /// Null until assigned or read. XmlSerializer leaves a null path out of the output, so readers
    /// must allow for a missing fold line.
    /// </summary>
    private Path3D foldLine = null;
    /// <summary>
    /// The plane defaults to FrontWeb rather than an unknown value.
    /// </summary>
    private PartPlane plane = PartPlane.FrontWeb;
    #endregion

    /// <summary>
    /// The fold line is written under the element name Path3D, not FoldLine.
    /// </summary>
    [XmlElement("Path3D")]
    public Path3D FoldLine
    {
        get => foldLine;
        set => foldLine = value;
    }
    [XmlElement("Type")]
    public PartFoldType Type
    {
        get => type;
        set => type = value;
    }
    [XmlElement("Radius")]
    public double Radius
    {
        get => radius;
        set => radius = value;
    }
    [XmlElement("Angle")]
    public double Angle
    {
        get => angle;
        set => angle = value;
    }
    [XmlElement("Plane")]
    public PartPlane Plane
    {
        get => plane;
        set => plane = value;
    }
}
