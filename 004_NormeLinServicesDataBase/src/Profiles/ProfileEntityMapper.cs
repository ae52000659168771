using AutoMapper;
using NormeLin.Lib.Enums;
using NormeLin.Profiles;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Profiles;

public class ProfileEntityMapper : AutoMapper.Profile
{
    public ProfileEntityMapper()
    {
        // Each column is filled through GetNullableDoubleValue or GetNullableByteArrayValue for
        // one ProfileDim key, so adding a dimension means adding both an entry here and a matching
        // block in the reverse map below.
        CreateMap<global::NormeLin.Profiles.Profile, ProfileEntity>()
            .ForMember(entity => entity.Name, opt => opt.MapFrom(data => data.Name))
            .ForMember(entity => entity.Note,
                opt => opt.MapFrom(data => data.Description == null ? string.Empty : data.Description))
            .ForMember(entity => entity.MaximumScrap, opt => opt.MapFrom(data => data.MaximumScrap))
            .ForMember(entity => entity.UnitSystemId, opt => opt.MapFrom(data => data.ProfileDescription.Unit))
            .ForMember(entity => entity.CategoryId, opt => opt.MapFrom(data => data.ProfileDescription.Category))
            .ForMember(entity => entity.ADim, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.A)))
            .ForMember(entity => entity.BDim, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.B)))
            .ForMember(entity => entity.XDim, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.X)))
            .ForMember(entity => entity.YDim, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.Y)))
            .ForMember(entity => entity.SDim, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.S)))
            .ForMember(entity => entity.TDim, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.T)))
            .ForMember(entity => entity.TwistAngle, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.C)))
            .ForMember(entity => entity.RollRadius, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.R)))
            .ForMember(entity => entity.Exp, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.Exp)))
            .ForMember(entity => entity.LengthStep, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.LengthStep)))
            .ForMember(entity => entity.LengthStep2, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.LengthStep2)))
            .ForMember(entity => entity.LengthExtra, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.LengthExtra)))
            .ForMember(entity => entity.HeightDim, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.Height)))
            .ForMember(entity => entity.SectionArea, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.SectionArea)))
            .ForMember(entity => entity.Gauge, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.Gauge)))
            .ForMember(entity => entity.UnitWeightPerMeter, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.UnitWeightPerMeter)))
            .ForMember(entity => entity.RollingMargins, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.RollingMargins)))
            .ForMember(entity => entity.SmallRadius, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.SmallRadius)))
            .ForMember(entity => entity.Coeff, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableDoubleValue(ProfileDim.Coeff)))
            .ForMember(entity => entity.SerializedGeometry, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableByteArrayValue(ProfileDim.SerializedGeometry)))
            .ForMember(entity => entity.TwistStep, opt => opt.MapFrom(data =>
                data.ProfileDescription.GetNullableByteArrayValue(ProfileDim.TwistStep)))
            .ForMember(entity => entity.NestingTypeId, opt => opt.MapFrom(data =>
                ProfileHelper.GetNestingType(data.ProfileDescription.Category)))
            .ForMember(entity => entity.h, opt => opt.Ignore())
            .ForMember(entity => entity.EnableForBundle, opt => opt.Ignore())
            .ForMember(entity => entity.s, opt => opt.Ignore())
            .ForMember(entity => entity.hl, opt => opt.Ignore());

        // Only ProfileDescription is built by hand; the remaining members rely on AutoMapper's
        // name matching, and unit system, category and the note-to-description pair are not set in
        // this block.
        CreateMap<ProfileEntity, global::NormeLin.Profiles.Profile>()
            .ForMember(data => data.ProfileDescription, opt => opt.MapFrom((entity, data, _, _) => new()
            {
                ADim = new()
                {
                    Dim = ProfileDim.A,
                    Value = entity.ADim ?? 0
                },
                BDim = new()
                {
                    Dim = ProfileDim.B,
                    Value = entity.BDim ?? 0
                },
                XDim = new()
                {
                    Dim = ProfileDim.X,
                    Value = entity.XDim ?? 0
                },
                YDim = new()
                {
                    Dim = ProfileDim.Y,
                    Value = entity.YDim ?? 0
                },
                SDim = new()
                {
                    Dim = ProfileDim.S,
                    Value = entity.SDim ?? 0
                },
                TDim = new()
                {
                    Dim = ProfileDim.T,
                    Value = entity.TDim ?? 0
                },
                TwistAngle = new()
                {
                    Dim = ProfileDim.C,
                    Value = entity.TwistAngle
                },
                RollRadius = new()
                {
                    Dim = ProfileDim.R,
                    Value = entity.RollRadius
                },
                Exp = new()
                {
                    Dim = ProfileDim.Exp,
                    Value = entity.Exp
                },
                LengthStep = new()
                {
                    Dim = ProfileDim.LengthStep,
                    Value = entity.LengthStep
                },
                LengthStep2 = new()
                {
                    Dim = ProfileDim.LengthStep2,
                    Value = entity.LengthStep2
                },
                LengthExtra = new()
                {
                    Dim = ProfileDim.LengthExtra,
                    Value = entity.LengthExtra
                },
                Height = new()
                {
                    Dim = ProfileDim.Height,
                    Value = entity.HeightDim
                },
                SectionArea = new()
                {
                    Dim = ProfileDim.SectionArea,
                    Value = entity.SectionArea
                },
                Gauge = new()
                {
                    Dim = ProfileDim.Gauge,
                    Value = entity.Gauge
                },
                UnitWeightPerMeter = new()
                {
                    Dim = ProfileDim.UnitWeightPerMeter,
                    Value = entity.UnitWeightPerMeter
                },
                RollingMargins = new()
                {
                    Dim = ProfileDim.RollingMargins,
                    Value = entity.RollingMargins
                },
                SmallRadius = new()
                {
                    Dim = ProfileDim.SmallRadius,
                    Value = entity.SmallRadius
                },
                Coeff = new()
                {
                    Dim = ProfileDim.Coeff,
                    Value = entity.Coeff
                },
                SerializedGeometry = new()
                {
                    Dim = ProfileDim.SerializedGeometry,
                    Value = entity.SerializedGeometry ?? new byte[0]
                },
                TwistStep = new()
                {
                    Dim = ProfileDim.TwistStep,
                    Value = entity.TwistStep ?? new byte[0]
                }
            }));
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
}
