/*
 * Relates UnitCategoryEntity to the UnitCategory enum solely through the generic DefaultEnumMapper
 * base, declaring no members.
 */
using NormeLin.Lib.Enums;
using NormeLin.Units;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Units;

public class UnitCategoryEntityMapper : DefaultEnumMapper<UnitCategoryEntity, UnitCategory>;
