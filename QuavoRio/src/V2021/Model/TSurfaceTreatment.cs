/*
 * Wraps a library SurfaceTreatment as an ISurfaceTreatment on top of TModelObject, which keeps the
 * object in obj. While obj is null, the scalar properties fall back to an empty string, false,
 * 0.0, WHITE or SPECIAL_MIX and ignore writes. Object-valued properties wrap the library value in
 * a new API wrapper on each read and unwrap the caller's wrapper on write. Color and Type have
 * only getters and map enums by member name, so the API and library enums must share names.
 */
using System;

namespace QuavoRio.V2021.Model
{
  [Serializable]
  public class TSurfaceTreatment : TModelObject, QuavoRio.Api.Model.ISurfaceTreatment
  {
    public virtual string Class
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Class : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Class = value;
      }
    }

    public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
    {
      get
      {
        // Enum.GetName takes the library color's name and Enum.Parse finds it in the API enum, so
        // a library color named WHITE maps to the API's WHITE whatever either number is. An
        // unnamed value makes Parse throw.
        return this.obj != null ? (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum) Enum.Parse(typeof (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum), Enum.GetName(typeof (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum), (object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Color)) : QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE;
      }
    }

    public virtual bool CutByFatherBooleans
    {
      get
      {
        // The && short-circuits, so an empty wrapper reads as false without touching the library.
        return this.obj != null && ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).CutByFatherBooleans;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).CutByFatherBooleans = value;
      }
    }

    public virtual QuavoRio.Api.Geometry3d.IPoint EndPoint
    {
      get
      {
        // StartPoint and EndPoint use the API-level TPoint, not the V2021 TPoint used by the
        // reference-model and solid wrappers.
        return this.obj != null ? (QuavoRio.Api.Geometry3d.IPoint) new QuavoRio.Api.Geometry3d.TPoint((object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).EndPoint) : (QuavoRio.Api.Geometry3d.IPoint) null;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
      }
    }

    public virtual QuavoRio.Api.Model.IPart Father
    {
      get
      {
        // The null check covers only obj. If the library's Father is null, this still returns a
        // TPart wrapping null rather than null itself, and each read makes a new wrapper.
        return this.obj != null ? (QuavoRio.Api.Model.IPart) new QuavoRio.V2021.Model.TPart((object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Father) : (QuavoRio.Api.Model.IPart) null;
      }
      set
      {
        // A null value throws NullReferenceException, since value.Obj is read before the
        // assignment; the same holds for every object-valued setter here.
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Father = (global::Tekla.Structures.Model.Part) value.Obj;
      }
    }

    public virtual QuavoRio.Api.Model.IMaterial Material
    {
      get
      {
        return this.obj != null ? (QuavoRio.Api.Model.IMaterial) new QuavoRio.V2021.Model.TMaterial((object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Material) : (QuavoRio.Api.Model.IMaterial) null;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Material = (global::Tekla.Structures.Model.Material) value.Obj;
      }
    }

    public virtual string Name
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Name : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Name = value;
      }
    }

    public virtual QuavoRio.Api.Model.IContour Polygon
    {
      get
      {
        // The polygon is exposed as an IContour backed by a V2021 TContour. A write expects the
        // value's Obj to be a library Contour; otherwise the cast throws InvalidCastException.
        return this.obj != null ? (QuavoRio.Api.Model.IContour) new QuavoRio.V2021.Model.TContour((object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Polygon) : (QuavoRio.Api.Model.IContour) null;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Polygon = (global::Tekla.Structures.Model.Contour) value.Obj;
      }
    }

    public virtual QuavoRio.Api.Model.IPosition Position
    {
      get
      {
        return this.obj != null ? (QuavoRio.Api.Model.IPosition) new QuavoRio.V2021.Model.TPosition((object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Position) : (QuavoRio.Api.Model.IPosition) null;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Position = (global::Tekla.Structures.Model.Position) value.Obj;
      }
    }

    public virtual QuavoRio.Api.Geometry3d.IPoint StartPoint
    {
      get
      {
        return this.obj != null ? (QuavoRio.Api.Geometry3d.IPoint) new QuavoRio.Api.Geometry3d.TPoint((object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).StartPoint) : (QuavoRio.Api.Geometry3d.IPoint) null;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
      }
    }

    public virtual double Thickness
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Thickness : 0.0;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Thickness = value;
      }
    }

    public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
    {
      get
      {
        // Like Color, Type has no setter and uses the same name-based mapping, and it reads as
        // SPECIAL_MIX when nothing is wrapped.
        return this.obj != null ? (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum) Enum.Parse(typeof (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum), Enum.GetName(typeof (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum), (object) ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).Type)) : QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX;
      }
    }

    public virtual string TypeName
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).TypeName : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.SurfaceTreatment) this.obj).TypeName = value;
      }
    }

    public TSurfaceTreatment()
    {
      // Creates a new library SurfaceTreatment so properties can be set on a wrapper built from
      // scratch.
      this.obj = (object) new global::Tekla.Structures.Model.SurfaceTreatment();
    }

    public TSurfaceTreatment(object obj)
      : base(obj)
    {
    }
  }
}
