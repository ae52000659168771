using AutoMapper;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.Paintings;
using NormeLin.Services.DataBase.Paintings;

namespace NormeLin.Application.Paintings.Mappers;

public class PaintingDtoMapper:Profile
{
    public PaintingDtoMapper()
    {
        // DTO -> Service    
        
        CreateMap<PaintingExpandLinksDto, PaintingLink.ExpandLinks>()
            .ConvertUsing((src, ctx) => src.AsEnum<PaintingLink.ExpandLinks>());
        
        // Service -> DTO

        CreateMap<Services.DataBase.Paintings.PaintingLink.ExpandLinks, PaintingExpandLinksDto>()
            .ConvertUsing((src, ctx) => src.AsEnum<PaintingExpandLinksDto>());
        
        // DataDto     
        
        CreateMap<DataPaintingDto, PaintingLink>() 
            .ForMember(c => c.Data, opt => opt.MapFrom(c => c));

        // Written here (as the treatment DTO mapper's): Painting <-> DataPaintingDto, Painting -> PaintingDto, and the link
        // to PaintingDto through its Data, which the handlers map with.
        CreateMap<Painting, DataPaintingDto>().ReverseMap();

        CreateMap<Painting, PaintingDto>().ReverseMap();

        CreateMap<PaintingLink, PaintingDto>()
            .IncludeMembers(s => s.Data);
    }
}
