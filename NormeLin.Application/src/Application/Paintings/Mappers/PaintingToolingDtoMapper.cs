/*
 * Configures AutoMapper conversions for painting tooling: the two expand-link enums convert into
 * each other through AsEnum, and a PaintingToolingLink flattens into a PaintingToolingDto by
 * reading its Data.
 */
using AutoMapper;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.PaintingToolings;
using NormeLin.Services.DataBase.PaintingToolings;
using static NormeLin.Services.DataBase.PaintingToolings.PaintingToolingLink;

namespace NormeLin.Application.Paintings.Mappers {
    public class PaintingToolingDtoMapper : Profile {
        public PaintingToolingDtoMapper() {
            // Null source collections stay null in the destination instead of becoming empty
            // collections.
            AllowNullCollections = true;

            CreateMap<ExpandLinks, PaintingToolingExpandLinksDto > ()
                .ConvertUsing(
                    (ExpandLinks src, PaintingToolingExpandLinksDto ctx) => src.AsEnum<PaintingToolingExpandLinksDto>()
                );

            CreateMap<PaintingToolingExpandLinksDto, ExpandLinks>()
                .ConvertUsing(
                    (PaintingToolingExpandLinksDto src, ExpandLinks ctx) => src.AsEnum<ExpandLinks>()
                );

            CreateMap<PaintingTooling, PaintingToolingDto>();

            // ToolingId is read explicitly from Data; IncludeMembers then fills the remaining
            // members from Data through the map configured for Data's type.
            CreateMap<PaintingToolingLink, PaintingToolingDto>()
                .ForMember(x => x.ToolingId, opt => opt.MapFrom(src => src.Data.ToolingId))
                .IncludeMembers(x => x.Data);
        }
    }
}
