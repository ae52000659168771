/*
 * Part position number filter expression on the string branch. The default constructor creates a
 * Tekla PartFilterExpressions.PositionNumber, and the other constructor wraps an existing object.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;

namespace QuavoRio.V2019.Filtering.Categories.PartFilterExpressions
{
    #region TPositionNumber Object
    [Serializable]
    public class TPositionNumber : TStringFilterExpression, IPositionNumber
    {
        #region Constructor & Destructor   
        public TPositionNumber() : base() { this.obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.PositionNumber(); }

        public TPositionNumber(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
