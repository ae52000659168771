/*
 * Base wrapper for Tekla Structures filter expressions, exposing only the enabled flag of the
 * library FilterExpression held in obj.
 */
#region  imports

using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using System;

#endregion

namespace QuavoRio.V2021.Filtering
{
    #region TFilterExpression

    [Serializable]
    public class TFilterExpression : TExpression
        , IFilterExpression
    {
#region proerties

        public bool IsEnable
        {
            get
            {
                // Reads false and ignores writes while obj is null.
                return obj != null
                    ? ((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable
                    : false;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable = value;
            }
        }

        #endregion

        #region constructor

        ///
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        protected TFilterExpression(){obj = null;}

        /// <summary>
        /// TFilter's FilterExpression getter uses this constructor to wrap the library expression
        /// it reads.
        /// </summary>
        public TFilterExpression(object obj) : base(obj) { }

        #endregion
    }

#endregion
}
