/*
 * Extends TPart with the contour and type of a release PolyBeam. Constructors create a new release
 * poly beam, with or without a type, or adopt an existing one. The inherited part members keep
 * working because the same wrapped object is also a Part. Points are added one at a time through
 * AddContourPoint. Insert, Modify, Select and Delete go to the release object's ModelObject
 * methods.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TPolyBeam : TPart, IPolyBeam, IPart, IModelObject, IObject, QuavoRio.Api.ITekla, IIAssemblable
  {
    public virtual IContour Contour
    {
      get
      {
        return this.obj == null ? (IContour) null : (IContour) new TContour((object) ((global::Tekla.Structures.Model.PolyBeam) this.obj).Contour);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.PolyBeam) this.obj).Contour = (global::Tekla.Structures.Model.Contour) value.Obj;
      }
    }

    public virtual QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum Type
    {
      get
      {
        // Type is read-only here. The release value is mapped to the neutral enum by name, and
        // BEAM is returned when nothing is wrapped.
        return this.obj == null ? QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM : (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum) Enum.Parse(typeof (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum), (object) ((global::Tekla.Structures.Model.PolyBeam) this.obj).Type));
      }
    }

    public TPolyBeam()
    {
      this.obj = (object) new global::Tekla.Structures.Model.PolyBeam();
    }

    public TPolyBeam(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType)
    {
      this.obj = (object) new global::Tekla.Structures.Model.PolyBeam((global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum) Enum.Parse(typeof (global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof (global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), (object) BeamType)));
    }

    public TPolyBeam(object obj)
      : base(obj)
    {
    }

    public virtual bool AddContourPoint(IContourPoint ContourPoint)
    {
      // ContourPoint must wrap a release ContourPoint. The boolean result comes straight from the
      // release call.
      return ((global::Tekla.Structures.Model.PolyBeam) this.obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint) ContourPoint.Obj);
    }

    public override bool Delete()
    {
      // The cast through ModelObject calls the method as declared on ModelObject. These four
      // overrides replace the inherited versions and need a wrapped poly beam.
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolyBeam) this.obj).Delete();
    }

    public override bool Insert()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolyBeam) this.obj).Insert();
    }

    public override bool Modify()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolyBeam) this.obj).Modify();
    }

    public override bool Select()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolyBeam) this.obj).Select();
    }
  }
}
