/*
 * General filter expression wrapper; TFilter uses it directly when it hands back the expression it
 * holds. It adds the enable flag, which is forwarded to the wrapped Tekla FilterExpression. The
 * flag reads false and ignores writes when nothing is wrapped.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TFilterExpression Object
    [Serializable]
    public class TFilterExpression : TExpression, IFilterExpression
    {
        #region Properties  
        public bool IsEnable 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Filtering.FilterExpression)this.obj).IsEnable;
                }
                
                return false;
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Filtering.FilterExpression)this.obj).IsEnable = value;
                }
            }
        }
		#endregion
        #region Constructor & Destructor   
        /// <summary>
        /// Leaves obj null for subclasses, which assign the real Tekla object in their own
        /// constructors.
        /// </summary>
        protected TFilterExpression() : base() { this.obj = null; }
        public TFilterExpression(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
