/*
 * Wraps a Tekla filter expression and exposes its IsEnable flag; it is the common base of binary
 * expressions and their collections.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TFilterExpression : TExpression, QuavoRio.Api.Filtering.IFilterExpression
    {
        /// <summary>
        /// With no wrapped expression, reading gives false and writing is ignored.
        /// </summary>
        public bool IsEnable
        {
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable = value;
            }
            get
            {
                if (obj == null)
                    return default;
                return ((global::Tekla.Structures.Filtering.FilterExpression)obj).IsEnable;
            }
        }

        protected TFilterExpression()
        {
            obj = null;
        }

        public TFilterExpression(object obj) : base(obj) { }
    }
}
