/*
 * Two-way AutoMapper conversion between the double parameter type and its DTO, copying Value, Min,
 * Max and Step by hand.
 */
using AutoMapper;
using Jalvavel.DbUtils.Parameters.Types;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class ParameterDoubleTypeMapper: Profile {
    public ParameterDoubleTypeMapper() {
        CreateMap< ParameterDoubleType, ParameterDoubleTypeDto >()
        .ConvertUsing( ( src, dest ) => {
            // Fills the object AutoMapper passes in when mapping onto an existing one; otherwise
            // dest is null and a new one is made.
            dest ??= new ParameterDoubleTypeDto();
            dest.Value = src.Value;
            dest.Min = src.Min;
            dest.Max = src.Max;
            dest.Step = src.Step;
            return dest;
        } ); 
        
        // ConvertUsing skips member mapping, so new members are copied only if listed.
        CreateMap< ParameterDoubleTypeDto, ParameterDoubleType >()
        .ConvertUsing( ( src, dest ) => {
            dest ??= new ParameterDoubleType();
            dest.Value = src.Value;
            dest.Min = src.Min;
            dest.Max = src.Max;
            dest.Step = src.Step;
            return dest;
        } ); 
    }
}
