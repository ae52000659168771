/*
 * An AutoMapper profile that maps a token query onto a User and converts between AuthenticatedUser
 * and the token response in both directions, renaming members whose names differ.
 */
using AutoMapper;
using GarteVia.Core.Users;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;

public class GetTokenMapper : Profile
{
    public GetTokenMapper()
    {
        // Only UserName needs an explicit rule; other members map by AutoMapper's same-name
        // convention.
        CreateMap<GetTokenQueryDto, User>()
            .ForMember(t => t.Name, opt => opt.MapFrom(f => f.UserName));
        
        // A null Application yields an empty string instead of a null Application name.
        CreateMap<AuthenticatedUser, GetTokenResponseDto>()
            .ForMember(t => t.UserGuid, opt => opt.MapFrom(f => f.Guid))
            .ForMember(t => t.UserName, opt => opt.MapFrom(f => f.Name))
            .ForMember(t => t.UserLogin, opt => opt.MapFrom(f => f.Login))
            .ForMember(t => t.UserId, opt => opt.MapFrom(f => f.Identifier))
            .ForMember(t => t.Application, opt => opt.MapFrom(f => f.Application != null ? f.Application.Name : string.Empty))
            .ForMember(t => t.ExpiresIn, opt => opt.MapFrom(f => f.AccessTokenExpiryTime));

        // Application is ignored because the response carries only its name, which cannot rebuild
        // the object.
        CreateMap<GetTokenResponseDto, AuthenticatedUser>()
            .ForMember(t => t.Guid, opt => opt.MapFrom(f => f.UserGuid))
            .ForMember(t => t.Name, opt => opt.MapFrom(f => f.UserName))
            .ForMember(t => t.Login, opt => opt.MapFrom(f => f.UserLogin))
            .ForMember(t => t.Identifier, opt => opt.MapFrom(f => f.UserId))
            .ForMember(t => t.Application, opt => opt.Ignore())
            .ForMember(t => t.AccessTokenExpiryTime, opt => opt.MapFrom(f => f.ExpiresIn));
    }
}
