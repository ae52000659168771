/*
 * String layer of the data expression wrappers, adding no members. Phase and position number
 * categories derive from it.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TStringFilterExpression Object
    [Serializable]
    public class TStringFilterExpression : TDataFilterExpression, IStringFilterExpression
    {
        #region Constructor & Destructor   
        protected TStringFilterExpression() : base() { }
        
        public TStringFilterExpression(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
