/*
 * Maps the BackendApplication enum to fixed integers for Entity Framework Core storage, and maps
 * them back again. CreateBackendApplicationToIntConverter wraps the two private switch methods in
 * a ValueConverter. Writes go through ConvertToInt and reads go through ConvertToEnum.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ObvaTec.Enums;

namespace ZalneBex.Default.SqlData.Converters;

internal static class BackendApplicationConverter
{
	/// <summary>
	/// Returns the non-generic ValueConverter base type, so callers can apply it without naming the
	/// generic arguments.
	/// </summary>
	public static ValueConverter CreateBackendApplicationToIntConverter()
	{
		return new ValueConverter<BackendApplication, int>
		(
			v => ConvertToInt(v),
			v => ConvertToEnum(v)
		);
	}

	/// <summary>
	/// Each stored number is written out explicitly, so reordering enum members does not change
	/// what is saved. Any member not listed here throws.
	/// </summary>
	private static int ConvertToInt(BackendApplication value) => value switch
    {
		BackendApplication.AddressBackend => 0,
		BackendApplication.AutoNumbersBackend => 1,
		BackendApplication.AwaitingStateBackend => 2,
		BackendApplication.CalculationBackend => 3,
		BackendApplication.CustomerBackend => 4,
		BackendApplication.DeviceBackend => 5,
		BackendApplication.FabjobBackend => 6,
		BackendApplication.ItemBackend => 7,
		BackendApplication.ItemCategoryBackend => 8,
		BackendApplication.LocationRelationBackend => 9,
		BackendApplication.PageBackend => 10,
		BackendApplication.ParameterBackend => 11,
		BackendApplication.PhaseBackend => 12,
		BackendApplication.WarehouseBackend => 13,
		_ => throw new ArgumentOutOfRangeException(nameof(value), $"Invalid value: {value}"),
	};

    /// <summary>
    /// This must stay the exact inverse of ConvertToInt. For example, 6 reads back as
    /// FabjobBackend, and a column value outside 0 to 13 throws.
    /// </summary>
    private static BackendApplication ConvertToEnum(int value) => value switch
    {
		0 => BackendApplication.AddressBackend,
		1 => BackendApplication.AutoNumbersBackend,
		2 => BackendApplication.AwaitingStateBackend,
		3 => BackendApplication.CalculationBackend,
		4 => BackendApplication.CustomerBackend,
		5 => BackendApplication.DeviceBackend,
		6 => BackendApplication.FabjobBackend,
		7 => BackendApplication.ItemBackend,
		8 => BackendApplication.ItemCategoryBackend,
		9 => BackendApplication.LocationRelationBackend,
		10 => BackendApplication.PageBackend,
		11 => BackendApplication.ParameterBackend,
		12 => BackendApplication.PhaseBackend,
		13 => BackendApplication.WarehouseBackend,
		_ => throw new ArgumentOutOfRangeException(nameof(value), $"Invalid value: {value}"),
	};
}
