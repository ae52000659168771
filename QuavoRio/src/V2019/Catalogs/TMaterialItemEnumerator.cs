/*
 * Adapts a Tekla 2019 material catalog enumerator to the neutral enumerator base by forwarding
 * every call to the wrapped object. Callers advance with MoveNext and then read Current. Current
 * yields the raw Tekla item, which TMaterialItem(object) can wrap.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TMaterialItemEnumerator Object
    [Serializable]
    public class TMaterialItemEnumerator : QuavoRio.Api.Catalogs.TMaterialItemEnumerator
    {
        #region Properties  
        public override object Current 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).Current;
                }
                
                // Current is the only member that copes with a missing enumerator; MoveNext, Reset
                // and GetSize throw NullReferenceException instead.
                return null;
            }
        }
		#endregion
        #region Constructor & Destructor
        /// <summary>
        /// TCatalogHandler.GetMaterialItems creates this around the Tekla enumerator it receives.
        /// </summary>
        public TMaterialItemEnumerator(object obj) : base(obj) { }
		#endregion
        #region Methods
        #region Methods - IEnumerator
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).Reset();
        }
        #endregion

        public override int GetSize()
        {
            return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).GetSize();
        }
        #endregion
    }
    #endregion
}
