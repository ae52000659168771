namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents the type of a curve within geometric or mathematical modeling.
  /// </summary>
  public enum CurveType
  {
    /// <summary>
    /// Represents an undefined or unknown type of curve in geometric or mathematical modeling.
    /// </summary>
    Unknown,

    /// <summary>
    /// Represents a Line curve type in geometric or mathematical modeling.
    /// A line is defined as an infinite parametric curve in space.
    /// </summary>
    Line,

    /// <summary>
    /// Represents a Segment curve type in geometric or mathematical modeling.
    /// A segment is defined as a parametric curve in space, starting a point
    /// and ending to another point.
    /// </summary>
    Segment,

    /// <summary>
    /// Represents a Circle curve type in geometric or mathematical modeling.
    /// The circle is the locus of all points in a plane that are at a fixed
    /// distance (radius) from a fixed point (center).
    /// </summary>
    Circle,

    /// <summary>
    /// Represents an Arc curve type in geometric or mathematical modeling.
    /// An arc is defined as a segment of a circle in space.
    /// </summary>
    Arc,

    /// <summary>
    /// Represents a composite or complex curve composed of multiple segments or geometric
    /// elements used in geometric or mathematical modeling.
    /// </summary>
    Path,

    /// <summary>
    /// Represents an Ellipis curve type in geometric or mathematical modeling
    /// The ellipse is the locus of all points in a plane such that the sum of the distances from
    /// two fixed points (foci) is constant.
    /// </summary>
    Ellipsis,

    /// <summary>
    /// Represents an EllipticalArc curve type in geometric or mathematical modeling.
    /// An elliptical arc is defined as a segment of an ellipse in space.
    /// </summary>
    EllipticalArc,

    /// <summary>
    /// Represents a spline curve type in geometric or mathematical modeling.
    /// </summary>
    Spline
  }
}
