using AutoMapper;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;
using Jalvavel.DbUtils.Parameters;
using Jalvavel.DbUtils.Parameters.Types;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class ParameterOptionsProfile : Profile
{
    public ParameterOptionsProfile()
    {
        // AvailableValues is ignored by the member mapping and filled only in AfterMap, so the
        // ordered list is not overwritten.
        this.CreateMap<ChoiceListParameterOptions, ChoiceListParameterOptionsDto>()
            .ForMember(dest => dest.AvailableValues, opt => opt.Ignore())
            .AfterMap((src, dest, context) =>
            {
                // Values are sorted by their Order before mapping, so clients receive the choice
                // list in display order, not source order.
                dest.AvailableValues = src.AvailableValues.OrderBy(v => v.Order).Select(v => context.Mapper.Map<ChoiceListValueDto>(v)).ToList();
            });
        // Each concrete options class is dispatched to its own DTO map; an options kind not listed
        // maps to null rather than throwing.
        this.CreateMap<IParameterOptions, ParameterOptionsDto>()
            .ConvertUsing((src, v, context) => src switch
            {
                IntParameterOptions invalue => context.Mapper.Map<IntParameterOptionsDto>(invalue),
                DoubleParameterOptions dvalue => context.Mapper.Map<DoubleParameterOptionsDto>(dvalue),
                TextParameterOptions svalue => context.Mapper.Map<TextParameterOptionsDto>(svalue),
                PasswordParameterOptions pvalue => context.Mapper.Map<PasswordParameterOptionsDto>(pvalue),
                FileParameterOptions fvalue => context.Mapper.Map<FileParameterOptionsDto>(fvalue),
                FolderParameterOptions ffvalue => context.Mapper.Map<FolderParameterOptionsDto>(ffvalue),
                ChoiceListParameterOptions cvalue => context.Mapper.Map<ChoiceListParameterOptionsDto>(cvalue),
                _ => null
            });
    }
}
