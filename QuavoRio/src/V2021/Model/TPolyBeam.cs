/*
 * Polybeam wrapper that inherits the part properties from TPart and adds contour access, a
 * read-only beam type and the model operations. Constructors create a Tekla PolyBeam, optionally
 * of a given type, or adopt an existing one. Insert, Modify, Select and Delete cast obj to
 * PolyBeam and return Tekla's result. AddContourPoint appends the Tekla ContourPoint unwrapped
 * from its argument. Type and Contour fall back to BEAM and null when obj is null.
 */
using System;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TPolyBeam : V2021.Model.TPart,Api.Model.IPolyBeam {

    #region TPolyBeam - 10.0

    public TPolyBeam() {
      obj = new global::Tekla.Structures.Model.PolyBeam();
    }

    /// <summary>
    /// The beam type is mapped by member name from the wrapper enum into Tekla's PolyBeamTypeEnum.
    /// A name missing on either side makes Enum.Parse throw.
    /// </summary>
    public TPolyBeam(Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType) {
      obj = new global::Tekla.Structures.Model.PolyBeam((
            global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum)Enum.Parse(
            typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), Enum.GetName(
                                typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), BeamType)));
    }

    public TPolyBeam(object obj) : base(obj) {
    }

    
    /// <summary>
    /// Each read wraps the current Tekla contour in a new TContour. A write replaces it with the
    /// Tekla Contour held in value.Obj.
    /// </summary>
    public virtual Api.Model.IContour Contour {
      get {
        return ((null == obj) ? null : new TContour(((global::Tekla.Structures.Model.PolyBeam)(obj)).Contour));
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.PolyBeam)(obj)).Contour = (
                                                              global::Tekla.Structures.Model.Contour)(
                                                                                                value.Obj);
      }
    }

    /// <summary>
    /// This wrapper offers no setter, so the type can only be chosen through the constructor. Reads
    /// map Tekla's value back by member name.
    /// </summary>
    public virtual Api.Model.TPolyBeam.PolyBeamTypeEnum Type {
      get {
        return ((null == obj) ? Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM : (
                                                                             Api.Model.TPolyBeam.
                                                                             PolyBeamTypeEnum)
          Enum.Parse(typeof(Api.Model.TPolyBeam.PolyBeamTypeEnum), Enum.GetName(
             typeof(Api.Model.TPolyBeam.PolyBeamTypeEnum),
                                                                 ((global::Tekla.Structures.Model.
                                                                  PolyBeam)(obj)).Type)));
      }
    }
    /// <summary>
    /// ContourPoint.Obj must hold a Tekla ContourPoint for the cast to succeed.
    /// </summary>
    public virtual  bool AddContourPoint(Api.Model.IContourPoint ContourPoint){
      return ((global::Tekla.Structures.Model.PolyBeam)(obj)).AddContourPoint(
                                                  (global::Tekla.Structures.Model.ContourPoint)(
                                                                             ContourPoint.Obj));
    }

    /// <summary>
    /// These overrides call the Tekla PolyBeam methods directly on obj, unlike the properties,
    /// which check obj for null first.
    /// </summary>
    public override bool Delete() {
      return ((global::Tekla.Structures.Model.PolyBeam)(
                                                                          obj)).Delete();
    }

    public override bool Insert() {
      return ((global::Tekla.Structures.Model.PolyBeam)(
                                                                          obj)).Insert();
    }

    public override bool Modify() {
      return ((global::Tekla.Structures.Model.PolyBeam)(
                                                                          obj)).Modify();
    }

    public override bool Select() {
      return ((global::Tekla.Structures.Model.PolyBeam)(
                                                                          obj)).Select();
    }

    #endregion

  }
}
