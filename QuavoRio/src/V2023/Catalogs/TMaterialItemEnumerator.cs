/*
 * Passes enumeration through to the library material item enumerator held in obj. Current returns
 * the library's own item object, and returns null when obj is null; this object can be wrapped
 * with TMaterialItem(object). MoveNext, Reset and GetSize cast obj directly and need it to be set.
 */
using System;
using Api=QuavoRio.Api;
using SCat=QuavoRio.V2023.Catalogs;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TMaterialItemEnumerator.
	/// </summary>
	[Serializable()]
	public class TMaterialItemEnumerator 
		: QuavoRio.Api.Catalogs.TMaterialItemEnumerator
	{
		public override object Current
		{
			get 
			{
				return (null!=this.obj)
					?((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).Current
					:null;
			}
		}
		public TMaterialItemEnumerator(object obj)
			:base(obj)
		{
		}
		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).MoveNext();
		}
		public override void Reset()
		{
			((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).Reset();
		}
		public override int GetSize()
		{
			return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).GetSize();
		}
	}
}
