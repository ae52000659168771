using System;
using System.Collections;
using QuavoRio.Api.Model.UI;
 
namespace QuavoRio.V2026.Model.UI
{
	/// <summary>
	/// Documentation for ClipPlaneCollection.
	/// Collection of clipping planes.
	/// </summary>
	[Serializable]
	public class TClipPlaneCollection : QuavoRio.Api.Model.UI.TClipPlaneCollection
	{
		/// <summary>
		/// Gets the count of clip planes.
		/// </summary>
		public override int Count
		{
			get
			{
				if (obj != null)
				{
					// Count and GetEnumerator read the live collection, so their results may
					// differ if the clip planes change in between.
					return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).Count;
				}
				return 0;
			}
		}
		/// <summary>
		/// Declared to satisfy the ICollection interface.
		/// </summary>
		public override bool IsSynchronized
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).IsSynchronized;
				}
				return false;
			}
		}
		/// <summary>
		/// Declared to satisfy the ICollection interface.
		/// </summary>
		public override object SyncRoot
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).SyncRoot;
				}
				return null;
			}
		}
		/// <summary>
		/// Construct a new instance of TClipPlaneCollection
		/// </summary>
		protected TClipPlaneCollection()
		{
			// The protected constructor leaves obj null: Count returns 0, while CopyTo and
			// GetEnumerator throw.
			obj = null;
		}
		/// <summary>
		/// Constructs a new instance of this wrapper with defined object
		/// representing the Tekla open API instance of this object.
		/// </summary>
		/// <param name="obj">Tekla Structures API instance of this object.</param>
		public TClipPlaneCollection(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Copies the collection to an array.
		/// </summary>
		/// <param name="array">The array to copy the items
		/// into.</param>
		/// <param name="index">The starting index.</param>
		public override void CopyTo(Array array, int index)
		{
			((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).CopyTo(array, index);
		}
		/// <summary>
		/// Returns the enumerator of this collection. The type of the item returned is
		/// ClipPlane
		/// </summary>
		public override IEnumerator GetEnumerator()
		{
			// The items come back as raw Tekla ClipPlane objects, not as wrappers from this layer.
			return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).GetEnumerator();
		}
	}
}
