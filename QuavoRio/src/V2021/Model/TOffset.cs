/*
 * Wraps a Tekla Offset and forwards its three components, Dx, Dy and Dz. The parameterless
 * constructor creates a fresh Tekla Offset, while the object overload adopts an existing one.
 * Without a backing obj every component reads as 0 and writes are dropped.
 */
using System;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TOffset : Api.Model.TOffset {

    #region TOffset

    public TOffset() {
      obj = new global::Tekla.Structures.Model.Offset();
    }

    public TOffset(object obj) : base(obj) {
    }

    public override double Dx {
      get {
        return ((null == obj) ? 0d : ((global::Tekla.Structures.Model.Offset)(obj)).Dx);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Offset)(obj)).Dx = value;
      }
    }

    public override double Dy {
      get {
        return ((null == obj) ? 0d : ((global::Tekla.Structures.Model.Offset)(obj)).Dy);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Offset)(obj)).Dy = value;
      }
    }

    public override double Dz {
      get {
        return ((null == obj) ? 0d : ((global::Tekla.Structures.Model.Offset)(obj)).Dz);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Offset)(obj)).Dz = value;
      }
    }

    #endregion
  }
}
