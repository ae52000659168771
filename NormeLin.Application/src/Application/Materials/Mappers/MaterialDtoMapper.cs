/*
 * Registers AutoMapper conversions between the material database types and the HTTP DTOs, in both
 * directions. Reading, a MaterialLink is flattened into a MaterialDto carrying its Data fields and
 * the codes from its code links; writing, a DataMaterialDto fills both the link and its nested
 * Material.
 */
using System.Linq;

using AutoMapper;

using NormeLin.HttpServices.Materials.Dto;
using NormeLin.Materials;
using NormeLin.Services.DataBase.MaterialCodeMats;
using NormeLin.Services.DataBase.MaterialCodes;
using NormeLin.Services.DataBase.Materials;

using static NormeLin.Services.DataBase.Materials.MaterialLink;
using ExpandLinks = NormeLin.Services.DataBase.Materials.MaterialLink.ExpandLinks;

namespace NormeLin.Application.Materials.Mappers;

public class MaterialDtoMapper : Profile
{
	public MaterialDtoMapper()
	{
		// Null source collections stay null instead of becoming empty, so a link whose
		// MaterialCodeMats is null yields null MaterialCodes.
		AllowNullCollections = true;

		CreateMap<ExpandLinks, HttpServices.MaterialTypes.Dto.MaterialExpandLinksDto>()
			.ConvertUsing((src, ctx) => src.AsEnum<HttpServices.MaterialTypes.Dto.MaterialExpandLinksDto>());
		CreateMap<HttpServices.MaterialTypes.Dto.MaterialExpandLinksDto, ExpandLinks>()
			.ConvertUsing((src, ctx) => src.AsEnum<ExpandLinks>());

		CreateMap<Material, MaterialDto>();
		// IncludeMembers takes the remaining fields from Data through the Material map above.
		CreateMap<MaterialLink, MaterialDto>()
			.IncludeMembers(x => x.Data)
			.ForMember(meta => meta.MaterialTypeId, opt => //meta - нужно чтобы не разрывать цепочки вызовов, чтобы pipline выглядел цельным
				opt.MapFrom(a => a.Data.MaterialTypeId != null ? a.Data.MaterialTypeId : null))
			.ForMember(meta => meta.MaterialCodes, opt =>
				opt.MapFrom(a => a.MaterialCodeMats != null
					? a.MaterialCodeMats.Select(x => x.MaterialCode).ToList()
					: null))
			;

		CreateMap<DataMaterialDto, Material>();
		// Data is built from the same source object through the DataMaterialDto to Material map.
		CreateMap<DataMaterialDto, MaterialLink>()
			.ForMember(dest => dest.Data, opt => opt.MapFrom(x => x))
			.ForMember(dest => dest.MaterialCodeIdList, opt => opt.MapFrom(x => x.MaterialCodeIds))
			;
	}

}
