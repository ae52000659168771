/*
 * Adapts a library Position to the API position type and stores it in the inherited obj field. The
 * three enum properties translate between the library's enums and the API's by member name:
 * Enum.GetName turns the source value into its name, and Enum.Parse finds the same-named member in
 * the target enum. The numbers may differ, but the names must match exactly. The offset properties
 * pass doubles through unchanged, and while obj is null every getter returns a fixed fallback and
 * every setter does nothing.
 */
using System;

namespace QuavoRio.V2021.Model
{
  [Serializable]
  public class TPosition : QuavoRio.Api.Model.TPosition
  {
    public override TPosition.DepthEnum Depth
    {
      get
      {
        // For example, a library depth named BEHIND becomes the API's BEHIND whatever its number.
        // A value with no name makes GetName return null, and Enum.Parse then throws. BEHIND is
        // also the result when nothing is wrapped.
        return this.obj != null ? (TPosition.DepthEnum) Enum.Parse(typeof (TPosition.DepthEnum), Enum.GetName(typeof (TPosition.DepthEnum), (object) ((global::Tekla.Structures.Model.Position) this.obj).Depth)) : TPosition.DepthEnum.BEHIND;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Position) this.obj).Depth = (global::Tekla.Structures.Model.Position.DepthEnum) Enum.Parse(typeof (global::Tekla.Structures.Model.Position.DepthEnum), Enum.GetName(typeof (global::Tekla.Structures.Model.Position.DepthEnum), (object) value));
      }
    }

    public override double DepthOffset
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.Position) this.obj).DepthOffset : 0.0;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Position) this.obj).DepthOffset = value;
      }
    }

    public override TPosition.PlaneEnum Plane
    {
      get
      {
        // With no wrapped object, Plane reads as LEFT and Rotation below reads as BACK, while the
        // offsets read as 0.0.
        return this.obj != null ? (TPosition.PlaneEnum) Enum.Parse(typeof (TPosition.PlaneEnum), Enum.GetName(typeof (TPosition.PlaneEnum), (object) ((global::Tekla.Structures.Model.Position) this.obj).Plane)) : TPosition.PlaneEnum.LEFT;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Position) this.obj).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum) Enum.Parse(typeof (global::Tekla.Structures.Model.Position.PlaneEnum), Enum.GetName(typeof (global::Tekla.Structures.Model.Position.PlaneEnum), (object) value));
      }
    }

    public override double PlaneOffset
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.Position) this.obj).PlaneOffset : 0.0;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Position) this.obj).PlaneOffset = value;
      }
    }

    public override TPosition.RotationEnum Rotation
    {
      get
      {
        return this.obj != null ? (TPosition.RotationEnum) Enum.Parse(typeof (TPosition.RotationEnum), Enum.GetName(typeof (TPosition.RotationEnum), (object) ((global::Tekla.Structures.Model.Position) this.obj).Rotation)) : TPosition.RotationEnum.BACK;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Position) this.obj).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum) Enum.Parse(typeof (global::Tekla.Structures.Model.Position.RotationEnum), Enum.GetName(typeof (global::Tekla.Structures.Model.Position.RotationEnum), (object) value));
      }
    }

    public override double RotationOffset
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.Position) this.obj).RotationOffset : 0.0;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Position) this.obj).RotationOffset = value;
      }
    }

    public TPosition()
    {
      // The parameterless form creates its own library Position, so the wrapper can be used
      // without an existing one.
      this.obj = (object) new global::Tekla.Structures.Model.Position();
    }

    public TPosition(object obj)
      : base(obj)
    {
    }
  }
}
