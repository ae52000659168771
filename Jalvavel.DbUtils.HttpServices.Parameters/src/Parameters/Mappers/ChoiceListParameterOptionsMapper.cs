/*
 * AutoMapper profile that maps choice-list options and their values to DTOs, so the options DTO
 * always lists its available values sorted by Order.
 */
using AutoMapper;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.Parameters.Types;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class ChoiceListParameterOptionsMapper : Profile
{
    public ChoiceListParameterOptionsMapper()
    {
        AllowNullCollections = true;

        CreateMap<ChoiceListValue, ChoiceListValueDto>();
        
        CreateMap<ChoiceListParameterOptions, ChoiceListParameterOptionsDto>()
            .ForMember(dto => dto.AvailableValues, opt => opt.Ignore())
            .AfterMap((src, dest, context) =>
            {
                // AvailableValues is ignored above so this step alone fills it, converting each
                // ordered value through the ChoiceListValue map.
                dest.AvailableValues = src.AvailableValues.OrderBy(v => v.Order).Select(v => context.Mapper.Map<ChoiceListValueDto>(v)).ToList();
            });           
    }
}
