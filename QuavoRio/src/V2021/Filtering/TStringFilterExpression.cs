/*
 * Base wrapper for string-valued filter expressions, which the assembly phase and position-number
 * wrappers extend.
 */
#region imports

using QuavoRio.Api.Filtering;
using System;

#endregion

namespace QuavoRio.V2021.Filtering
{
    #region TStringFilterExpression

    [Serializable]
    public class TStringFilterExpression : TDataFilterExpression
        , IStringFilterExpression
    {
#region constructor

        ///
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        protected TStringFilterExpression()
        { }

        /// <summary>
        /// Wraps an existing library string expression without creating a new one.
        /// </summary>
        public TStringFilterExpression(object obj) : base(obj) { }

        #endregion
    }

#endregion
}
