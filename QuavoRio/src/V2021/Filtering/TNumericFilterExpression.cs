/*
 * Base wrapper for numeric filter expressions such as the part phase; the protected constructor
 * leaves obj for derived classes to set.
 */
#region imports

using QuavoRio.Api.Filtering;
using System;

#endregion

namespace QuavoRio.V2021.Filtering
{
    #region TNumericFilterExpression

    [Serializable]
    public class TNumericFilterExpression : TDataFilterExpression
        , INumericFilterExpression
    {
#region constructor

        ///
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        protected TNumericFilterExpression()
        {
        }

        /// <summary>
        /// Wraps an existing library numeric expression.
        /// </summary>
        public TNumericFilterExpression(object obj) : base(obj)
        {
        }

        #endregion
    }

#endregion
}
