/*
 * Wraps a Tekla Model Polygon and forwards its Points list; a null obj reads as null and
 * assignments are ignored.
 */
using System;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TPolygon : Api.Model.TPolygon {

    #region TPolygon - 10.0

    public TPolygon() {
      obj = new global::Tekla.Structures.Model.Polygon();
    }

    public TPolygon(object obj) : base(obj) {
    }

    
    /// <summary>
    /// The list passes through both ways without conversion, so its items keep the form Tekla uses.
    /// </summary>
    public override System.Collections.ArrayList Points {
      get {
        return ((null == obj) ? null : ((global::Tekla.Structures.Model.Polygon)(obj)).Points);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Polygon)(obj)).Points = value;
      }
    }

    #endregion
  }
}
