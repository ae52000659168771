using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Base.Collections
{
	/// <summary>
	/// Enumerates the items of a SortableBindingList<T>.
	/// </summary>
	public class SortableBindingListEnumerator<T> : IEnumerator<T>
	{

		#region Fields (3) 

		// Store a reference to the source list
		private SortableBindingList<T> list;
		// Store the current item
		private T currentItem = default(T);
		// Current position in the source list
		private int position = -1;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Creates the class from an existing list
		/// </summary>
		/// <param name="list"></param>
		public SortableBindingListEnumerator(SortableBindingList<T> list)
		{
            // A null list is rejected here so MoveNext never has to test for it.
            if ((list == null ? 0 : 1) == 0) {
                throw new ArgumentNullException();
            }
			this.list = list;
		}

		#endregion Constructors 

		#region Properties (1) 

		/// <summary>
		/// Return the current element.
		/// </summary>
		public object Current
		{
			// Before the first MoveNext, after Reset, and once MoveNext has returned false, this
			// holds default(T) or the last item.
			get { return currentItem; }
		}

		T IEnumerator<T>.Current
		{
			get { return currentItem; }
		}

		#endregion Properties 

		#region Methods (2) 

		/// <summary>
		/// Increment the enumerator.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
            // Count is read on every call, so items added during enumeration are reached; removed
            // items can shift positions and skip one.
            if (position + 1 < list.Count) {
				position++;
				currentItem = list[position];
				return true;
			}

			return false;
		}

		/// <summary>
		/// Reset the enumerator.
		/// </summary>
		public void Reset()
		{
            // Minus one means before the first item, so the next MoveNext reads index zero.
            position = -1;
            currentItem = default(T);
		}

		public void Dispose()
		{
		}

		#endregion Methods 
    }
}
