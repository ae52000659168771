/*
 * Sets obj for the V2020 filter types: null from the protected constructor and the given object
 * from the public one.
 */
using Tekla.Structures.Filtering;

namespace QuavoRio.V2020.Filtering
{
    [System.Serializable]
    public abstract class TExpression : Api.Filtering.TExpression
    {
        protected TExpression() : base() { obj = null; }
            public TExpression(object obj) { this.obj = obj; }
        }
    }
