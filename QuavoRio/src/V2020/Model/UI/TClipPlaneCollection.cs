/*
 * Exposes a Tekla clip plane collection as a QuavoRio collection by casting the inherited obj
 * field and forwarding each member. The properties fall back to 0, false or null when obj is null.
 * CopyTo and GetEnumerator forward without a check and need a wrapped collection.
 */
using System;
using System.Collections;


namespace QuavoRio.V2020.Model.UI
{
	/// <summary>
	/// V2020 Specific representation of a ClipPlaneCollection
	/// </summary>
	[Serializable]
	public class TClipPlaneCollection : global::QuavoRio.Api.Model.UI.TClipPlaneCollection
	{
		public override int Count
	{
		get
		{
			if(obj!=null)
				return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).Count;
			return 0;
		}
	}
		public override bool IsSynchronized
	{
		get
		{
			if(obj!=null)
				return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).IsSynchronized;
			return false;
		}
	}
		public override object SyncRoot
	{
		get
		{
			if(obj!=null)
				return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).SyncRoot;
			return null;
		}
	}


		/// <summary>
		/// Leaves obj null, so an instance made this way reports a Count of 0.
		/// </summary>
		protected TClipPlaneCollection()
		{
			obj = null;
		}


		public TClipPlaneCollection(object obj) : base(obj)
		{
		}


		public override void CopyTo(System.Array array, int index)
		{
			((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).CopyTo(array, index);
		}
		public override IEnumerator GetEnumerator()
		{
			return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).GetEnumerator();
		}
	}
}
