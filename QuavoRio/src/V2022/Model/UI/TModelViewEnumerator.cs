using System;

namespace QuavoRio.V2022.Model.UI
{
	using Api.Model.UI;
	using Tekla = global::Tekla;

	/// <summary>
	/// View enumerator Class.
	/// </summary>
	[Serializable]
	public class TModelViewEnumerator : QuavoRio.Api.Model.UI.TModelViewEnumerator
	{
		public TModelViewEnumerator(object obj)
			: base(obj)
		{
		}
		#region Public derived methods from QuavoRio.Api.Model.TModelViewEnumerator
		/// <summary>
		/// Gets a value indicating how many instances this ModelObjectEnumerator has.
		/// </summary>
		/// <returns>Value</returns>
		public override int Count
		{
			get
			{
				// Count and Current fall back to 0 and null without a wrapped enumerator, but
				// MoveNext and Reset throw.
				return (obj != null) ? ((Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Count : 0;
			}
		}

		/// <summary>
		/// Gets a value, that points to the current instance of modelobjectenumerator
		/// </summary>
		/// <returns>Value</returns>
		public override object Current
		{
			get
			{
				// Current yields a model view object as returned by the model interface, not a
				// TView.
				return (obj != null) ? ((Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Current : default(object);
			}
		}

		/// <summary>
		/// Moves to the next instance in enumerator
		/// </summary>
		/// <returns>Value</returns>
		public override bool MoveNext()
		{
			return ((Tekla.Structures.Model.UI.ModelViewEnumerator)obj).MoveNext();
		}

		/// <summary>
		/// Moves to the beginning of the enumerator
		/// </summary>
		public override void Reset()
		{
			((Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Reset();
		}

		#endregion Public derived methods from QuavoRio.Api.Model.TModelViewEnumerator

	}
}
