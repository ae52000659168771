/*
 * Wrapper over a Tekla PhaseCollection that can only be built from an existing object. Count,
 * IsSynchronized and SyncRoot fall back to 0, false and null without obj, whereas CopyTo and
 * GetEnumerator forward straight to Tekla. GetEnumerator hands back Tekla's own enumerator, so its
 * items are whatever Tekla yields, not TPhase wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TPhaseCollection : Api.Model.TPhaseCollection {

    #region TPhaseCollection

    public TPhaseCollection(object obj):base(obj){
    }

    public override int Count {
      get { 
        return ((null == obj) ? 0 : ((global::Tekla.Structures.Model.PhaseCollection)(obj)).Count);
      }
    }

    public override bool IsSynchronized {
      get {
        return ((null == obj) ? false : ((
                                            global::Tekla.Structures.Model.PhaseCollection)(
                                            obj)).IsSynchronized);
      }
    }

    public override object SyncRoot {
      get { 
        return ((null == obj) ? null : ((global::Tekla.Structures.Model.PhaseCollection)(obj)).SyncRoot);
      }
    }

    /// <summary>
    /// The array and index are passed unchanged to Tekla's CopyTo, which applies its own bounds
    /// rules.
    /// </summary>
    public override void CopyTo(Array array, int index){
              ((global::Tekla.Structures.Model.PhaseCollection)(obj)).CopyTo(array, index);
    }

public override System.Collections.IEnumerator GetEnumerator(){
    return ((global::Tekla.Structures.Model.PhaseCollection)(obj)).GetEnumerator();
}
    #endregion
  }
}
