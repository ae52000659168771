/*
 * AutoMapper conversions between MaterialType, MaterialTypeEntity and MaterialTypeLink; both link
 * maps rely on the two plain maps above them.
 */
using AutoMapper;
using NormeLin.Lib.Enums;
using NormeLin.MaterialTypes;
using ZalneBex.Default.Entities.Common.MaterialType;

namespace NormeLin.Services.DataBase.MaterialTypes;

public class MaterialTypeEntityMapper : Profile {
	public MaterialTypeEntityMapper() {
		this.CreateMap<MaterialType, MaterialTypeEntity>();
		this.CreateMap<MaterialTypeEntity, MaterialType>();
        
		// Built by hand: Data reuses the entity-to-MaterialType map, Id and audit fields are
		// copied, and Action is DomainAction.Nothing.
		this.CreateMap<MaterialTypeEntity, MaterialTypeLink>()
			.ConvertUsing((source, dest, context) => new MaterialTypeLink {
				Action = DomainAction.Nothing,
				Id = source.Id,
				Data = context.Mapper.Map<MaterialType>(source),
				CreationDate = source.CreationDate,
				ModificationDate = source.ModificationDate,
				CreationUserId = source.CreationUserId,
				ModificationUserId = source.ModificationUserId,
			});
		// Id and audit fields are never taken from the link; IncludeMembers fills the rest from
		// Data through the MaterialType-to-entity map.
		this.CreateMap<MaterialTypeLink, MaterialTypeEntity>()
			.ForMember(x => x.Id, opt => opt.Ignore())
			.ForMember(x => x.CreationDate, opt => opt.Ignore())
			.ForMember(x => x.ModificationDate, opt => opt.Ignore())
			.ForMember(x => x.CreationUserId, opt => opt.Ignore())
			.ForMember(x => x.ModificationUserId, opt => opt.Ignore())
			.IncludeMembers(m => m.Data);

	}}
