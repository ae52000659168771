/*
 * AutoMapper profile that turns id/label tuples and lists of dashboard cards into DTOs. The list
 * map converts each element through the card map, so these maps only work when registered together
 * in the same configuration.
 */
using System.Collections.Generic;
using AutoMapper;
using Jalvavel.Analysis.HttpServices.Dashboards.Dto;
using Jalvavel.Analysis.Dashboards;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Mappers
{
    public class DashboardDtoMapper : Profile
    {
        public DashboardDtoMapper()
        {
            CreateMap<(int, string), EntityDto>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Item1))
                .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Item2));

            // Tuple items map by position, so (3, "A", 1) gives Id 3, Label "A" and ParentId 1,
            // and swapping tuple items silently swaps the fields.
            CreateMap<(int, string, int), ProjectEntityDto>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Item1))
                .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Item2))
                .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.Item3));

            CreateMap<DashboardCard, DashboardCardDto>()
                .ForMember(dest => dest.Projects, opt => opt.MapFrom(src => src.Projects));

            // The whole list is the source for DashboardCards, with each element converted by the
            // card map above.
            CreateMap<List<DashboardCard>, DashboardsDto>()
                .ForMember(dest => dest.DashboardCards, opt => opt.MapFrom(src => src));
        }
    }
}
