/*
 * Wraps a release Phase and forwards its number, name, comment and current-phase flag, and its
 * Insert and Delete calls. The constructors create a new release phase with none, one or all four
 * values, and the object constructor adopts an existing one. When nothing is wrapped, property
 * reads fall back to 0 or an empty string and writes are dropped. Insert and Delete, however, need
 * a wrapped phase.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TPhase : QuavoRio.Api.Model.TPhase
  {
    public override int IsCurrentPhase
    {
      get
      {
        // IsCurrentPhase is an int, not a bool, and is passed through unchanged. An empty wrapper
        // also reports 0.
        return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Phase) this.obj).IsCurrentPhase;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Phase) this.obj).IsCurrentPhase = value;
      }
    }

    public override string PhaseComment
    {
      get
      {
        return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Phase) this.obj).PhaseComment;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Phase) this.obj).PhaseComment = value;
      }
    }

    public override string PhaseName
    {
      get
      {
        return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Phase) this.obj).PhaseName;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Phase) this.obj).PhaseName = value;
      }
    }

    public override int PhaseNumber
    {
      get
      {
        return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Phase) this.obj).PhaseNumber;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Phase) this.obj).PhaseNumber = value;
      }
    }

    public TPhase()
    {
      this.obj = (object) new global::Tekla.Structures.Model.Phase();
    }

    public TPhase(int PhaseNumber)
    {
      this.obj = (object) new global::Tekla.Structures.Model.Phase(PhaseNumber);
    }

    public TPhase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase)
    {
      this.obj = (object) new global::Tekla.Structures.Model.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase);
    }

    public TPhase(object obj)
      : base(obj)
    {
    }

    public override bool Delete()
    {
      // The boolean from the release Delete is returned as is. This wrapper keeps its reference to
      // the release phase afterwards.
      return ((global::Tekla.Structures.Model.Phase) this.obj).Delete();
    }

    public override bool Insert()
    {
      return ((global::Tekla.Structures.Model.Phase) this.obj).Insert();
    }
  }
}
