/*
 * Adapts a Tekla 2019 profile catalog enumerator to the neutral enumerator base by forwarding each
 * call to the wrapped object. It also exposes the SelectInstances flag of the Tekla enumerator,
 * which can be set before iterating. Callers advance with MoveNext and read Current, which yields
 * the raw Tekla profile item.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TProfileItemEnumerator Object
    [Serializable]
    public class TProfileItemEnumerator : QuavoRio.Api.Catalogs.TProfileItemEnumerator
    {
        #region Properties  
        public override object Current 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).Current;
                }
                
                // Current returns null when nothing is wrapped; MoveNext, Reset and GetSize throw
                // NullReferenceException instead.
                return null;
            }
        }
        /// <summary>
        /// Forwarded as-is to the Tekla enumerator. With nothing wrapped it reads as false and
        /// writes are dropped, so the flag cannot be stored ahead of wrapping.
        /// </summary>
        public override bool SelectInstances 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).SelectInstances;
                }
                
                return false;
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).SelectInstances = value;
                }
            }
        }
		#endregion
        #region Constructor & Destructor
        /// <summary>
        /// TCatalogHandler builds this from three different profile queries, so the same wrapper
        /// type covers all of them.
        /// </summary>
        public TProfileItemEnumerator(object obj) : base(obj) { }
		#endregion
        #region Methods
        #region Methods - IEnumerator
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).Reset();
        }
        #endregion

        public override int GetSize()
        {
            return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).GetSize();
        }
        #endregion
    }
    #endregion
}
