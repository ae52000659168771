/*
 * Abstract base for the data-side filter types; its constructors only forward to TExpression,
 * which sets obj to null or to the given object.
 */
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public abstract class TDataFilterExpression : TExpression, Api.Filtering.IDataFilterExpression
    {
        protected TDataFilterExpression() : base()
        {
        }

        public TDataFilterExpression(object obj) : base(obj)
        {
        }
    }
}
