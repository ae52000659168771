/*
 * Forwards enumeration over a Tekla ModelViewEnumerator held in obj. Count and Current fall back
 * to 0 and null when obj is null, while MoveNext and Reset need a wrapped enumerator.
 */
using System;
using QuavoRio.Api.Model.UI;
using QuavoRio;
using QuavoRio.Api;


namespace QuavoRio.V2020.Model.UI
{
	/// <summary>
	/// V2020 Specific representation of a ModelViewEnumerator
	/// </summary>
	[Serializable]
	public class TModelViewEnumerator : global::QuavoRio.Api.Model.UI.TModelViewEnumerator
	{
		public override int Count
	{
		get
		{
			if(obj!=null)
				return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Count;
			return 0;
		}
	}
		public override object Current
	{
		get
		{
			// Returns the Tekla item as it is, without wrapping it in a QuavoRio view type.
			if(obj!=null)
				return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Current;
			return null;
		}
	}


		public TModelViewEnumerator(object obj) : base(obj)
		{
		}


		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Reset();
		}
	}
}
