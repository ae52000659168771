/*
 * Read-only wrapper over a native PhaseCollection that forwards Count, the synchronization
 * members, CopyTo and enumeration, reporting 0, false and null while obj is null.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TPhaseCollection : Api.Model.TPhaseCollection
	{
		public override int Count
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.PhaseCollection)obj).Count;
				}
				return 0;
			}
		}

		public override bool IsSynchronized
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.PhaseCollection)obj).IsSynchronized;
				}
				return false;
			}
		}

		public override object SyncRoot
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.PhaseCollection)obj).SyncRoot;
				}
				return null;
			}
		}

		public TPhaseCollection(object obj)
			: base(obj)
		{
		}

		public override void CopyTo(Array array, int index)
		{
			((global::Tekla.Structures.Model.PhaseCollection)obj).CopyTo(array, index);
		}

		/// <summary>
		/// The native enumerator is returned as is, so it yields whatever the native collection
		/// holds, not TPhase wrappers; CopyTo likewise fills the array with the native items.
		/// </summary>
		public override IEnumerator GetEnumerator()
		{
			return ((global::Tekla.Structures.Model.PhaseCollection)obj).GetEnumerator();
		}
	}
}
