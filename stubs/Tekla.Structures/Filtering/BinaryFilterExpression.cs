// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    /// <summary>A column compared with a constant.</summary>
    [Serializable]
    public class BinaryFilterExpression : FilterExpression
    {
        private readonly DataFilterExpression left;
        private readonly int operatorType;
        private readonly ConstantFilterExpression right;

        private BinaryFilterExpression(DataFilterExpression left, int operatorType, ConstantFilterExpression right)
        {
            this.left = left;
            this.operatorType = operatorType;
            this.right = right;
        }

        public BinaryFilterExpression(NumericFilterExpression Left, NumericOperatorType Operator, NumericConstantFilterExpression Right) : this(Left, (int)Operator, Right) { }
        public BinaryFilterExpression(StringFilterExpression Left, StringOperatorType Operator, StringConstantFilterExpression Right) : this(Left, (int)Operator, Right) { }
        public BinaryFilterExpression(DateTimeFilterExpression Left, DateTimeOperatorType Operator, DateTimeConstantFilterExpression Right) : this(Left, (int)Operator, Right) { }
        public BinaryFilterExpression(BooleanFilterExpression Left, BooleanOperatorType Operator, BooleanConstantFilterExpression Right) : this(Left, (int)Operator, Right) { }

        internal override bool Evaluate(ModelObject o)
        {
            object value = left.GetValue(o);
            object constant = right.Value;
            if (value == null || constant == null)
                return false;
            if (value is string)
            {
                string text = (string)value, other = Convert.ToString(constant, System.Globalization.CultureInfo.InvariantCulture);
                switch ((StringOperatorType)operatorType)
                {
                    case StringOperatorType.IS_EQUAL: return text == other;
                    case StringOperatorType.IS_NOT_EQUAL: return text != other;
                    case StringOperatorType.CONTAINS: return text.Contains(other);
                    case StringOperatorType.NOT_CONTAINS: return !text.Contains(other);
                    case StringOperatorType.STARTS_WITH: return text.StartsWith(other, StringComparison.Ordinal);
                    case StringOperatorType.NOT_STARTS_WITH: return !text.StartsWith(other, StringComparison.Ordinal);
                    case StringOperatorType.ENDS_WITH: return text.EndsWith(other, StringComparison.Ordinal);
                    case StringOperatorType.NOT_ENDS_WITH: return !text.EndsWith(other, StringComparison.Ordinal);
                }
                return false;
            }
            int compare = value is DateTime ? ((DateTime)value).CompareTo(Convert.ToDateTime(constant)) :
                value is bool ? ((bool)value).CompareTo(Convert.ToBoolean(constant)) : Convert.ToDouble(value).CompareTo(Convert.ToDouble(constant));
            switch (operatorType)
            {
                case 1: return compare == 0;
                case 2: return compare != 0;
                case 5: case 15: return compare < 0;
                case 6: case 16: return compare <= 0;
                case 7: case 17: return compare > 0;
                case 8: case 18: return compare >= 0;
                case 3: return Convert.ToBoolean(value) || Convert.ToBoolean(constant);
                case 4: return Convert.ToBoolean(value) && Convert.ToBoolean(constant);
            }
            return false;
        }

        public override string ToString() { return left.GetType().Name + " " + operatorType + " " + Convert.ToString(right.Value, System.Globalization.CultureInfo.InvariantCulture); }
    }
}
