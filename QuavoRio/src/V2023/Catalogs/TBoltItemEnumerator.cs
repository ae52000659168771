/*
 * Passes enumeration through to the library bolt item enumerator held in obj. Current returns the
 * library's own item object, not a TBoltItem, and that object can be given to the
 * TBoltItem(object) constructor; Current is null when obj is null. MoveNext, Reset and GetSize
 * cast obj directly and need it to be set.
 */
using System;
using Api=QuavoRio.Api;
using SCat=QuavoRio.V2023.Catalogs;
namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TBoltItemEnumerator.
	/// </summary>
	[Serializable]
	public class TBoltItemEnumerator
		: QuavoRio.Api.Catalogs.TBoltItemEnumerator
	{
		public override object Current
		{
			get 
			{	
				return (null!=this.obj)
							?((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).Current
							:null;
			}
		}
		public TBoltItemEnumerator(object obj)
			:base(obj)
		{
		}
		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).Reset();
		}
		public override int GetSize()
		{
			return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).GetSize();
		}
	}
}
