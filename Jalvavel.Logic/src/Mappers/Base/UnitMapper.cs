/*
 * Converts unit-of-measure records between IUnitDto and IUnit by assigning eight properties one to
 * one: Id, Name, Symbol, Category, Coefficient and the IsBaseUnit, IsMetricUnit and IsSystemUnit
 * flags. Null input yields null from every method. ToDto can also turn a list of units into a DTO
 * list in the same order, or into a dictionary keyed by unit Id. Both are built through the
 * single-unit Unit method.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class UnitMapper
    {
        internal static class ToPoco
        {
            /// <summary>
            /// Returns the IUnit interface but constructs a concrete Unit; null in gives null out.
            /// </summary>
            internal static IUnit UnitDto(IUnitDto unitDto)
            {
                IUnit Unit = null;

                if (unitDto != null)
                {
                    Unit = new Unit
                    {
                        Id = unitDto.Id,
                        Name = unitDto.Name,
                        Symbol = unitDto.Symbol,
                        Category = unitDto.Category,
                        IsBaseUnit = unitDto.IsBaseUnit,
                        IsMetricUnit = unitDto.IsMetricUnit,
                        Coefficient = unitDto.Coefficient,
                        IsSystemUnit = unitDto.IsSystemUnit
                    };
                }

                return Unit;
            }
        }


        internal static class ToDto
        {
            /// <summary>
            /// Its property set must match ToPoco.UnitDto, or a property assigned in only one
            /// direction would be lost on a round trip.
            /// </summary>
            internal static UnitDto Unit(IUnit unit)
            {
                UnitDto unitDto = null;

                if (unit != null)
                {
                    unitDto = new UnitDto
                    {
                        Id = unit.Id,
                        Name = unit.Name,
                        Symbol = unit.Symbol,
                        Category = unit.Category,
                        IsBaseUnit = unit.IsBaseUnit,
                        IsMetricUnit = unit.IsMetricUnit,
                        Coefficient = unit.Coefficient,
                        IsSystemUnit = unit.IsSystemUnit
                    };
                }

                return unitDto;
            }

            /// <summary>
            /// Null gives null, and an empty list gives an empty list. A null element becomes a
            /// null entry because Unit returns null for it.
            /// </summary>
            internal static List<IUnitDto> UnitList(List<IUnit> unitList)
            {
                List<IUnitDto> unitDtoList = null;

                if (unitList != null)
                {
                    unitDtoList = new List<IUnitDto>();

                    if (unitList.Count > 0)
                    {
                        foreach (IUnit unit in unitList)
                        {
                            unitDtoList.Add(UnitMapper.ToDto.Unit(unit));
                        }
                    }
                }

                return unitDtoList;
            }

            /// <summary>
            /// Keys each DTO by the source unit's Id through Dictionary.Add, so a repeated Id
            /// throws ArgumentException. For example, units with Ids 3, 7 and 3 fail on the third.
            /// Every element must be non-null, since its Id is read before Unit is called. Callers
            /// should look entries up by Id rather than rely on list order.
            /// </summary>
            internal static Dictionary<int, IUnitDto> UnitDictionary(List<IUnit> unitList)
            {
                Dictionary<int, IUnitDto> unitDtoList = null;

                if (unitList != null)
                {
                    unitDtoList = new Dictionary<int, IUnitDto>();

                    if (unitList.Count > 0)
                    {
                        foreach (IUnit unit in unitList)
                        {
                            unitDtoList.Add(unit.Id, UnitMapper.ToDto.Unit(unit));
                        }
                    }
                }

                return unitDtoList;
            }
        }
    }
}
