/*
 * Stores ParameterType as a single-character column through an Entity Framework Core
 * ValueConverter. ConvertToChar handles writes and ConvertToParameterType handles reads.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ZalneBex.Default.Entities.Common.Parameter;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Converters;

internal static partial class ParameterConverter
{
	public static ValueConverter CreateParameterTypeToCharConverter()
	{
		return new ValueConverter<ParameterType, char>
		(
			v => ConvertToChar(v),
			v => ConvertToParameterType(v)
		);
	}

	/// <summary>
	/// Most codes are the member's first letter, but MinimumQuantity uses 'C' and Fix uses 'X'.
	/// Unlisted values throw ArgumentOutOfRangeException.
	/// </summary>
	private static char ConvertToChar(ParameterType value) => value switch
	{
		ParameterType.Bool => 'B',
		ParameterType.String => 'S',
		ParameterType.Double => 'D',
		ParameterType.Float => 'F',
		ParameterType.Int => 'I',
		ParameterType.Hour => 'H',
		ParameterType.Percentage => 'P',
		ParameterType.MinimumQuantity => 'C',
		ParameterType.Meter => 'M',
		ParameterType.Fix => 'X',
		_ => throw new ArgumentOutOfRangeException(nameof(value), $"Invalid value: {value}"),
	};
}
