/*
 * AutoMapper profile that turns a domain parameter into its DTO, mapping type and options through
 * other registered maps and reading value and parent-enable state by method call.
 */
using AutoMapper;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class ParameterMapper : Profile
{
    public ParameterMapper ()
    {
        // Sub-parameters go through this same map, so the whole tree converts recursively, keyed
        // by each sub-parameter's name; duplicate names make ToDictionary throw.
        this.CreateMap<DbUtils.Parameters.IParameter, ParameterDto>()
            .ConvertUsing((src, v, context) => new ParameterDto(
                context.Mapper.Map<ParameterTypeDto>(src.Type),
                src.Description,
                src.Enabled,
                src.GetValue(),
                src.GetParentEnableValue(),
                context.Mapper.Map<ParameterOptionsDto>(src.GetOptions()),
                src.SubParameters.ToDictionary(p => p.Name, p => context.Mapper.Map<ParameterDto>(p))));
    }
}
