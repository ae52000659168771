/*
 * Registers AutoMapper maps from each options kind to its DTO, plus a map from the options
 * interface that picks the concrete DTO map by runtime type. The parameter mapper's options
 * conversion targets that interface-level DTO, so a value held as the interface still comes out as
 * its concrete DTO.
 */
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
        // The choice-list options map stands once, in ChoiceListParameterOptionsMapper. The other options kinds map
        // member by member (the double type by name).
        this.CreateMap<IntParameterOptions, IntParameterOptionsDto>();
        this.CreateMap<DoubleParameterOptions, DoubleParameterOptionsDto>();
        this.CreateMap<TextParameterOptions, TextParameterOptionsDto>();
        this.CreateMap<PasswordParameterOptions, PasswordParameterOptionsDto>();
        this.CreateMap<FileParameterOptions, FileParameterOptionsDto>();
        this.CreateMap<FolderParameterOptions, FolderParameterOptionsDto>();
        // Switch arms are tried in order against the runtime type, so a type derived from one
        // listed earlier would take that earlier arm; any other implementation falls to the last
        // arm and yields null.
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
