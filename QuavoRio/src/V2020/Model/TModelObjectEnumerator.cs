/*
 * Wraps a native Tekla ModelObjectEnumerator and forwards MoveNext, Reset, GetSize and
 * GetEnumerator to it. Current hands back the native object itself, not a wrapper, so callers
 * receive native model objects. With no native object, Current reads null and SelectInstances
 * reads false.
 */
using System;
using System.Collections;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class TModelObjectEnumerator : QuavoRio.Api.Model.TModelObjectEnumerator
	{
		// API methods
		public override object Current
		{
			get
			{
				if(obj == null)return null;
				return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Current;
			}
		}
		public override bool SelectInstances
		{
			get
			{
				if(obj == null)return false;
				return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances = value;
			}
		}


		public TModelObjectEnumerator(object obj) : base(obj)
		{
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
			// Returns the native enumerator, so a foreach over this wrapper walks the native
			// objects directly.
			return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetEnumerator();
		}

		public override int GetSize()
		{
			return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetSize();
		}
	}
}
