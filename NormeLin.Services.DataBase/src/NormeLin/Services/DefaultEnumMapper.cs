/*
 * AutoMapper profile that converts values in both directions between two enum types, using AsEnum
 * for each conversion.
 */
using System;
using AutoMapper;

namespace NormeLin.Services;

public class DefaultEnumMapper<TEnum1, TEnum2> : Profile
    where TEnum1 : Enum
    where TEnum2 : Enum
{
    public DefaultEnumMapper()
    {
        CreateMap<TEnum1, TEnum2>().ConvertUsing((src, ctx) => src.AsEnum<TEnum2>());
        CreateMap<TEnum2, TEnum1>().ConvertUsing((src, ctx) => src.AsEnum<TEnum1>());
    }
}
