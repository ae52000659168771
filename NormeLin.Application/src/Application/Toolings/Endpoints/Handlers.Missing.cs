using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.HttpServices.Toolings.Endpoints.GetAll;
using NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Toolings;

// Written for the build: the work of the tooling list handler (its base leaves the query's answer to it) and the
// tooling DTO maps, which no piece of this part holds.

namespace NormeLin.Application.Toolings.Endpoints.GetAll
{
    public partial class GetAllToolingHandler
    {
        /// <summary>
        /// The toolings of the company and correlation asked for (none given: every tooling), mapped to ToolingDto.
        /// </summary>
        protected override async Task<Result<ItemsResponseDto<ToolingDto>>> GetResult(GetAllToolingQueryDto query, CancellationToken cancellationToken)
            => (await DbService.GetAll(query.CompanyId, Mapper.Map<ToolingCorrelation?>(query.ToolingCorrelation), cancellationToken))
                .ToItemsResponseDto(Mapper.Map<ToolingDto>);
    }
}

namespace NormeLin.Application.Toolings.Mappers
{
    /// <summary>
    /// The service's links to ToolingDto (the id and audit columns from the link, a user id not stamped reading -1 as the
    /// DTO's default, the rest from its tooling), and the correlation check's answer to its response DTO.
    /// </summary>
    public class ToolingDtoMapper : Profile
    {
        public ToolingDtoMapper()
        {
            CreateMap<NormeLin.Toolings.Tooling, ToolingDto>();
            CreateMap<ToolingLink, ToolingDto>()
                .IncludeMembers(src => src.Data)
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id ?? 0))
                .ForMember(dest => dest.CreationDate, opt => opt.MapFrom(src => src.CreationDate ?? default))
                .ForMember(dest => dest.ModificationDate, opt => opt.MapFrom(src => src.ModificationDate ?? default))
                .ForMember(dest => dest.CreationUserId, opt => opt.MapFrom(src => src.CreationUserId ?? -1))
                .ForMember(dest => dest.ModificationUserId, opt => opt.MapFrom(src => src.ModificationUserId ?? -1));
            CreateMap<bool, GetHasToolingForCorrelationResponseDto>()
                .ConvertUsing(hasTooling => new GetHasToolingForCorrelationResponseDto(hasTooling));
        }
    }
}
