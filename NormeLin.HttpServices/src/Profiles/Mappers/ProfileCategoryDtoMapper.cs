/*
 * Registers a conversion between ProfileCategoryDto and ProfileCategory by deriving from
 * DefaultEnumMapper, adding no members of its own.
 */
using AutoMapper;

using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Profiles.Mappers;

#region snippet1

public class ProfileCategoryDtoMapper : DefaultEnumMapper<ProfileCategoryDto, ProfileCategory>
{
    #region Constructor

    public ProfileCategoryDtoMapper() { }

    #endregion
}

#endregion
