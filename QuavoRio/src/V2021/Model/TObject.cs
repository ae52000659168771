/*
 * Abstract base that exposes the Tekla Object identifier as a V2021 TIdentifier, built anew on
 * each read; a null obj reads as a null identifier.
 */
using System;
using ValvoNia.Cad;
using ValvoNia.Base;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public abstract class TObject : Api.Model.TObject {

    #region TObject

    public TObject() {
    }

    public TObject(object obj) : base(obj) {
    }

    public override Api.IIdentifier Identifier {
      get {
        return ((null == obj) ? null : new V2021.TIdentifier(
                                                 ((global::Tekla.Structures.Model.Object)(obj)).Identifier));
      }
      // Only the Tekla Identifier inside value.Obj is stored, not the wrapper passed in.
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Object)(obj)).Identifier = (
                                                        global::Tekla.Structures.Identifier)(value.Obj);
      }
    }

    #endregion
  }
}
