/*
 * Assembly position number filter expression, derived from the string expression wrapper. The
 * default constructor creates a new Tekla AssemblyFilterExpressions.PositionNumber, and the other
 * constructor wraps a given object.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;

namespace QuavoRio.V2019.Filtering.Categories.AssemblyFilterExpressions
{
    #region TPositionNumber Object
    [Serializable]
    public class TPositionNumber : TStringFilterExpression, IPositionNumber
    {
        #region Constructor & Destructor   
        public TPositionNumber() : base() { this.obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.PositionNumber(); }

        public TPositionNumber(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
