/*
 * Wraps a Tekla date-time filter expression passed in as an object, the left operand a date-time
 * TBinaryFilterExpression expects; the protected constructor leaves obj null.
 */
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public class TDateTimeFilterExpression : TDataFilterExpression, IDateTimeFilterExpression, Api.Filtering.IDataFilterExpression
    {
        protected TDateTimeFilterExpression() : base()
        {
        }

        public TDateTimeFilterExpression(object obj) : base(obj)
        {
        }
    }
}
