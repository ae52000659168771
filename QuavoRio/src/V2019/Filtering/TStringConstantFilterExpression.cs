/*
 * Wraps a Tekla 2019 StringConstantFilterExpression made from a string value, or an existing Tekla
 * object.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TStringConstantFilterExpression Object
    [Serializable]
    public class TStringConstantFilterExpression : TDataFilterExpression, IStringConstantFilterExpression
    {
        #region Constructor & Destructor   
        /// <summary>
        /// A string argument binds here rather than to the object constructor, because string is
        /// the closer match.
        /// </summary>
        public TStringConstantFilterExpression(string Value) : base() { obj = new global::Tekla.Structures.Filtering.StringConstantFilterExpression(Value); }

        public TStringConstantFilterExpression(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
