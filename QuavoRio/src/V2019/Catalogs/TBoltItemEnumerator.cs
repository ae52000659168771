/*
 * Adapts a Tekla 2019 bolt catalog enumerator to the neutral enumerator base by forwarding each
 * call to the wrapped object. As with any IEnumerator, callers call MoveNext before reading
 * Current. Current returns the raw Tekla item, which the TBoltItem(object) constructor can wrap.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TBoltItemEnumerator Object
    [Serializable]
    public class TBoltItemEnumerator : QuavoRio.Api.Catalogs.TBoltItemEnumerator
    {
        #region Properties  
        public override object Current 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).Current;
                }
                
                // Only Current tolerates a missing enumerator; MoveNext, Reset and GetSize throw
                // NullReferenceException in that case.
                return null;
            }
        }
		#endregion
        #region Constructor & Destructor
        /// <summary>
        /// TCatalogHandler.GetBoltItems builds this around the Tekla enumerator it receives. There
        /// is no parameterless constructor.
        /// </summary>
        public TBoltItemEnumerator(object obj) : base(obj) { }
		#endregion
        #region Methods
        #region Methods - IEnumerator
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).Reset();
        }
        #endregion

        public override int GetSize()
        {
            return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).GetSize();
        }
        #endregion
    }
    #endregion
}
