/*
 * Passes enumeration through to the library profile item enumerator held in obj, as returned by
 * TCatalogHandler. Current returns the library's own item object. SelectInstances is read and
 * written straight through, reading false and ignoring writes when obj is null. MoveNext, Reset
 * and GetSize cast obj directly and need it to be set.
 */
using System;
using Api=QuavoRio.Api;
using SCat=QuavoRio.V2023.Catalogs;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TProfileItemEnumerator.
	/// </summary>
	[Serializable]
	public class TProfileItemEnumerator
		: QuavoRio.Api.Catalogs.TProfileItemEnumerator
	{
		/// <summary>
		/// Returns null when no enumerator is wrapped.
		/// </summary>
		public override object Current
		{
			get 
			{
				return (null!=this.obj)
					?((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).Current
					:null;
			}
		}
		public override bool SelectInstances
		{
			get 
			{
				return (null!=this.obj)
					?((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).SelectInstances
					:false;
			}
			set
			{
				if(null!=this.obj)
					((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).SelectInstances = value;
			}
		}
		public TProfileItemEnumerator(object obj)
			:base(obj)
		{
		}
		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).Reset();
		}
		public override int GetSize()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).GetSize();
		}
	}
}
