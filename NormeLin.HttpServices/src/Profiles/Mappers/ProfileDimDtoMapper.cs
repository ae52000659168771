/*
 * Registers AutoMapper conversions in both directions between the ProfileDim enum and the
 * ProfileDimDto enum, pairing each named value one to one. The two directions treat values without
 * an arm differently: ProfileDim to DTO gives a null DTO, while DTO to ProfileDim gives
 * ProfileDim.Invalid. A value added to either enum needs an arm in both switches, or it falls
 * through to those fallbacks without any error.
 */
using AutoMapper;

using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Profiles;

namespace NormeLin.HttpServices.Profiles.Mappers;

public class ProfileDimDtoMapper : AutoMapper.Profile
{
    public ProfileDimDtoMapper()
    {
        // The target is nullable ProfileDimDto so that a value with no arm maps to null instead of
        // throwing; for example ProfileDim.Invalid has no arm here and becomes null, as does an
        // integer cast to ProfileDim outside the listed values.
        CreateMap<ProfileDim, ProfileDimDto?>()
            .ConvertUsing(
                (src, _) => src switch
                {
                    ProfileDim.A => ProfileDimDto.A,
                    ProfileDim.A1 => ProfileDimDto.A1,
                    ProfileDim.B => ProfileDimDto.B,
                    ProfileDim.B1 => ProfileDimDto.B1,
                    ProfileDim.C => ProfileDimDto.C,
                    ProfileDim.C1 => ProfileDimDto.C1,
                    ProfileDim.E => ProfileDimDto.E,
                    ProfileDim.E1 => ProfileDimDto.E1,
                    ProfileDim.Ex => ProfileDimDto.Ex,
                    ProfileDim.Ey => ProfileDimDto.Ey,
                    ProfileDim.H => ProfileDimDto.H,
                    ProfileDim.H1 => ProfileDimDto.H1,
                    ProfileDim.Prc => ProfileDimDto.Prc,
                    ProfileDim.Prc1 => ProfileDimDto.Prc1,
                    ProfileDim.R => ProfileDimDto.R,
                    ProfileDim.R1 => ProfileDimDto.R1,
                    ProfileDim.R2 => ProfileDimDto.R2,
                    ProfileDim.Tr => ProfileDimDto.Tr,
                    ProfileDim.Tr1 => ProfileDimDto.Tr1,
                    _ => null
                }
            );

        // Any DTO value with no arm, such as an integer cast to ProfileDimDto outside the listed
        // values, becomes ProfileDim.Invalid rather than causing an exception.
        CreateMap<ProfileDimDto, ProfileDim>()
            .ConvertUsing(
                (src, _) => src switch
                {
                    ProfileDimDto.A => ProfileDim.A,
                    ProfileDimDto.A1 => ProfileDim.A1,
                    ProfileDimDto.B => ProfileDim.B,
                    ProfileDimDto.B1 => ProfileDim.B1,
                    ProfileDimDto.C => ProfileDim.C,
                    ProfileDimDto.C1 => ProfileDim.C1,
                    ProfileDimDto.E => ProfileDim.E,
                    ProfileDimDto.E1 => ProfileDim.E1,
                    ProfileDimDto.Ex => ProfileDim.Ex,
                    ProfileDimDto.Ey => ProfileDim.Ey,
                    ProfileDimDto.H => ProfileDim.H,
                    ProfileDimDto.H1 => ProfileDim.H1,
                    ProfileDimDto.Prc => ProfileDim.Prc,
                    ProfileDimDto.Prc1 => ProfileDim.Prc1,
                    ProfileDimDto.R => ProfileDim.R,
                    ProfileDimDto.R1 => ProfileDim.R1,
                    ProfileDimDto.R2 => ProfileDim.R2,
                    ProfileDimDto.Tr => ProfileDim.Tr,
                    ProfileDimDto.Tr1 => ProfileDim.Tr1,
                    _ => ProfileDim.Invalid
                }
            );
    }
}
