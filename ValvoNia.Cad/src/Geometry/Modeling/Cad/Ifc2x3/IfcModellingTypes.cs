/*
 * Lists enumerations named after the IFC 2x3 schema for B-spline forms, boolean operators, profile
 * and representation kinds, segment transitions and trimming preference, each marked XmlRoot in
 * the Cad.Ifc2x3 namespace. No member has an explicit value, so C# numbers them from 0 in declared
 * order, and inserting or reordering members shifts the ints of later ones. XmlSerializer writes
 * enum members by name, so renaming one changes the XML text.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  [System.Xml.Serialization.XmlRoot(Namespace = "Cad.Ifc2x3")]
  public enum BSplineCurveForm : int
  {
    POLYLINE_FORM,
    CIRCULAR_ARC,
    ELLIPTIC_ARC,
    PARABOLIC_ARC,
    HYPERBOLIC_ARC,
    UNSPECIFIED
  }

  [System.Xml.Serialization.XmlRoot(Namespace = "Cad.Ifc2x3")]
  public enum BooleanOperator : int
  {
    UNION,
    INTERSECTION,
    DIFFERENCE
  }

  [System.Xml.Serialization.XmlRoot(Namespace = "Cad.Ifc2x3")]
  public enum ProfileType : int
  {
    CURVE,
    AREA
  }

  /// <summary>
  /// Counting from NULL = 0, BODY is 7 and PATH is 11.
  /// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace = "Cad.Ifc2x3")]
  public enum RepresentationIdentifier : int
  {
    NULL,
    BOX,
    ANNOTATION,
    AXIS,
    FOOTPRINT,
    PROFILE,
    SURFACE,
    BODY,
    BODYFALLBACK,
    CLEARANCE,
    LIGHTING,
    PATH
  }

  [System.Xml.Serialization.XmlRoot(Namespace = "Cad.Ifc2x3")]
  public enum RepresentationType : int
  {
    NULL,
    POINT,
    POINTCLOUD,
    CURVE,
    CURVE2D,
    CURVE3D,
    SURFACE,
    SURFACE2D,
    SURFACE3D,
    FILLAREA,
    TEXT,
    ADVANCEDSURFACE,
    GEOMETRICSET,
    GEOMETRICCURVESET,
    ANNOTATION2D,
    SURFACEMODEL,
    TESSELLATION,
    SOLIDMODEL,
    SWEPTSOLID,
    ADVANCEDSWEPTSOLID,
    BREP,
    ADVANCEDBREP,
    CSG,
    CLIPPING,
    BOUNDINGBOX,
    SECTIONEDSPINE,
    LIGHTSOURCE,
    MAPPEDREPRESENTATION
  }

  [System.Xml.Serialization.XmlRoot(Namespace = "Cad.Ifc2x3")]
  public enum TransitionCode : int
  {
    DISCONTINUOUS,
    CONTINUOUS,
    CONTSAMEGRADIENT,
    CONTSAMEGRADIENTSAMECURVATURE
  }

  [System.Xml.Serialization.XmlRoot(Namespace = "Cad.Ifc2x3")]
  public enum TrimmingPreference : int
  {
    CARTESIAN,
    PARAMETER,
    UNSPECIFIED
  }

}
