/*
 * Exposes a host ClipPlaneCollection through the ICollection-style members of
 * Api.Model.UI.TClipPlaneCollection. The protected default constructor leaves obj null. The three
 * properties then report an empty, unsynchronized collection with no SyncRoot. CopyTo and
 * GetEnumerator cast obj directly and need a wrapped collection. Elements are not wrapped: the
 * enumerator and CopyTo hand back the host's own objects.
 */
using System;
using IEnumerator = System.Collections.IEnumerator;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model.UI
{
    [Serializable()]
    public class TClipPlaneCollection : Api.Model.UI.TClipPlaneCollection
    {
        #region constructors

        #region is default constructor

        protected TClipPlaneCollection()
        {
            // Reachable only from derived types; with obj null, Count reads 0 and IsSynchronized
            // reads false.
            this.obj = null;
        }
        #endregion

        public TClipPlaneCollection(object obj) : base(obj)
        {

        }

        #endregion

        #region public methods
        
        #region gets the number of elements contained in the system.collections.icollection

        public override int Count
        {
            get
            {
                if (this.obj == null) return 0; return ((TS.UI.ClipPlaneCollection)this.obj).Count;
            }
        }

        #endregion

        #region gets a value indicating whether access to the system.collections.icollection is synchronized (thread safe)

        public override bool IsSynchronized
        {
            get
            {
                if (this.obj == null) return false; return ((TS.UI.ClipPlaneCollection)this.obj).IsSynchronized;
            }
        }

        #endregion

        #region gets an object that can be used to synchronize access to the system.collections.icollection

        public override object SyncRoot
        {
            get
            {
                if (this.obj == null) return null; return ((TS.UI.ClipPlaneCollection)this.obj).SyncRoot;
            }
        }
        #endregion

        #region copies the entire system.collections.icollection to a compatible one-dimensional system.array, starting at the specified index of the target array

        /// <summary>
        /// array and index are passed to the host unchanged, so the host's own bounds and type
        /// checks decide what is copied or thrown.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((TS.UI.ClipPlaneCollection)this.obj).CopyTo(array, index);
        }

        #endregion

        #region returns an enumerator that iterates through a collection

        public override IEnumerator GetEnumerator()
        {
            // Returns the host enumerator itself, so Current yields host objects rather than Api
            // wrappers.
            return ((TS.UI.ClipPlaneCollection)this.obj).GetEnumerator();
        }
        #endregion
        #endregion
    }
}
