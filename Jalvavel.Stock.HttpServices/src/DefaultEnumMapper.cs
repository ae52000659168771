/*
 * Registers an AutoMapper profile that maps two enum types to each other in both directions,
 * converting each source value with AsEnum.
 */
using AutoMapper;
using ObvaTec;

namespace Jalvavel.Stock.HttpServices;

public class DefaultEnumMapper<TEnum1, TEnum2> : Profile
    where TEnum1 : Enum
    where TEnum2 : Enum
{
    public DefaultEnumMapper()
    {
        this.CreateMap<TEnum1, TEnum2>().ConvertUsing((src, _) => src.AsEnum<TEnum2>());
        this.CreateMap<TEnum2, TEnum1>().ConvertUsing((src, _) => src.AsEnum<TEnum1>());
    }
}
