/*
 * Wraps a Tekla Phase, either created by one of three constructors or adopted from an existing
 * object, and forwards its number, name, comment and current-phase flag. Getters fall back to 0 or
 * an empty string when obj is null, and setters then do nothing. Insert and Delete forward to the
 * Tekla phase and return its result.
 */
using System;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TPhase : Api.Model.TPhase {
    #region TPhase - 10.0

    public TPhase() {
      obj = new global::Tekla.Structures.Model.Phase();
    }

    public TPhase(int PhaseNumber) {
      obj = new global::Tekla.Structures.Model.Phase(PhaseNumber);
    }

    /// <summary>
    /// Arguments reach the Tekla constructor in the same order. IsCurrentPhase is passed as an int,
    /// matching the property below.
    /// </summary>
    public TPhase(int PhaseNumber,string PhaseName,string PhaseComment,int IsCurrentPhase) {
      obj = new global::Tekla.Structures.Model.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase);
    }

    public TPhase(object obj) : base(obj) {
    }

    
    public override int IsCurrentPhase {
      get {
        return ((null == obj) ? 0 : ((global::Tekla.Structures.Model.Phase)(obj)).IsCurrentPhase);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Phase)(obj)).IsCurrentPhase = value;
      }
    }
    public override string PhaseComment {
      get {
        return ((null == obj) ? string.Empty : ((global::Tekla.Structures.Model.Phase)(obj)).PhaseComment);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Phase)(obj)).PhaseComment = value;
      }
    }
    public override string PhaseName {
      get {
        return ((null == obj) ? string.Empty : ((global::Tekla.Structures.Model.Phase)(obj)).PhaseName);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Phase)(obj)).PhaseName = value;
      }
    }
    public override int PhaseNumber {
      get {
        return ((null == obj) ? 0 : ((global::Tekla.Structures.Model.Phase)(obj)).PhaseNumber);
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Phase)(obj)).PhaseNumber = value;
      }
    }

    /// <summary>
    /// Here obj must hold a Tekla Phase, because it is cast directly; the boolean from Tekla is
    /// returned as is.
    /// </summary>
    public override bool Delete() {
    return ((global::Tekla.Structures.Model.Phase)(obj)).Delete();
}

public override bool Insert() {
    return ((global::Tekla.Structures.Model.Phase)(obj)).Insert();
}
    #endregion
  }
}
