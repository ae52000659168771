/*
 * Registers AutoMapper conversions between the domain profile types and their HTTP DTOs, in both
 * directions. Outbound, a ProfileLink is flattened through its Data profile into a ProfileDto.
 * Inbound, a DataProfileDto builds a Profile from its category and unit, fills its dimension
 * values, then sets section, weight and surface. The ProfileLink map wraps that same inbound map.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.Lib.Enums;
using NormeLin.Profiles;
using NormeLin.Services.DataBase.Profiles;
using Profile = NormeLin.Profiles.Profile;

namespace NormeLin.Application.Profiles.Mappers;

public class ProfileDtoMapper : AutoMapper.Profile
{
    public ProfileDtoMapper()
    {
        // Null source collections stay null instead of becoming empty ones.
        AllowNullCollections = true;
        
        // Both enum directions convert through AsEnum rather than by member mapping.
        CreateMap<ProfileLink.AdditionalProperties, ProfileAdditionalPropertiesDto>()
            .ConvertUsing((src, _) => src.AsEnum<ProfileAdditionalPropertiesDto>());
        
        CreateMap<ProfileAdditionalPropertiesDto, ProfileLink.AdditionalProperties>()
            .ConvertUsing((src, _) => src.AsEnum<ProfileLink.AdditionalProperties>());

        CreateMap<DoubleProfileDimValue, ProfileDimValueDto>();

        // The description is exposed as its dimension dictionary, and the category is sent as its
        // string name.
        CreateMap<Profile, ProfileDto>()
            .ConstructUsing(_ => new ProfileDto())
            .ForMember(dest => dest.ProfileDescription, opt => opt.MapFrom((src, _, _, _) => src.ProfileDescription.PropertyDimDictionary))
            .ForMember(dest => dest.Category, opt => opt.MapFrom(src => src.ProfileDescription.Category.ToString()))
            .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => src.ProfileDescription.Unit));

        // IncludeMembers applies the Profile-to-ProfileDto map to Data, so the link's own map only
        // adds the additional properties.
        CreateMap<ProfileLink, ProfileDto>()
            .IncludeMembers(src => src.Data)
            .ForMember(dest => dest.AdditionalProperties, opt => opt.MapFrom(src => src.GetAllAdditionalProperties()));

        // Category and unit are converted with the same mapper before construction, so the new
        // Profile already holds the description that the member map fills.
        CreateMap<DataProfileDto, Profile>()
            .ConstructUsing((src, ctx) => new Profile(ctx.Mapper.Map<ProfileCategory>(src.Category), ctx.Mapper.Map<UnitSystem>(src.Unit)))
            .ForMember(dest => dest.ProfileDescription, opt => opt.MapFrom((src, dest, _, ctx) =>
            {
                // Each DTO dimension key is mapped to ProfileDim, and its value and auto flag are
                // written into the existing description, which is returned as the same instance.
                foreach (var (dim, (value, auto)) in src.ProfileDescription)
                    dest.ProfileDescription.SetDoubleValue(ctx.Mapper.Map<ProfileDim>(dim), value, auto);
                return dest.ProfileDescription;
            }))
            .AfterMap((src, dest) =>
            {
                // The computed shape statistics are only fallbacks; each value the web request
                // supplies takes precedence over them.
                var (section, weight, surface) = dest.ProfileDescription.ComputeStat();
                // Order of precedence: explicit request value, then computed statistic, then 0. A
                // profile whose shape yields no statistic is still stored with zeros.
                dest.Section = src.Section ?? section ?? 0;
                // For example, a null request weight with a computed weight of 12.5 stores 12.5.
                dest.LinearWeight = src.LinearWeight ?? weight ?? 0;
                dest.LinearSurface = src.LinearSurface ?? surface ?? 0;
            });
        
        // Data goes through the DataProfileDto-to-Profile map, so the statistic fallbacks also
        // apply to links.
        CreateMap<DataProfileDto, ProfileLink>()
            .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src));
    }
}
