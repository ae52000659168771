/*
 * Attaches value converters to BackendApplication, ProfileCategoryEntity and ParameterType
 * properties, with the method names pointing to int or char storage, taking each converter from
 * its factory in the SqlData converters. Every method throws ArgumentNullException on a null
 * builder before configuring anything, and returns the result of HasConversion so further property
 * configuration can be chained.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ObvaTec.Enums;
using ZalneBex.Default.Enums;
using ZalneBex.Default.SqlData.Converters;

namespace ZalneBex.Default.SqlData.Extensions;

public static class PropertyBuilderExtension
{
    public static PropertyBuilder<BackendApplication> SetBackendApplicationAsIntConverter(this PropertyBuilder<BackendApplication> builder)
    {
        if (builder is null)
            throw new ArgumentNullException(nameof(builder));
        return builder.HasConversion(BackendApplicationConverter.CreateBackendApplicationToIntConverter());
    }

    public static PropertyBuilder<ProfileCategoryEntity> SetProfileCategoryAsCharConverter(this PropertyBuilder<ProfileCategoryEntity> builder)
    {
        if (builder is null)
            throw new ArgumentNullException(nameof(builder));
        // Profile categories take their converter from ProfileConverter rather than from a
        // converter named for categories.
        return builder.HasConversion(ProfileConverter.CreateProfileCategoryToCharConverter());
    }

    public static PropertyBuilder<ParameterType> SetParameterTypeAsCharConverter(this PropertyBuilder<ParameterType> builder)
    {
        if (builder is null)
            throw new ArgumentNullException(nameof(builder));
        return builder.HasConversion(ParameterConverter.CreateParameterTypeToCharConverter());
    }
}
