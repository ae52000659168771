// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    /// <summary>An expression of a collection and how it joins the next one.</summary>
    [Serializable]
    public class BinaryFilterExpressionItem
    {
        public FilterExpression FilterExpression { get; private set; }
        public BinaryFilterOperatorType BinaryFilterItemOperatorType { get; private set; }

        public BinaryFilterExpressionItem(FilterExpression FilterExpression) : this(FilterExpression, BinaryFilterOperatorType.BOOLEAN_AND) { }

        public BinaryFilterExpressionItem(FilterExpression FilterExpression, BinaryFilterOperatorType BinaryFilterItemOperatorType)
        {
            this.FilterExpression = FilterExpression;
            this.BinaryFilterItemOperatorType = BinaryFilterItemOperatorType;
        }
    }
}
