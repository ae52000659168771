using System;

namespace QuavoRio.V2019i.Model
{
  /// <summary>
  /// Class for managing Tekla Structures beams.
  /// </summary>
  [System.Serializable]
  public class TBeam : TPart, Api.Model.IBeam
  {
    /// <summary>
    /// Each read wraps the beam's end point in a new TPoint; with no attached beam it returns null
    /// rather than a default point.
    /// </summary>
    public Api.Geometry3d.IPoint EndPoint
    {
      get
      {
        return obj != null ? new V2019i.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).EndPoint) : null;
      }
      set
      {
        // The value must be non-null and wrap a Geometry3d Point, or the cast throws.
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.Beam)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
        }
      }
    }
    public Api.Model.IOffset EndPointOffset
    {
      get
      {
        // The offset is wrapped in a new TOffset on every read.
        return obj != null ? new TOffset((global::Tekla.Structures.Model.Offset)((global::Tekla.Structures.Model.Beam)obj).EndPointOffset) : null;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.Beam)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
        }
      }
    }
    public Api.Geometry3d.IPoint StartPoint
    {
      get
      {
        return obj != null ? new V2019i.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).StartPoint) : null;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.Beam)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
        }
      }
    }
    public Api.Model.IOffset StartPointOffset
    {
      get
      {
        return obj != null ? new TOffset((global::Tekla.Structures.Model.Offset)((global::Tekla.Structures.Model.Beam)obj).StartPointOffset) : null;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.Beam)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
        }
      }
    }
    /// <summary>
    /// Read-only; the beam type can only be chosen through the constructor taking a BeamTypeEnum.
    /// </summary>
    public Api.Model.TBeam.BeamTypeEnum Type
    {
      get
      {
        // Translated by member name, so a beam type with no same-valued wrapper member makes the
        // parse throw.
        return obj != null ? (Api.Model.TBeam.BeamTypeEnum)Enum.Parse(typeof(Api.Model.TBeam.BeamTypeEnum), System.Enum.GetName(typeof(Api.Model.TBeam.BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)obj).Type)) : Api.Model.TBeam.BeamTypeEnum.BEAM;
      }
    }
    /// <summary>
    /// Initialized a new instance of the TBeam.
    /// </summary>
    public TBeam()
      : base()
    {
      // The parameterless constructor always attaches a fresh beam, so a new TBeam is never
      // detached.
      obj = new global::Tekla.Structures.Model.Beam();
    }
    /// <summary>
    /// Initializes a new instance of the TBeam with assigned BeamType.
    /// </summary>
    /// <param name="BeamType">The BeamType.</param>
    public TBeam(Api.Model.TBeam.BeamTypeEnum BeamType)
      : base()
    {
      // The wrapper type is named through the beam enum type, so both enums must share values and
      // names or this throws.
      obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType)));
    }
    /// <summary>
    /// Initializes a new instance of the TBeam with assigned start point and end point.
    /// </summary>
    /// <param name="StartPoint">The start point.</param>
    /// <param name="EndPoint">The end point.</param>
    public TBeam(Api.Geometry3d.IPoint StartPoint, Api.Geometry3d.IPoint EndPoint)
      : base()
    {
      // Both points must be non-null wrappers around Geometry3d Points.
      obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj,
                                                    (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj);
    }
    /// <summary>
    /// Initializes a new instance of the TBeam with referenced object.
    /// </summary>
    /// <param name="obj">The Tekla API object as System.Object.</param>
    public TBeam(object obj)
      : base(obj)
    {
      ;
    }
    /// <summary>
    /// These overrides call the beam directly with no check for an attached object; a TBeam built
    /// from a null object throws here.
    /// </summary>
    public override bool Delete()
    {
      return ((global::Tekla.Structures.Model.Beam)obj).Delete();
    }
    public override bool Insert()
    {
      return ((global::Tekla.Structures.Model.Beam)obj).Insert();
    }
    public override bool Modify()
    {
      return ((global::Tekla.Structures.Model.Beam)obj).Modify();
    }
    public override bool Select()
    {
      return ((global::Tekla.Structures.Model.Beam)obj).Select();
    }
  }
}
