/*
 * Maps between CarriageModeEntity and CarriageMode; the empty body leaves all behaviour to
 * DefaultEnumMapper.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.VehicleClasses;

public class CarriageModeEntityMapper : DefaultEnumMapper<CarriageModeEntity,CarriageMode>
{
	
}
