using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace ZalneBex.Core.SqlData.Converters;

/// <summary>
/// Stores a nullable enum as a nullable char; null stays null both ways.
/// </summary>
internal sealed class NullableCharToEnumConverter<TEnum>() : ValueConverter<TEnum?, char?>(
    v => v.HasValue ? (char?)Convert.ToInt32(v.Value) : null,
    v => v.HasValue ? (TEnum?)(TEnum)Enum.ToObject(typeof(TEnum), (int)v.Value) : null)
    where TEnum : struct, Enum;
