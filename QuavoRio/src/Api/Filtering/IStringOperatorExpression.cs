/*
 * Operator codes for building filter expressions, grouped by the kind of value compared: joins
 * between expressions, numbers, booleans, strings and date-times.
 */
namespace QuavoRio.Api.Filtering
{
    public enum BinaryFilterOperatorType
    {
        BOOLEAN_OR = 0,
        BOOLEAN_AND = 1,
        EMPTY = 2
    }

    public enum NumericOperatorType
    {
        /// <summary>
        /// IS_EQUAL and IS_NOT_EQUAL use 1 and 2 in the numeric, boolean, string and date-time
        /// enums alike, while every other code is unique across those four enums.
        /// </summary>
        IS_EQUAL = 1,
        IS_NOT_EQUAL = 2,
        SMALLER_THAN = 5,
        SMALLER_OR_EQUAL = 6,
        GREATER_THAN = 7,
        GREATER_OR_EQUAL = 8
    }

    public enum BooleanOperatorType
    {
        IS_EQUAL = 1,
        IS_NOT_EQUAL = 2,
        BOOLEAN_OR = 3,
        BOOLEAN_AND = 4
    }

    public enum StringOperatorType
    {
        IS_EQUAL = 1,
        IS_NOT_EQUAL = 2,
        CONTAINS = 9,
        NOT_CONTAINS = 10,
        STARTS_WITH = 11,
        NOT_STARTS_WITH = 12,
        ENDS_WITH = 13,
        NOT_ENDS_WITH = 14
    }

    public enum DateTimeOperatorType
    {
        IS_EQUAL = 1,
        IS_NOT_EQUAL = 2,
        EARLIER_THAN = 15,
        EARLIER_OR_EQUAL = 16,
        LATER_THAN = 17,
        LATER_OR_EQUEL = 18
    }
}
