using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// The base class for all filter expressions that return a non-boolean value. This means that these filter expressions cannot be used in the filters themselves but can be cast to a boolean filter expression by using e.g. comparison operators, i.e. all data filter expressions.
    /// </summary>
[Serializable]public abstract class TDataFilterExpression : TExpression, IDataFilterExpression
    {
        /// <summary>
        /// Initializes a new instance of the DataFilterExpression class.
        /// </summary>
        protected TDataFilterExpression() : base() { }
        /// <summary>
        /// Initializes a new instance of the DataFilterExpression class.
        /// </summary>
        /// <param name="obj"></param>
        public TDataFilterExpression(Object obj) : base(obj) { }
    }
}
