/*
 * Part phase filter expression. Unlike the assembly phase, it derives from the numeric expression
 * wrapper, and its default constructor creates a Tekla PartFilterExpressions.Phase.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering.Categories.PartFilterExpressions;

namespace QuavoRio.V2019.Filtering.Categories.PartFilterExpressions
{
    #region TPhase Object
    [Serializable]
    public class TPhase : TNumericFilterExpression, IPhase
    {
        #region Constructor & Destructor   
        public TPhase() : base() { this.obj = new global::Tekla.Structures.Filtering.Categories.PartFilterExpressions.Phase(); }

        public TPhase(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
