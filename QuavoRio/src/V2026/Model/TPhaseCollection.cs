/*
 * Exposes a release PhaseCollection through the neutral collection type. Count, IsSynchronized and
 * SyncRoot give 0, false and null when nothing is wrapped, while CopyTo and GetEnumerator forward
 * without a check.
 */
using QuavoRio.Api.Model;
using System;
using System.Collections;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TPhaseCollection : QuavoRio.Api.Model.TPhaseCollection
  {
    public override int Count
    {
      get
      {
        return this.obj == null ? 0 : ((global::Tekla.Structures.Model.PhaseCollection) this.obj).Count;
      }
    }

    public override bool IsSynchronized
    {
      get
      {
        return this.obj != null && ((global::Tekla.Structures.Model.PhaseCollection) this.obj).IsSynchronized;
      }
    }

    public override object SyncRoot
    {
      get
      {
        return this.obj == null ? (object) null : ((global::Tekla.Structures.Model.PhaseCollection) this.obj).SyncRoot;
      }
    }

    public TPhaseCollection(object obj)
      : base(obj)
    {
    }

    public override void CopyTo(Array array, int index)
    {
      ((global::Tekla.Structures.Model.PhaseCollection) this.obj).CopyTo(array, index);
    }

    public override IEnumerator GetEnumerator()
    {
      // The release enumerator is returned directly, so its items are not wrapped in TPhase here.
      return ((global::Tekla.Structures.Model.PhaseCollection) this.obj).GetEnumerator();
    }
  }
}
