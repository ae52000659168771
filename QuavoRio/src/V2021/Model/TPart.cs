using System;
using QuavoRio;
using ValvoNia.Cad;

namespace QuavoRio.V2021.Model {
  /// <summary>
  /// Represents a part of a model. This class is the base class for objects 
  /// such as beams, contour plates, single plates, and polybeams.
  /// </summary>
  [Serializable]
  public class TPart : QuavoRio.V2021.Model.TModelObject,QuavoRio.Api.Model.IPart,Api.Model.IIAssemblable {
    #region TPart - 10.0 Methods

    /// <summary>
    /// Leaves obj unset. Properties then return defaults, but methods that cast obj throw until a
    /// derived constructor sets it.
    /// </summary>
    public  TPart(){ }

    /// <summary>
    /// obj must be a Tekla Part or a subclass, because every member casts it to Part.
    /// </summary>
    public TPart(object obj) : base(obj) {
    }

    /// <summary>
    /// Represents the assembly number series of this part. This includes the prefix 
    /// and the current number that will be applied to the assembly mark of this part.
    /// </summary>
    public Api.Model.INumberingSeries AssemblyNumber {
      // A new TNumberingSeries wrapper is built around the Tekla series on every read.
      get {
        return ((null == obj) ? null : new TNumberingSeries(
                                                ((global::Tekla.Structures.Model.Part)(obj)).AssemblyNumber));
      }
      set {
        // value.Obj must be a Tekla NumberingSeries. A null value throws here even when obj is
        // set.
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).AssemblyNumber = (
                                                              global::Tekla.Structures.Model.NumberingSeries)(
                                                                                                       value.Obj);
      }
    }

    /// <summary>
    /// Represents the cast unit type of this part.By default the cast unit type is CastInPlace.
    /// </summary>
    public Api.Model.TPart.CastUnitTypeEnum CastUnitType {
      // Falls back to CAST_IN_PLACE when nothing is wrapped. Otherwise the Tekla value is
      // converted by member name, so both enums must share member names.
      get {
        return ((null == obj) ? Api.Model.TPart.CastUnitTypeEnum.CAST_IN_PLACE : (Api.Model.TPart.CastUnitTypeEnum
          )Enum.Parse(typeof(Api.Model.TPart.CastUnitTypeEnum), Enum.GetName(
                            typeof(Api.Model.TPart.CastUnitTypeEnum),
                                                                ((global::Tekla.Structures.Model.Part)(
                                                                 obj)).CastUnitType)));
      }
      set {
        // The conversion goes by name into the Tekla enum. An unknown name makes Enum.GetName
        // return null and Enum.Parse throw.
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).CastUnitType = (
                  global::Tekla.Structures.Model.Part.CastUnitTypeEnum)Enum.Parse(typeof(
                                     global::Tekla.Structures.Model.Part.CastUnitTypeEnum), Enum.GetName(
                                                                                 typeof(
                                                       global::Tekla.Structures.Model.Part.CastUnitTypeEnum), value));
      }
    }

    /// <summary>
    /// Property that represents the class of this part. This attribute can be used 
    /// to group different parts.
    /// </summary>
    public string Class {
      get {
        return ((null == obj) ? string.Empty : ((global::Tekla.Structures.Model.Part)(obj)).Class);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).Class = value;
      }
    }
    
    /// <summary>
    /// Represents the deforming data of this part.
    /// </summary>
    public Api.Model.IDeformingData DeformingData {
      get {
        // Wraps the Tekla DeformingData in a new TDeformingData each time it is read.
        return ((null == obj) ? null : new TDeformingData(
                                                ((global::Tekla.Structures.Model.Part)(obj)).DeformingData));
      }
      set {
        // The assigned wrapper must hold a Tekla DeformingData object.
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).DeformingData = (
                                                              global::Tekla.Structures.Model.DeformingData)(
                                                                                                value.Obj);
      }
    }

    /// <summary>
    /// The name of the default painting or galvanizing type that is applied to this part. 
    /// </summary>
    public string Finish {
      get {
        return ((null == obj) ? string.Empty : ((global::Tekla.Structures.Model.Part)(obj)).Finish);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).Finish = value;
      }
    }

    /// <summary>
    /// The material of this part.
    /// </summary>
    public Api.Model.IMaterial Material {
      get {
        // Returns a fresh TMaterial wrapper, or null when no part is wrapped.
        return ((null == obj) ? null : new TMaterial(((global::Tekla.Structures.Model.Part)(obj)).Material));
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).Material = (
                                                             global::Tekla.Structures.Model.Material)(
                                                                                              value.Obj);
      }
    }

    /// <summary>
    /// Represents the name of this part such as beam or contour plate.
    /// </summary>
    public string Name {
      get {
        return ((null == obj) ? string.Empty : ((global::Tekla.Structures.Model.Part)(obj)).Name);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).Name = value;
      }
    }

    /// <summary>
    /// Represents the part number series of this part.This includes the prefix and the 
    /// current number that will be applied to the mark of this part.
    /// </summary>
    public Api.Model.INumberingSeries PartNumber {
      get {
        return ((null == obj) ? null : new TNumberingSeries(
                                                   ((global::Tekla.Structures.Model.Part)(obj)).PartNumber));
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).PartNumber = (
                                                              global::Tekla.Structures.Model.NumberingSeries)(
                                                                                                       value.Obj);
      }
    }

    /// <summary>
    /// Represents the position of this part (all location and coordinate properties 
    /// may and should be defined).
    /// </summary>
    public Api.Model.IPosition Position {
      get {
        // Returns a new TPosition wrapper on every read, or null when no part is wrapped.
        return ((null == obj) ? null : new TPosition(((global::Tekla.Structures.Model.Part)(obj)).Position));
      }
      set {
        // value.Obj must be a Tekla Position.
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).Position = (
                                                             global::Tekla.Structures.Model.Position)(value.Obj);
      }
    }

    /// <summary>
    /// Represents the profile of the object.For a polybeam this profile is only used 
    /// for non-filleted corners of the polybeam. The Profile is attached to each polybeam 
    /// point and it is not linked to the polybeam. So if you change a polybeam’s profile, 
    /// the polybeam’s points keep their original profiles.
    /// </summary>
    public Api.Model.IProfile Profile {
      get {
        // Returns a new TProfile wrapper on every read, or null when no part is wrapped.
        return ((null == obj) ? null : new TProfile(((global::Tekla.Structures.Model.Part)(obj)).Profile));
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Part)(obj)).Profile = (
                                                              global::Tekla.Structures.Model.Profile)(value.Obj);
      }
    }

