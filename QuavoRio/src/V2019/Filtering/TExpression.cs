/*
 * Root of the Tekla 2019 filter expression wrappers. It stores the wrapped Tekla object in the
 * inherited obj field.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TExpression Object
    [Serializable]
    public abstract class TExpression : QuavoRio.Api.Filtering.TExpression
    {
        #region Constructor & Destructor   
        /// <summary>
        /// Starts with no object; derived constructors assign the Tekla object after this runs.
        /// </summary>
        protected TExpression() : base() { this.obj = null; }

        public TExpression(object obj) : base() { this.obj = obj; }
        #endregion
    }
    #endregion
}
