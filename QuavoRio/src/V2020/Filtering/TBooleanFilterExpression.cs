/*
 * Wraps a Tekla boolean filter expression handed in as an object; the protected constructor leaves
 * obj null for subclasses to fill.
 */
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public class TBooleanFilterExpression : TDataFilterExpression, IBooleanFilterExpression, Api.Filtering.IDataFilterExpression
    {
        protected TBooleanFilterExpression() : base()
        {
        }

        public TBooleanFilterExpression(object obj) : base(obj)
        {
        }
    }
}
