/*
 * ListByCompany returns the suppliers of one company and one supplier type straight from the
 * repository. AutoMapper converts the library SupplierType to the entity type before the query.
 * The repository's result, null included, is passed back unchanged.
 */
using AutoMapper;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService
{
	public async Task<IReadOnlyList<SupplierEntity>?> ListByCompany(
		int? companyId, NormeLin.Lib.Enums.SupplierType? supplierType, CancellationToken cancellationToken = default,
		SupplierLink.ExpandLinks? expandLinks = null,
		SupplierLink.AdditionalProperties? additionalProperties = null,
		SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null,
		AddressLink.AdditionalProperties? addressAdditionalProperties = null,
		ContactLink.AdditionalProperties? contactAdditionalProperties = null,
		SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null,
		SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null)
	{
		// A null companyId becomes 0 through GetValueOrDefault, so the query then asks for company
		// 0 instead of failing.
		return await Repository.GetByCompany(companyId.GetValueOrDefault(), Mapper.Map<SupplierTypeEntity>(supplierType), cancellationToken);
	}
}
