/*
 * Wraps a library StringConstantFilterExpression that carries a fixed string value for use in
 * filter expressions.
 */
#region imports

#endregion

using QuavoRio.Api.Filtering;
using System;

namespace QuavoRio.V2021.Filtering
{
    #region TStringConstantFilterExpression

    [Serializable]
    public class TStringConstantFilterExpression : TDataFilterExpression
        , IStringConstantFilterExpression
    {
        /// <summary>
        /// The string goes to the library constructor unchanged; this wrapper does no checks on it.
        /// </summary>
        public TStringConstantFilterExpression(string Value)
        {
            obj = new global::Tekla.Structures.Filtering.StringConstantFilterExpression(Value);
        }

        public TStringConstantFilterExpression(object obj) : base(obj)
        {
        }
    }

    #endregion
}
