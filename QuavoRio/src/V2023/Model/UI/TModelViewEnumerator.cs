using System;
using Tekla.Structures.Model.UI;
using QuavoRio.Api.Model.UI;

namespace QuavoRio.V2023.Model.UI
{
	/// <summary>
	/// Enumerates views. Current returns the raw Tekla View, not a TView, so callers must wrap it
	/// themselves.
	/// </summary>
	[Serializable]
	public class TModelViewEnumerator : QuavoRio.Api.Model.UI.TModelViewEnumerator
	{
		#region Properties
		/// <summary>
		/// The Count method returns the number of objects in the collection. Since the
		/// number of child objects is always know, the Count parameter is available from
		/// the parent to avoid call overhead.
		/// </summary>
		public override int Count
		{
			get
			{
				if(this.obj != null)
					return ((ModelViewEnumerator)obj).Count;
				else
					return 0;
			}
		}
		/// <summary>
		/// The Current method returns the ModelObject at the current enumeration.
		/// </summary>
		public override object Current
		{
			get
			{
				// With no enumerator attached this returns null; MoveNext and Reset do not check
				// for a missing enumerator and throw.
				if(this.obj != null)
					return ((ModelViewEnumerator)obj).Current;
				else
					return null;
			}
		}
		#endregion

		#region Constructors
		public TModelViewEnumerator (object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The MoveNext method moves enumeration reference to the next object in the collection.
		/// </summary>
		/// <returns></returns>
		public override bool MoveNext()
		{
			return ((ModelViewEnumerator)obj).MoveNext();
		}

		/// <summary>
		/// The Reset method resets the enumeration to the position just before the first object in the collection.
		/// </summary>
		public override void Reset()
		{
			((ModelViewEnumerator)obj).Reset();
		}
		#endregion
	}
}
