/*
 * Adapts a Tekla ModelObjectEnumerator; MoveNext, Reset, GetSize and GetEnumerator forward to it,
 * and Current hands back the raw Tekla object instead of a wrapper. Only Current and
 * SelectInstances guard against a null obj.
 */
using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;


namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class TModelObjectEnumerator : QuavoRio.Api.Model.TModelObjectEnumerator
	{
		public TModelObjectEnumerator(object obj) : base(obj)
		{
		}
  
		#region ITModelObjectEnumerator Members

		public override object Current
		{
			// Callers must wrap the returned Tekla object themselves if they need an API type;
			// null comes back when obj is null.
			get { return obj == null ? null : ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Current; }
		}

		public override bool SelectInstances
		{
			get { return obj == null ? false : ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances; }
			set { if (obj != null) ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances = value; }
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Reset();
		}
		public override IEnumerator GetEnumerator()
		{
			// Bypasses this wrapper: the items are whatever Tekla yields, unwrapped.
			return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetEnumerator();
		}
		public override int GetSize()
		{
			return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetSize();
		}

		#endregion
	}
}
