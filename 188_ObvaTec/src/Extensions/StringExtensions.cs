using ObvaTec.Tools;

namespace ObvaTec.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Defers choosing the value to StringIf, which receives the string and the condition.
    /// </summary>
    public static StringIf If(this string trueValue, bool predicate)
    {
        return new StringIf(trueValue, predicate);
    }

    /// <summary>
    /// Returns trueValue when predicate holds, otherwise falseValue.
    /// </summary>
    public static string If(this string trueValue, bool predicate, string falseValue)
    {
        return predicate
            ? trueValue
            : falseValue;
    }
}
