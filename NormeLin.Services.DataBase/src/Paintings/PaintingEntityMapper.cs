/*
 * Registers AutoMapper maps in both directions between domain paintings and stored entities, and
 * between entities and links.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Lib.Enums;
using NormeLin.Paintings;
using NormeLin.Services.DataBase.PaintingToolings;
using ZalneBex.Default.Entities.Common.Painting;

namespace NormeLin.Services.DataBase.Paintings;

public class PaintingEntityMapper : Profile
{
	public PaintingEntityMapper()
	{
		CreateMap<Painting, PaintingEntity>();

		CreateMap<PaintingEntity, Painting>();

		CreateMap<PaintingEntity, PaintingLink>()
			.ConvertUsing((c, __, _) => c.IntoPaintingLinkWithAllDetails());
		// Values come from the link's Data through IncludeMembers, and the id and audit fields are
		// ignored, so mapping onto an existing entity keeps them.
		CreateMap<PaintingLink, PaintingEntity>()
			.ForMember(e => e.Id, opt => opt.Ignore())
			.ForMember(e => e.CreationDate, opt => opt.Ignore())
			.ForMember(e => e.ModificationDate, opt => opt.Ignore())
			.ForMember(e => e.CreationUserId, opt => opt.Ignore())
			.ForMember(e => e.ModificationUserId, opt => opt.Ignore())
			.IncludeMembers(link => link.Data);
	}
}
