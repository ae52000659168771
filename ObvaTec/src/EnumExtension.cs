using ObvaTec.Extensions;

/// <summary>
/// Provides extension methods for enumeration values.
/// </summary>
public static class EnumExtension
{
    /// <summary>
    /// Converts an <see cref="Enum"/> to the enum type <typeparamref name="T"/> by parsing its string representation.
    /// </summary>
    /// <typeparam name="T">The target enum type.</typeparam>
    /// <param name="enumToConvert">The enum value to convert.</param>
    /// <returns>The enum value of type <typeparamref name="T"/> corresponding to the conversion.</returns>
    /// <remarks>
    /// This method delegates to <see cref="StringExtensions.AsEnum{T}(string)"/> which is expected to throw or
    /// otherwise handle conversion failures as defined by the string extension implementation.
    /// </remarks>
    public static T AsEnum<T> (this Enum enumToConvert) where T : Enum
    {
        // Conversion goes by member name, not numeric value, so a source member must have a
        // same-named member in T; how a missing name is handled depends on the string extension.
        return enumToConvert.ToString().AsEnum<T>();
    }

    /// <summary>
    /// Converts an <see cref="Enum"/> to the enum type <typeparamref name="T"/> by parsing its string representation,
    /// returning <paramref name="defaultValue"/> on parse failure.
    /// </summary>
    /// <typeparam name="T">The target enum type.</typeparam>
    /// <param name="enumToConvert">The enum value to convert.</param>
    /// <param name="defaultValue">The value to return if parsing fails.</param>
    /// <returns>The parsed enum value of type <typeparamref name="T"/> or <paramref name="defaultValue"/> if parsing fails.</returns>
    public static T AsEnum<T> (this Enum enumToConvert, T defaultValue) where T : Enum
    {
        // Matching is by name as in the overload above; any parse failure yields defaultValue
        // instead of propagating.
        return enumToConvert.ToString().AsEnum(defaultValue);
    }
}
