/*
 * Assembly phase filter expression, placed under the string branch of the expression hierarchy.
 * The default constructor wraps a new Tekla AssemblyFilterExpressions.Phase, and the other
 * constructor wraps an existing object.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering.Categories.AssemblyFilterExpressions;

namespace QuavoRio.V2019.Filtering.Categories.AssemblyFilterExpressions
{
    #region TPhase Object
    [Serializable]
    public class TPhase : TStringFilterExpression, IPhase
    {
        #region Constructor & Destructor   
        public TPhase() : base() { this.obj = new global::Tekla.Structures.Filtering.Categories.AssemblyFilterExpressions.Phase(); }

        public TPhase(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
