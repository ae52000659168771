/*
 * Adapts a release Part to the neutral IPart interface, and TPolyBeam builds on it. Properties
 * either pass strings through or wrap release sub-objects in new wrappers on every read. These
 * sub-objects are the numbering series, material, profile, position and deforming data, and writes
 * unwrap value.Obj. Enum values cross between the two enum types by name. Related-object queries
 * return TModelObjectEnumerator wrappers, while the line queries return copied lists. The property
 * accessors tolerate a missing release object, but the methods assume one is wrapped.
 */
using QuavoRio.Api.Forming;
using QuavoRio.Api.Model;
using System;
using System.Collections;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TPart : TModelObject, IPart, IModelObject, IObject, QuavoRio.Api.ITekla, IIAssemblable
  {
    /// <summary>
    /// Every read builds a fresh TNumberingSeries around what the release part returns, so two
    /// reads give two distinct wrapper instances. Compare their fields, not the wrappers.
    /// </summary>
    public INumberingSeries AssemblyNumber
    {
      get
      {
        return this.obj == null ? (INumberingSeries) null : (INumberingSeries) new TNumberingSeries((object) ((global::Tekla.Structures.Model.Part) this.obj).AssemblyNumber);
      }
      set
      {
        // value.Obj is cast to the release NumberingSeries, so a null value or one wrapping
        // another type throws here instead of being ignored like a missing part.
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries) value.Obj;
      }
    }

    public QuavoRio.Api.Model.TPart.CastUnitTypeEnum CastUnitType
    {
      get
      {
        // Enum.GetName looks up the name that the neutral enum gives to the release value's
        // number, and Enum.Parse turns that name back into the neutral enum. If the neutral enum
        // has no name for that number, GetName returns null and Parse throws. With no wrapped
        // part, CAST_IN_PLACE is returned.
        return this.obj == null ? QuavoRio.Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE : (QuavoRio.Api.Model.TPart.CastUnitTypeEnum) Enum.Parse(typeof (QuavoRio.Api.Model.TPart.CastUnitTypeEnum), Enum.GetName(typeof (QuavoRio.Api.Model.TPart.CastUnitTypeEnum), (object) ((global::Tekla.Structures.Model.Part) this.obj).CastUnitType));
      }
      set
      {
        // This is the reverse mapping: the name comes from the release enum for the neutral
        // value's number and is parsed into the release enum, with the same failure when no name
        // exists.
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).CastUnitType = (global::Tekla.Structures.Model.Part.CastUnitTypeEnum) Enum.Parse(typeof (global::Tekla.Structures.Model.Part.CastUnitTypeEnum), Enum.GetName(typeof (global::Tekla.Structures.Model.Part.CastUnitTypeEnum), (object) value));
      }
    }

    public string Class
    {
      get
      {
        return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Part) this.obj).Class;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).Class = value;
      }
    }

    public IDeformingData DeformingData
    {
      get
      {
        return this.obj == null ? (IDeformingData) null : (IDeformingData) new TDeformingData((object) ((global::Tekla.Structures.Model.Part) this.obj).DeformingData);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).DeformingData = (global::Tekla.Structures.Model.DeformingData) value.Obj;
      }
    }

    public string Finish
    {
      get
      {
        return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Part) this.obj).Finish;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).Finish = value;
      }
    }

    public IMaterial Material
    {
      get
      {
        return this.obj == null ? (IMaterial) null : (IMaterial) new TMaterial((object) ((global::Tekla.Structures.Model.Part) this.obj).Material);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).Material = (global::Tekla.Structures.Model.Material) value.Obj;
      }
    }

    public string Name
    {
      get
      {
        return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Part) this.obj).Name;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).Name = value;
      }
    }

    public INumberingSeries PartNumber
    {
      get
      {
        return this.obj == null ? (INumberingSeries) null : (INumberingSeries) new TNumberingSeries((object) ((global::Tekla.Structures.Model.Part) this.obj).PartNumber);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).PartNumber = (global::Tekla.Structures.Model.NumberingSeries) value.Obj;
      }
    }

    public IPosition Position
    {
      get
      {
        return this.obj == null ? (IPosition) null : (IPosition) new TPosition((object) ((global::Tekla.Structures.Model.Part) this.obj).Position);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).Position = (global::Tekla.Structures.Model.Position) value.Obj;
      }
    }

    public IProfile Profile
    {
      get
      {
        return this.obj == null ? (IProfile) null : (IProfile) new TProfile((object) ((global::Tekla.Structures.Model.Part) this.obj).Profile);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Part) this.obj).Profile = (global::Tekla.Structures.Model.Profile) value.Obj;
      }
    }

    public TPart()
    {
    }

    public TPart(object obj)
      : base(obj)
    {
    }

    /// <summary>
    /// CompareTo and the methods below cast this.obj with no null check, so they need a wrapped
    /// release part. PartToCompare must also wrap a release Part.
    /// </summary>
    public bool CompareTo(IPart PartToCompare)
    {
      return ((global::Tekla.Structures.Model.Part) this.obj).CompareTo((global::Tekla.Structures.Model.Part) PartToCompare.Obj);
    }

    public IAssembly GetAssembly()
    {
      // Whatever the release call returns, null included, is wrapped in a new TAssembly.
      return (IAssembly) new TAssembly((object) ((global::Tekla.Structures.Model.Part) this.obj).GetAssembly());
    }

    public IModelObjectEnumerator GetBolts()
    {
      // Bolts, booleans, components, reinforcements, surface treatments and welds all follow this
      // pattern: the release enumerator is passed unchanged into a new TModelObjectEnumerator.
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetBolts());
    }

    public IModelObjectEnumerator GetBooleans()
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetBooleans());
    }

    public IModelObjectEnumerator GetComponents()
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetComponents());
    }

    public string GetPartMark()
    {
      // The mark string is returned as the release part gives it, with no empty-string default
      // here.
      return ((global::Tekla.Structures.Model.Part) this.obj).GetPartMark();
    }

    public IModelObjectEnumerator GetReinforcements()
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetReinforcements());
    }

    public ISolid GetSolid()
    {
      return (ISolid) new TSolid(((global::Tekla.Structures.Model.Part) this.obj).GetSolid());
    }

    public ISolid GetSolid(QuavoRio.Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType)
    {
      // The creation type is mapped to the release SolidCreationTypeEnum by name, as for
      // CastUnitType, so a value with no matching name throws before GetSolid runs.
      return (ISolid) new TSolid(((global::Tekla.Structures.Model.Part) this.obj).GetSolid((global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum) Enum.Parse(typeof (global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), Enum.GetName(typeof (global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum), (object) SolidCreationType))));
    }

    public ISolid GetSolid(IFormingStates formingStates)
    {
      // The cast comes first, so a formingStates that does not wrap a release FormingStates fails
      // before the solid is requested.
      global::Tekla.Structures.Forming.FormingStates formingStates1 = (global::Tekla.Structures.Forming.FormingStates) formingStates.Obj;
      return (ISolid) new TSolid(((global::Tekla.Structures.Model.Part) this.obj).GetSolid(formingStates1));
    }

    public IModelObjectEnumerator GetSurfaceTreatments()
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetSurfaceTreatments());
    }

    public IModelObjectEnumerator GetWelds()
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.Part) this.obj).GetWelds());
    }

    public ArrayList GetCenterLine(bool withCutsFittings)
    {
      // new ArrayList(ICollection) copies the returned points into a separate list, so adding or
      // removing entries leaves the release collection unchanged. The point objects themselves are
      // shared. GetReferenceLine below does the same.
      return new ArrayList((ICollection) ((global::Tekla.Structures.Model.Part) this.obj).GetCenterLine(withCutsFittings));
    }

    public ArrayList GetReferenceLine(bool withCutsFittings)
    {
      return new ArrayList((ICollection) ((global::Tekla.Structures.Model.Part) this.obj).GetReferenceLine(withCutsFittings));
    }
  }
}
