using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace ZalneBex.Core.SqlData.Converters;

/// <summary>
/// Stores a nullable enum as a nullable int; null stays null both ways.
/// </summary>
internal sealed class NullableIntToEnumConverter<TEnum>() : ValueConverter<TEnum?, int?>(
    v => v.HasValue ? (int?)Convert.ToInt32(v.Value) : null,
    v => v.HasValue ? (TEnum?)(TEnum)Enum.ToObject(typeof(TEnum), v.Value) : null)
    where TEnum : struct, Enum;
