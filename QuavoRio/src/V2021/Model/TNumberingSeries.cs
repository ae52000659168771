/*
 * Wraps a Tekla NumberingSeries, either created here or passed in, and forwards Prefix and
 * StartNumber to it. When obj is null the getters return an empty string and zero and the setters
 * do nothing, so a wrapper without a backing object reads as an empty series.
 */
using System;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TNumberingSeries : Api.Model.TNumberingSeries {

    #region TNumberingSeries

    public TNumberingSeries() {
      obj = new global::Tekla.Structures.Model.NumberingSeries();
    }

    /// <summary>
    /// Prefix and Number go straight to the Tekla constructor, with no checks made here.
    /// </summary>
    public TNumberingSeries(string Prefix, int Number) {
      obj = new global::Tekla.Structures.Model.NumberingSeries(Prefix, Number);
    }

    public TNumberingSeries(object obj) : base(obj) {
    }

    public override string Prefix {
      get {
        return ((null == obj) ? string.Empty : ((global::Tekla.Structures.Model.NumberingSeries)(obj)).Prefix);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.NumberingSeries)(obj)).Prefix = value;
      }
    }

    public override int StartNumber {
      get {
        return ((null == obj) ? 0 : ((global::Tekla.Structures.Model.NumberingSeries)(obj)).StartNumber);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.NumberingSeries)(obj)).StartNumber = value;
      }
    }

    #endregion
  }
}
