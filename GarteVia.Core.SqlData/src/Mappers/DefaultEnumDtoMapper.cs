using AutoMapper;

namespace GarteVia.Core.SqlData.Mappers
{
    /// <summary>
    /// Registers conversions in both directions among the DTO, library and model forms of one enum,
    /// six maps in all.
    /// </summary>
    public class DefaultEnumDtoMapper<TDto, TLib, TModel> : Profile
        where TDto : Enum
        where TLib : Enum
        where TModel : Enum
    {
        public DefaultEnumDtoMapper()
        {
            // Map model Enum to DTO Enum
            CreateMap<TModel, TDto>()
                .ConvertUsing((src, ctx) => src.AsEnum<TDto>());

            // Map DTO Enum to model Enum
            CreateMap<TDto, TModel>()
                .ConvertUsing((src, ctx) => src.AsEnum<TModel>());

            // Map model Enum to library Enum
            CreateMap<TModel, TLib>()
                .ConvertUsing((src, ctx) => src.AsEnum<TLib>());

            // Map library Enum to model Enum
            CreateMap<TLib, TModel>()
                .ConvertUsing((src, ctx) => src.AsEnum<TModel>());

            // Map library Enum to DTO Enum
            CreateMap<TLib, TDto>()
                .ConvertUsing((src, ctx) => src.AsEnum<TDto>());

            // Map DTO Enum to library Enum
            CreateMap<TDto, TLib>()
                .ConvertUsing((src, ctx) => src.AsEnum<TLib>());
        }
    }

    /// <summary>
    /// Generic mapper for simple enum-to-enum mappings (shared enums).
    /// </summary>
    public class DefaultEnumDtoMapper<TEnum1, TEnum2> : Profile where TEnum1 : Enum where TEnum2 : Enum
    {
        /// <summary>
        /// Two-way mapping between a pair of enums; each conversion goes through AsEnum, whose
        /// rules apply in both directions.
        /// </summary>
        public DefaultEnumDtoMapper()
        {
            CreateMap<TEnum1, TEnum2>()
                .ConvertUsing((src, ctx) => src.AsEnum<TEnum2>());

            CreateMap<TEnum2, TEnum1>()
                .ConvertUsing((src, ctx) => src.AsEnum<TEnum1>());
        }
    }
}
