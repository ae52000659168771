using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace ZalneBex.Core.SqlData.Converters;

/// <summary>
/// Stores a nullable enum as a nullable byte; null stays null both ways.
/// </summary>
internal sealed class NullableByteToEnumConverter<TEnum>() : ValueConverter<TEnum?, byte?>(
    v => v.HasValue ? (byte?)Convert.ToByte(v.Value) : null,
    v => v.HasValue ? (TEnum?)(TEnum)Enum.ToObject(typeof(TEnum), v.Value) : null)
    where TEnum : struct, Enum;