/// <summary>
/// This method has no null guard, so it needs both this part and PartToCompare to wrap Tekla Part
/// objects.
/// </summary>
public bool CompareTo(Api.Model.IPart PartToCompare){
    return ((global::Tekla.Structures.Model.Part)(obj)).CompareTo(
                  (global::Tekla.Structures.Model.Part)(PartToCompare.Obj));
  }

  /// <summary>
  /// Retrieves the assembly of this part.
  /// </summary>
  public Api.Model.IAssembly GetAssembly(){
    // Wraps whatever GetAssembly returns in a new TAssembly and does no null check first.
    return new TAssembly(((global::Tekla.Structures.Model.Part)(obj)).GetAssembly());
  }

  /// <summary>
  /// Retrieves all the bolts attached to this part.
  /// </summary>
  public Api.Model.IModelObjectEnumerator GetBolts(){
    // The bolt, boolean, component, surface treatment and weld getters all wrap the Tekla
    // enumerator. Each one requires obj to be set.
    return new V2021.Model.TModelObjectEnumerator(((
                                                                global::Tekla.Structures.Model.Part)(
                                                                obj)).GetBolts());
  }

  /// <summary>
  /// Retrieves all Booleans that are applied to this part.
  /// </summary>
  public Api.Model.IModelObjectEnumerator GetBooleans(){
    return new V2021.Model.TModelObjectEnumerator(
                                ((global::Tekla.Structures.Model.Part)(obj)).GetBooleans());
  }

  /// <summary>
  /// Retrieves all components attached to this part.
  /// </summary>
  public Api.Model.IModelObjectEnumerator GetComponents(){
    return new V2021.Model.TModelObjectEnumerator(
                                ((global::Tekla.Structures.Model.Part)(obj)).GetComponents());
  }

  /// <summary>
  /// Retrieves the part mark of this part.
  /// </summary>
  public string GetPartMark(){
    // Returns the Tekla result directly. It throws if no part is wrapped.
    return ((global::Tekla.Structures.Model.Part)(obj)).GetPartMark();
  }

  /// <summary>
  /// Retrieves all reinforcing bars that are connected to this object with reinforcing 
  /// bar groups.You should only use this method with the classes whose Type is CONCRETE.
  /// </summary>
  public Api.Model.IModelObjectEnumerator GetReinforcements(){
    return new V2021.Model.TModelObjectEnumerator(
                                ((global::Tekla.Structures.Model.Part)(
                                 obj)).GetReinforcements());
  }

  /// <summary>
  /// Retrieves the solid representation of this part.
  /// </summary>
  public Api.Model.ISolid GetSolid(){
    return new TSolid(((global::Tekla.Structures.Model.Part)(obj)).GetSolid());
  }

  /// <summary>
  /// Retrieves the solid representation of this part.
  /// </summary>
  public Api.Model.ISolid GetSolid(
    Api.Model.TSolid.SolidCreationTypeEnum SolidCreationType){
    // The solid creation type is converted by member name, so both SolidCreationTypeEnum types
    // must share member names.
    return new TSolid(((global::Tekla.Structures.Model.Part)(obj)).GetSolid(
                                                    (global::Tekla.Structures.Model.Solid.SolidCreationTypeEnum)
                                                    Enum.Parse(typeof(
                                                                      global::Tekla.Structures.Model.Solid.
                                                                      SolidCreationTypeEnum), Enum.GetName(
                                                                        typeof(
                                                                               global::Tekla.Structures.Model.Solid.
                                                                               SolidCreationTypeEnum),
                                                                               SolidCreationType))));
  }

  /// <summary>
  /// Retrieves the solid representation of this part for the given forming states.
  /// </summary>
  public Api.Model.ISolid GetSolid(Api.Forming.IFormingStates formingStates){
    // formingStates must wrap a Tekla FormingStates. A null argument throws before the solid is
    // requested.
    global::Tekla.Structures.Forming.FormingStates formingStates_ =
                                                    (global::Tekla.Structures.Forming.FormingStates)(
                                                                                       formingStates.Obj);
    return new TSolid(((global::Tekla.Structures.Model.Part)(obj)).GetSolid(
                                                                                    formingStates_));
  }

  /// <summary>
  /// Retrieves all surface treatments applied to this part. Surface treatments include 
  /// boltholes and hole treatments (such as countersink, deforming, embedded shim), 
  /// welding preparation surface treatments (such as bevels), and part treatments 
  /// (such as contour chamfer and marking).
  /// </summary>
  public Api.Model.IModelObjectEnumerator GetSurfaceTreatments(){
    return new V2021.Model.TModelObjectEnumerator(((
                                                                global::Tekla.Structures.Model.Part)(
                                                                obj)).GetSurfaceTreatments());
  }

  /// <summary>
  /// Retrieves all welds attached to this part.
  /// </summary>
  public Api.Model.IModelObjectEnumerator GetWelds(){
    return new V2021.Model.TModelObjectEnumerator(
                                ((global::Tekla.Structures.Model.Part)(obj)).GetWelds());
  }

  /// <summary>
  /// Retrieves the center line of this part as an ArrayList instance. 
  /// </summary>
  public System.Collections.ArrayList GetCenterLine(bool withCutsFittings){
    // The Tekla list is copied into a new ArrayList, so changes to the result do not reach the
    // list Tekla returned.
    return new System.Collections.ArrayList(((
                                                                            global::Tekla.Structures.Model.Part)(
                                                                            obj)).GetCenterLine(
                                                                            withCutsFittings));
  }

  /// <summary>
  /// Retrieves the reference line of this part as an ArrayList instance.
  /// </summary>
  public System.Collections.ArrayList GetReferenceLine(bool withCutsFittings){
    // The reference line is copied in the same way as the center line.
    return new System.Collections.ArrayList(((
                                                                            global::Tekla.Structures.Model.Part)(
                                                                            obj)).GetReferenceLine(
                                                                            withCutsFittings));
  }

    #endregion
  }
}
