/*
 * AutoMapper profile that turns a parameter collection into its DTO: global parameters carry over
 * as Global, and company lists become a dictionary keyed by company id.
 */
using AutoMapper;
using Jalvavel.DbUtils.Parameters;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class ParameterCollectionMapper: Profile {
    public ParameterCollectionMapper() {
        // IncludeBase reuses the ParameterList map, including its categories dictionary, so only
        // the Name override from CompanyName is added here.
        CreateMap< CompanyParameterList, ParameterListDto > ()
            .IncludeBase< ParameterList, ParameterListDto >()
            .ForMember( dest => dest.Name, opt => opt.MapFrom( src => src.CompanyName ) );
        
        CreateMap< ParameterCollection, ParameterCollectionDto >()
            .ForMember( dest => dest.Global, opt => opt.MapFrom( src => src.GlobalParameters ) )
            .ForMember
            (
                dest => dest.Companies, 
                opt => opt.MapFrom
                ( 
                    src => src.CompanyParameters.ToDictionary
                    ( 
                        keySelector: cp => cp.CompanyId,
                        elementSelector: cp => cp
                    )
                )
            );
    }
}
