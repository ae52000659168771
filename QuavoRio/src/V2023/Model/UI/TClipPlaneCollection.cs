using System;
using System.Collections;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model;
using Tekla.Structures;

namespace QuavoRio.V2023.Model.UI
{
	/// <summary>
	/// Read-only view over a view's clip planes; the counts and enumeration come from the wrapped
	/// Tekla collection.
	/// </summary>
	[Serializable]
	public class TClipPlaneCollection : Api.Model.UI.TClipPlaneCollection
	{
		#region Public Properties
		/// <summary>
		/// The Count method returns the number of objects in the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				if(this.obj != null)
					return ((ClipPlaneCollection)obj).Count;
				else
					return 0;
			}
		}
		/// <summary>
		/// Indicates whether the instance of the collection is synchronized or not.
		/// </summary>
		public override bool IsSynchronized
		{
			get
			{
				if(this.obj != null)
					return ((ClipPlaneCollection)obj).IsSynchronized;
				else
					return false;
			}
		}

		/// <summary>
		/// The SyncRoot method is mandatory for implementation, and it always returns a reference to the instance.
		/// </summary>
		public override object SyncRoot
		{
			get
			{
				if(this.obj != null)
					return ((ClipPlaneCollection)obj).SyncRoot;
				else
					return null;
			}
		}
		#endregion

		#region Private Internal Constructor
		/// <summary>
		/// Constructor of ClipPlaneCollection to initialize a new instance of the ClipPlaneCollection class.
		/// </summary>
		protected TClipPlaneCollection () : base ()
		{
			// The protected constructor leaves obj null, so the properties return defaults while
			// the methods throw.
			obj = null;
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing clip plane collection.
		/// </summary>
		/// <param name="obj"> The wrapped clip plane collection</param>
		public TClipPlaneCollection (object obj) : base(obj)
		{
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// The CopyTo method copies the objects of the collection to an array, starting at the given index.
		/// </summary>
		public override void CopyTo (Array array, int index)
		{
			((ClipPlaneCollection)obj).CopyTo(array, index);
		}

		/// <summary>
		/// The GetEnumerator method returns an IEnumerator interface of the collection.
		/// </summary>
		/// <returns></returns>
		public override IEnumerator GetEnumerator ()
		{
			// The enumerator yields the Tekla clip plane objects themselves, not wrappers.
			return ((ClipPlaneCollection)obj).GetEnumerator();
		}
		#endregion
	}
}
