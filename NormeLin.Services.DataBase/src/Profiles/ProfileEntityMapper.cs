/*
 * Converts profiles between the domain model, where each dimension sits in a ProfileDescription
 * keyed by ProfileDim, and the flat ProfileEntity row, where each dimension has its own nullable
 * column. The same conversions also serve the ProfileLink wrapper. Going from profile to entity,
 * GetDouble and GetBytes read one typed dim value per column. Going from entity to profile, a
 * converter builds the profile and stores each non-null column with SetDouble or SetBytes. Both
 * ProfileLink maps reuse these two maps, one through IncludeMembers and one through the context
 * mapper, so a change to the profile maps carries over to links.
 */
using AutoMapper;
using NormeLin.Lib.Enums;
using NormeLin.Profiles;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Profiles;

/// <summary>
/// The base class is written as AutoMapper.Profile because the imported NormeLin.Profiles namespace
/// also has a Profile type, which is also why the domain type is written with global:: throughout.
/// </summary>
public class ProfileEntityMapper : AutoMapper.Profile
{
    /// <summary>
    /// AutoMapper takes these maps when this profile is added to its configuration. The two
    /// ProfileLink maps only work if the two Profile maps sit in the same configuration, since they
    /// map Data and the whole entity through them.
    /// </summary>
    public ProfileEntityMapper()
    {
        // Each length column is filled from the dim of the same name in the description (null where the
        // description holds no value for it), the geometry and image columns from the byte-array dims.
        CreateMap<global::NormeLin.Profiles.Profile, ProfileEntity>()
            .ForMember(entity => entity.Description,
                opt => opt.MapFrom(data => data.Description == null ? string.Empty : data.Description))
            .ForMember(entity => entity.Unit, opt => opt.MapFrom(data => data.ProfileDescription.Unit.AsEnum<UnitSystemEntity>()))
            .ForMember(entity => entity.Category, opt => opt.MapFrom(data => data.ProfileDescription.Category.AsEnum<ProfileCategoryEntity>()))
            .ForMember(entity => entity.H, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.H)))
            .ForMember(entity => entity.H1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.H1)))
            .ForMember(entity => entity.B, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.B)))
            .ForMember(entity => entity.C, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.C)))
            .ForMember(entity => entity.A, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.A)))
            .ForMember(entity => entity.A1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.A1)))
            .ForMember(entity => entity.E, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.E)))
            .ForMember(entity => entity.R, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.R)))
            .ForMember(entity => entity.B1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.B1)))
            .ForMember(entity => entity.C1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.C1)))
            .ForMember(entity => entity.E1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.E1)))
            .ForMember(entity => entity.R1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.R1)))
            .ForMember(entity => entity.R2, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.R2)))
            .ForMember(entity => entity.Ex, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.Ex)))
            .ForMember(entity => entity.Ey, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.Ey)))
            .ForMember(entity => entity.Tr, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.Tr)))
            .ForMember(entity => entity.Tr1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.Tr1)))
            .ForMember(entity => entity.Prc, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.Prc)))
            .ForMember(entity => entity.Prc1, opt => opt.MapFrom(data => GetDouble(data, ProfileDim.Prc1)))
            .ForMember(entity => entity.Geometry, opt => opt.MapFrom(data => GetBytes(data, ProfileDim.Geometry)))
            .ForMember(entity => entity.Image, opt => opt.MapFrom(data => GetBytes(data, ProfileDim.Image)));

        // The profile is built for the entity's category and unit system; each column that holds a value
        // becomes the value of its dim.
        CreateMap<ProfileEntity, global::NormeLin.Profiles.Profile>()
            .ConvertUsing((entity, _, _) =>
            {
                // Category and unit go into the constructor, while the scalar properties are
                // copied as they stand. SetDouble and SetBytes index ProfileDescription without a
                // null check, so the profile built here must already carry a description.
                var profile = new global::NormeLin.Profiles.Profile(entity.Category.AsEnum<ProfileCategory>(), entity.Unit.AsEnum<UnitSystem>())
                {
                    Name = entity.Name,
                    Description = entity.Description,
                    MaximumScrap = entity.MaximumScrap,
                    LinearWeight = entity.LinearWeight,
                    LinearSurface = entity.LinearSurface,
                    Section = entity.Section
                };
                // Each call stores a dim only when its column holds a value. For example, H =
                // 120.0 becomes a DoubleProfileDimValue for H with Value 120.0, while a null H1
                // leads to no write into the description.
                SetDouble(profile, ProfileDim.H, entity.H);
                SetDouble(profile, ProfileDim.H1, entity.H1);
                SetDouble(profile, ProfileDim.B, entity.B);
                SetDouble(profile, ProfileDim.C, entity.C);
                SetDouble(profile, ProfileDim.A, entity.A);
                SetDouble(profile, ProfileDim.A1, entity.A1);
                SetDouble(profile, ProfileDim.E, entity.E);
                SetDouble(profile, ProfileDim.R, entity.R);
                SetDouble(profile, ProfileDim.B1, entity.B1);
                SetDouble(profile, ProfileDim.C1, entity.C1);
                SetDouble(profile, ProfileDim.E1, entity.E1);
                SetDouble(profile, ProfileDim.R1, entity.R1);
                SetDouble(profile, ProfileDim.R2, entity.R2);
                SetDouble(profile, ProfileDim.Ex, entity.Ex);
                SetDouble(profile, ProfileDim.Ey, entity.Ey);
                SetDouble(profile, ProfileDim.Tr, entity.Tr);
                SetDouble(profile, ProfileDim.Tr1, entity.Tr1);
                SetDouble(profile, ProfileDim.Prc, entity.Prc);
                SetDouble(profile, ProfileDim.Prc1, entity.Prc1);
                // Geometry and Image follow the same rule with byte-array values, so a null column
                // leaves those dims as the constructor left them.
                SetBytes(profile, ProfileDim.Geometry, entity.Geometry);
                SetBytes(profile, ProfileDim.Image, entity.Image);
                return profile;
            });
        // Flattens the link by mapping its Data profile through the map above; the key, audit
        // dates and user ids are ignored so that mapping a link onto an existing record leaves
        // those columns as the database holds them.
        CreateMap<ProfileLink, ProfileEntity>()
            .IncludeMembers(entity => entity.Data)
            .ForMember(d => d.Id, opt => opt.Ignore())
            .ForMember(d => d.CreationDate, opt => opt.Ignore())
            .ForMember(d => d.ModificationDate, opt => opt.Ignore())
            .ForMember(d => d.CreationUserId, opt => opt.Ignore())
            .ForMember(d => d.ModificationUserId, opt => opt.Ignore());

        // The whole link is built in one converter, so the profile map is reached through the
        // context mapper; any setting on individual ProfileLink members would be bypassed.
        CreateMap<ProfileEntity, ProfileLink>()
            .ConvertUsing((source, dest, context) => new ProfileLink
            {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<global::NormeLin.Profiles.Profile>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId
            });
    }

    /// <summary>
    /// Returns null when the profile has no description, or when the dim's value is not a
    /// DoubleProfileDimValue (including when GetValue returns null). Such dims become null columns
    /// rather than making the map fail.
    /// </summary>
    private static double? GetDouble(global::NormeLin.Profiles.Profile profile, ProfileDim dim)
        => profile.ProfileDescription?.GetValue(dim) is DoubleProfileDimValue value ? value.Value : null;

    /// <summary>
    /// Same pattern for byte arrays. A dim holding any other kind of value yields null here, so
    /// each column only takes values of its own kind.
    /// </summary>
    private static byte[]? GetBytes(global::NormeLin.Profiles.Profile profile, ProfileDim dim)
        => profile.ProfileDescription?.GetValue(dim) is ByteArrayProfileDimValue value ? value.Value : null;

    /// <summary>
    /// Builds a fresh value and a fresh description for the dim and assigns them through the
    /// indexer, replacing whatever the description held for that dim.
    /// </summary>
    private static void SetDouble(global::NormeLin.Profiles.Profile profile, ProfileDim dim, double? value)
    {
        // A null column means no stored value, so the dim is not written at all rather than stored
        // as an empty entry.
        if (value is not null)
            profile.ProfileDescription[dim] = new DoubleProfileDimValue(new DoubleProfileDimDescription(dim)) { Value = value.Value };
    }

    private static void SetBytes(global::NormeLin.Profiles.Profile profile, ProfileDim dim, byte[]? value)
    {
        // As in SetDouble, null skips the write; otherwise the given array itself becomes the
        // dim's Value.
        if (value is not null)
            profile.ProfileDescription[dim] = new ByteArrayProfileDimValue(new ByteArrayProfileDimDescription(dim)) { Value = value };
    }
}
