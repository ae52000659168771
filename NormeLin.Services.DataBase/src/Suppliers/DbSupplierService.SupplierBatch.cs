/*
 * Fills a supplier batch's cached lookup fields from the id sets it has already gathered, so later
 * steps can check references against these lists instead of querying row by row. Supplier-scoped
 * data is loaded first: existing suppliers, their address links and addresses, contacts, tooling
 * links and company links. The tooling links add ids to the shared tooling id set, so the tooling
 * fetch must come after them. Countries, address types and tooling load only when their id sets
 * are non-empty, while companies are always loaded in full.
 */
using AutoMapper;
using FluentValidation;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.DataBase.Countries;
using NormeLin.Services.DataBase.Currencies;
using NormeLin.Services.DataBase.AddressTypes;
using NormeLin.Services.DataBase.Toolings;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierTooling;
using NormeLin.Services.DataBase.DbSupplierAddresses; 
using NormeLin.Services.Landscape;
using ZalneBex.Core.General.FilterLists;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Country;
using ZalneBex.Default.Entities.Common.Currency;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.Tooling;
using NormeLin.Lib.Enums;                  

namespace NormeLin.Services.DataBase.Suppliers
{
    public partial class DbSupplierService : BaseDbIdDomainService<
        ISupplierRepository,
        SupplierEntity,
        SupplierLink>, IDbSupplierService
    {
        private sealed partial class SupplierBatch
        {
            /// <summary>
            /// The id sets must be filled before this call, since each fetch reads them as they
            /// stand.
            /// </summary>
            public async Task PreloadReferencedDataAsync()
            {
                // With no supplier ids, every supplier-dependent field keeps its prior value, and
                // tooling ids come only from what the set already held.
                if (supIdsToLoad.Count > 0)
                {
                    existingSupplierList = await owner.GetByIdsAsEntityList(supIdsToLoad, false, cancellationToken);

                    existingSupplierAddressList = await supplierAddressService.GetBySupplierIds(supIdsToLoad, cancellationToken);

                    // A null or empty link list skips the address fetch, so existingAddressList is
                    // then not reassigned.
                    if (existingSupplierAddressList?.Count > 0)
                    {
                        // Preload addresses
                        var adrIdsToLoad = existingSupplierAddressList.Select(suad => suad.AddressId).ToHashSet();
                        // Only addresses reachable through the supplier address links are loaded;
                        // the hash set collapses addresses shared by several links into one id.
                        existingAddressList = await addressService.GetByIdsAsEntityList(adrIdsToLoad, false, cancellationToken);
                    }

                    // Preload contacts
                    existingContactList = await contactService.GetByContactTypeIdsAsEntityList(supIdsToLoad, ContactType.Supplier, false, cancellationToken);


                    // Preload supplier tooling 
                    existingSupplierToolingDictionary = await supplierToolingService.GetBySupplierIdsAsDictionary(supIdsToLoad, false, cancellationToken);
                    // Flattens each supplier's tooling links into tooling ids, for example {5: [7,
                    // 9], 6: [9]} gives 7, 9, 9; a null dictionary gives null.
                    var tolIds = existingSupplierToolingDictionary?.SelectMany(suto => suto.Value.Select(tol => tol.ToolingId));

                    if (tolIds is not null && tolIds.Any())
                    {
                        // UnionWith drops duplicates, so the example above adds {7, 9} to any ids
                        // already requested.
                        tolIdsToLoad.UnionWith(tolIds);
                    }

                    // Preload supplier company
                    existingSupplierCompanyDictionary = await supplierCompanyService.GetBySupplierIdsAsDictionary(supIdsToLoad, false, cancellationToken);
                }


                // Preload countries
                if (ctyIdsToLoad.Count > 0)
                {
                    // The country, address type and tooling services are resolved through the
                    // owner, while the other services are used directly.
                    existingCountryList = await owner.GetService<IDbCountryService>().GetByIdsAsEntityList(ctyIdsToLoad, false, cancellationToken);
                }

                // Preload address types
                if (adtyIdsToLoad.Count > 0)
                {
                    existingAddressTypeList = await owner.GetService<IDbAddressTypeService>().GetByIdsAsEntityList(adtyIdsToLoad, false, cancellationToken);
                }

                // Preload tooling
                if (tolIdsToLoad.Count > 0)
                {
                    // This fetch covers both directly requested tooling ids and those found on
                    // existing supplier links.
                    existingToolingList = await owner.GetService<IDbToolingService>().GetByIdsAsEntityList(tolIdsToLoad, false, cancellationToken);
                }


                // Preload Company
                existingCompanyList = await owner.GetService<IDbCompanyService>().GetAllAsEntityList(false, cancellationToken);

            }
        }
    }
}
