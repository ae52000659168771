/*
 * Vehicle kinds, tractor at 1 and trailer at 2, with no member at 0.
 */
namespace ZalneBex.Default.Enums;

public enum VehicleTypeEntity
{
	Tractor = 1,
	Trailer = 2,
}
