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

    /// <summary>
    /// Parses the member name into the enum type T; an unknown name throws ArgumentException.
    /// </summary>
    public static T AsEnum<T>(this string value) where T : Enum
    {
        return (T)Enum.Parse(typeof(T), value);
    }

    /// <summary>
    /// Parses the member name into the enum type T, or returns defaultValue when it is no member.
    /// </summary>
    public static T AsEnum<T>(this string value, T defaultValue) where T : Enum
    {
        try
        {
            return (T)Enum.Parse(typeof(T), value);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
}
