/*
 * Numeric layer of the data expression wrappers, with no members of its own. Part phase and other
 * numeric categories derive from it.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TNumericFilterExpression Object
    [Serializable]
    public class TNumericFilterExpression : TDataFilterExpression, INumericFilterExpression
    {
        #region Constructor & Destructor   
        protected TNumericFilterExpression() : base() { }

        public TNumericFilterExpression(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
