using System;
using QuavoRio.Api.Model.UI;
 
namespace QuavoRio.V2026.Model.UI
{
	/// <summary>
	/// Documentation for ModelViewEnumerator.
	/// This type supports a simple iteration over a collection of type View.
	/// The objects returned can be iterated with
	/// foreach() in C#, or For...Each() in VB.NET.
	/// </summary>
	[Serializable]
	public class TModelViewEnumerator : QuavoRio.Api.Model.UI.TModelViewEnumerator
	{
		/// <summary>
		/// Gets then count.
		/// </summary>
		public override int Count
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Count;
				}
				return 0;
			}
		}
		/// <summary>
		/// Gets the current item when iterating.
		/// </summary>
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					// Current returns the raw Tekla View, not a TView; callers must wrap it
					// themselves.
					return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Current;
				}
				return null;
			}
		}
		public TModelViewEnumerator(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Moves to next item when iterating.
		/// </summary>
		public override bool MoveNext()
		{
			// Follows IEnumerator rules: MoveNext must be called before the first read of Current.
			return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).MoveNext();
		}
		/// <summary>
		/// Resets the iterator.
		/// </summary>
		public override void Reset()
		{
			((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Reset();
		}
	}
}
