/*
 * Keeps a dictionary from key to items over a sortable binding list so items can be looked up by a
 * derived key without scanning the list. The constructor takes the key selector and indexes every
 * existing item, then keeps the dictionary in step by handling the list's add and delete
 * notifications. A shared context owns the index's lifetime: when the context is disposed, the
 * index detaches from the list and the context and raises its own Disposed event.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Collections;
using System.ComponentModel;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.Index
{
    public class Cam3DIndex<T,U> : ICam3DIndex, IDisposable
    {
        public event EventHandler Disposed;

        private ISortableBindingList bindingList;
        /// <summary>
        /// Each key maps to every item whose selector returned that key, in the order they were
        /// added; a key seen once keeps its entry even after its items are removed.
        /// </summary>
        private Dictionary<T, List<U>> keyIndex = new  Dictionary<T, List<U>>();
        private Func<U, T> getKey;
        private Cam3DIndexContext indexContext;

        /// <summary>
        /// All three arguments are required and the context must not already be disposed, so the
        /// index can never be built against a dead context.
        /// </summary>
        public Cam3DIndex(Cam3DIndexContext context, ISortableBindingList list, Func<U, T> getKeyHandler) {
	        if (context == null) {
		        throw new ArgumentNullException(JMF.Ms+"109, 65");
	        }
	        if (context.IsDispose)
		        throw new ArgumentException(JMF.Ms+"109, 65");
	        if (list == null) {
		        throw new ArgumentNullException(JMF.Ms+"102, 60");
	        }
	        if (getKeyHandler == null) {
		        throw new ArgumentNullException(JMF.Ms+"118, 44");
	        }
            indexContext = context;
	        bindingList = list;
            // Subscriptions are made before the initial scan, so the dictionary starts from the
            // list's current contents and then follows later changes.
            bindingList.ListChanged += OnListChanged;
	        indexContext.Disposed += OnContextDisposed;
	        getKey = getKeyHandler;
	        foreach (U item in list) {
		        AddToIndex (item);
	        }
        }

        protected virtual void OnDisposed() {
            if (Disposed != null)
                Disposed(this, new EventArgs());
        }
        /// <summary>
        /// Returns a fresh array copy, so callers can't alter the stored list; an unknown key gives
        /// an empty array rather than null.
        /// </summary>
        public U[] Find(T key) {
	        if (keyIndex.ContainsKey (key))
		        return keyIndex[key].ToArray ();
	        return new U[0];
        }
        /// <summary>
        /// The null checks make the unsubscribing happen only once, but the Disposed event is
        /// raised on every call.
        /// </summary>
        public void Dispose() {
	        if (bindingList != null) {
		        bindingList.ListChanged -= OnListChanged;
	            bindingList = null;
	        }
            if (indexContext != null) {
                indexContext.Disposed -= OnContextDisposed;
                indexContext = null;
            }
	        this.OnDisposed ();
        }
        /// <summary>
        /// Calls the key selector once per item, so it should return the same key for as long as
        /// the item is in the list.
        /// </summary>
        void AddToIndex(U item) {
	        var key = getKey (item);
            List<U> list = null;
	        if (keyIndex.ContainsKey (key))
		        list = keyIndex[key];
	        else {
		        list = new List<U>();
		        keyIndex.Add (key, list);
	        }
	        list.Add (item);
        }
        void RemoveFromIndex(U item) {
	        var key = getKey (item);
            List<U> list = null;
	        if (keyIndex.ContainsKey (key))
		        list = keyIndex [key];
	        else {
		        list = new List<U> ();
		        keyIndex.Add (key, list);
	        }
	        for (var i = 0; i < list.Count; i++) {
		        // Compares by reference, so only the exact instance is removed, and only its first
		        // occurrence, even if equal items share the key.
		        if ((object)item == (object)list [i]) {
			        list.RemoveAt (i);
			        break;
		        }
	        }
        }
        void OnContextDisposed(object sender, EventArgs e) {
            this.Dispose();
        }
        /// <summary>
        /// Only added and deleted items are handled; other change types, such as changed or moved
        /// items, leave the dictionary as it is.
        /// </summary>
        void OnListChanged(object sender, ListChangedEventArgs e) {
            if (e.ListChangedType==ListChangedType.ItemAdded) {
                AddToIndex ((U)bindingList.AddedItem);
            } else if (e.ListChangedType==ListChangedType.ItemDeleted) {
                RemoveFromIndex ((U)bindingList.RemovedItem);
            }
        }
    }
}
