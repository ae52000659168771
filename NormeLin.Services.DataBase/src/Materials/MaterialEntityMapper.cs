using AutoMapper;
using NormeLin.Services.DataBase.MaterialTypes;
using ZalneBex.Default.Entities.Common.Material;


namespace NormeLin.Services.DataBase.Materials;


public class MaterialEntityMapper : Profile
{
    public MaterialEntityMapper()
    {
        CreateMap<NormeLin.Materials.Material, MaterialEntity>();
        CreateMap<MaterialEntity, NormeLin.Materials.Material>();

        // Built by hand so audit fields and the linked type come from the row, while Action starts
        // as None; the type is mapped through its own profile.
        CreateMap<MaterialEntity, MaterialLink>()
            .ConvertUsing((source, dest, context) =>
                new MaterialLink
                {
                    Action = DomainAction.None,
                    Id = source.Id,
                    Data = context.Mapper.Map<NormeLin.Materials.Material>(source),
                    CreationDate = source.CreationDate,
                    ModificationDate = source.ModificationDate,
                    CreationUserId = source.CreationUserId,
                    ModificationUserId = source.ModificationUserId,
                    MaterialType = context.Mapper.Map<MaterialTypeLink>(source.MaterialType)
                });


        // The key, audit columns and code collection are ignored, so mapping onto an existing row
        // leaves them as they were. IncludeMembers copies the remaining matching fields from Data.
        // MaterialTypeId is read from Data and becomes null when Data is null.
        CreateMap<MaterialLink, MaterialEntity>()
            .ForMember(entity => entity.Id,
                opt => opt.Ignore())
            .ForMember(entity => entity.CreationDate, 
                opt => opt.Ignore())
            .ForMember(entity => entity.ModificationDate, 
                opt => opt.Ignore())
            .ForMember(entity => entity.CreationUserId,
                opt => opt.Ignore())
            .ForMember(entity => entity.ModificationUserId, 
                opt => opt.Ignore())
            .ForMember(entity => entity.MaterialTypeId, 
                opt => opt.MapFrom(link => link.Data != null ? link.Data.MaterialTypeId : null))
            .ForMember(entity => entity.MaterialCodeMats, 
                opt => opt.Ignore())
            .IncludeMembers(link => link.Data);
    }
}
