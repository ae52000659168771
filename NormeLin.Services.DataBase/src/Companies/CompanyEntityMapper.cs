/*
 * Registers AutoMapper conversions between Company data, the stored CompanyEntity and the
 * CompanyLink wrapper; the link maps reuse the plain Company maps to nest Data and to flatten it
 * back.
 */
namespace NormeLin.Services.DataBase.Companies;

using AutoMapper;
using NormeLin.Companies;
using ZalneBex.Default.Entities.Common.Company;

public class CompanyEntityMapper : Profile
{
	/// <summary>
	/// Entity-to-link always marks the result as Fetched, while link-to-entity takes fields only
	/// from Data and leaves Id and audit values untouched on the entity.
	/// </summary>
	public CompanyEntityMapper()
	{
		// Data -> Entity
		CreateMap<Company, CompanyEntity>();

		// Entity -> Data
		CreateMap<CompanyEntity, Company>();

		// Entity -> Link
		CreateMap<CompanyEntity, CompanyLink>()
			.ConvertUsing((source, dest, context) =>
				new CompanyLink
				{
					Action = DomainAction.Fetched,
					Id = source.Id,
					Data = context.Mapper.Map<Company>(source),
					CreationDate = source.CreationDate,
					ModificationDate = source.ModificationDate,
					CreationUserId = source.CreationUserId,
					ModificationUserId = source.ModificationUserId,
				});

		// Link -> Entity
		CreateMap<CompanyLink, CompanyEntity>()
			.ForMember(e => e.Id, opt => opt.Ignore()) // Keine IDs aus Links
			.ForMember(e => e.CreationDate, opt => opt.Ignore())
			.ForMember(e => e.ModificationDate, opt => opt.Ignore())
			.ForMember(e => e.CreationUserId, opt => opt.Ignore())
			.ForMember(e => e.ModificationUserId, opt => opt.Ignore())
			.IncludeMembers(e => e.Data);
	}
}
