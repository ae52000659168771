/*
 * Registers AutoMapper conversions between the painting tooling domain object, its database entity
 * and the link wrapper. Domain and entity map both ways by member names, while the link is built
 * by hand from the entity.
 */
using AutoMapper;
using NormeLin.Services.DataBase.Toolings;
using NormeLin.PaintingToolings;
using ZalneBex.Default.Entities.Common.PaintingTooling;

namespace NormeLin.Services.DataBase.PaintingToolings
{
	public class PaintingToolingEntityMapper: Profile 
	{
		#region Constructors

		public PaintingToolingEntityMapper()
		{
			CreateMap<PaintingTooling, PaintingToolingEntity>();
			CreateMap<PaintingToolingEntity, PaintingTooling>();

			// Data and Tooling are mapped through context.Mapper so they reuse the maps registered
			// here, and every link built is marked Fetched.
			CreateMap<PaintingToolingEntity, PaintingToolingLink>()
				.ConvertUsing((source, dest, context) => new PaintingToolingLink   { 
					Action = DomainAction.Fetched,
					Id = source.ToolingId,
					Data = context.Mapper.Map<PaintingTooling>(source),
					CreationDate = source.CreationDate,
					ModificationDate = source.ModificationDate,
					CreationUserId = source.CreationUserId,
					ModificationUserId = source.ModificationUserId,
					Tooling = context.Mapper.Map<ToolingLink>(source.Tooling),
				});
			// Audit fields are ignored, so this map never sets them on the entity; IncludeMembers
			// fills the other members from Data.
			CreateMap<PaintingToolingLink, PaintingToolingEntity>()
				.ForMember(sta => sta.CreationDate, opt => opt.Ignore())
				.ForMember(sta => sta.ModificationDate, opt => opt.Ignore())
				.ForMember(sta => sta.CreationUserId, opt => opt.Ignore())
				.ForMember(sta => sta.ModificationUserId, opt => opt.Ignore())
				.IncludeMembers(src => src.Data);
		}

		#endregion
	}
}
