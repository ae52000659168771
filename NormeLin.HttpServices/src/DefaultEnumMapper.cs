/*
 * Registers AutoMapper conversions between enum types, each of which turns the source value into
 * the target enum through the AsEnum extension. The three-parameter profile, marked obsolete,
 * registers all six directed pairs among its three types. The two-parameter profile registers both
 * directions between its two types. A profile only takes effect once it is added to or found by
 * the AutoMapper configuration.
 */
using NormeLin.Lib;
using AutoMapper;

namespace NormeLin.HttpServices;

/// <summary>
/// Default enum mapper for DTO, Lib and Model
/// </summary>
/// <typeparam name="TDto"></typeparam>
/// <typeparam name="TModel"></typeparam>
[Obsolete("Can't map 3 in 1 file")]
public class DefaultEnumMapper<TDto, TLib, TModel> : Profile
    where TDto : Enum where TLib : Enum where TModel : Enum {
    public DefaultEnumMapper() {
        CreateMap<TModel, TDto>()
           .ConvertUsing((src, ctx) => src.AsEnum<TDto>());

        CreateMap<TDto, TModel>()
           .ConvertUsing((src, ctx) => src.AsEnum<TModel>());

        CreateMap<TModel, TLib>()
          .ConvertUsing((src, ctx) => src.AsEnum<TLib>());

        CreateMap<TLib, TModel>()
          .ConvertUsing((src, ctx) => src.AsEnum<TModel>());

        CreateMap<TLib, TDto>()
        .ConvertUsing((src, ctx) => src.AsEnum<TDto>());

        CreateMap<TDto, TLib>()
          .ConvertUsing((src, ctx) => src.AsEnum<TLib>());
    }
}

/// <summary>
/// Registering both directions in one profile lets either enum map to the other without a second
/// profile.
/// </summary>
public class DefaultEnumMapper<TEnum1, TEnum2> : Profile where TEnum1 : Enum where TEnum2 : Enum {
    public DefaultEnumMapper() {
        CreateMap<TEnum1, TEnum2>()
           .ConvertUsing((src, ctx) => src.AsEnum<TEnum2>());

        CreateMap<TEnum2, TEnum1>()
           .ConvertUsing((src, ctx) => src.AsEnum<TEnum1>());
    }
}
