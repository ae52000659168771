/*
 * Read-only wrapper over a Tekla.Structures.Model.PhaseCollection that forwards the ICollection
 * members. It adds nothing of its own, and its only constructor takes an existing object.
 */
using System;
using System.Collections.Generic;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TPhaseCollection : QuavoRio.Api.Model.TPhaseCollection
	{
		public override System.Int32 Count {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					// While obj is null, Count is 0, IsSynchronized is false and SyncRoot is null.
					return 0;
				}
				return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).Count;
			}
		}

		public override System.Boolean IsSynchronized {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return false;
				}
				return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).IsSynchronized;
			}
		}

		public override System.Object SyncRoot {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).SyncRoot;
			}
		}

		public
		TPhaseCollection (System.Object obj)
		: base (obj)
		{
			return;
		}

		public
		override void CopyTo (System.Array array,System.Int32 index)
		{
			((global::Tekla.Structures.Model.PhaseCollection)this.obj).CopyTo (array,index);
			return;
		}

		public
		override System.Collections.IEnumerator GetEnumerator ()
		{
			// The inner enumerator is returned directly, so items come out as the collection's own
			// Phase objects, not TPhase wrappers. CopyTo likewise copies those objects.
			return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).GetEnumerator ();
		}
	}
}
