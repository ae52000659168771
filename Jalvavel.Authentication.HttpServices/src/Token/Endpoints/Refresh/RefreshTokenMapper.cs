/*
 * AutoMapper profile that maps an authenticated user to a refresh-token response, taking ExpiresIn
 * from the access token's expiry time.
 */
using AutoMapper;
using GarteVia.Core.Users;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh
{
    public class RefreshTokenMapper : Profile
    {
        public RefreshTokenMapper()
        {
            CreateMap<AuthenticatedUser, RefreshTokenResponseDto>()
                .ForMember(dest => dest.ExpiresIn, opt => opt.MapFrom(src => src.AccessTokenExpiryTime));
        }
    }
}
