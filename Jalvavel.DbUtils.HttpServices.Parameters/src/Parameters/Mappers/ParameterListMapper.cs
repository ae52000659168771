/*
 * AutoMapper map from a parameter list to its DTO, keying parameters by category text, then by
 * parameter name.
 */
using AutoMapper;
using Jalvavel.DbUtils.Parameters;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Mappers;

public class ParameterListMapper: Profile {
    public ParameterListMapper() {
        CreateMap< ParameterList, ParameterListDto >()
            .ForMember
            (
                dest => dest.Categories, 
                opt => opt.MapFrom
                ( 
                    src => src.Categories.ToDictionary
                    ( 
                        keySelector: cat => cat.Text,
                        elementSelector: cat => cat.Parameters.ToDictionary
                        ( 
                            keySelector: p => p.Name,
                            elementSelector: p => p
                        )
                    )
                )
            );
    }
}
