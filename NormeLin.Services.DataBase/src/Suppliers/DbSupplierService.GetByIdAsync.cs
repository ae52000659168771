/*
 * Supplier lookups by id, with an optional check on the supplier type. GetByIdAsync reads one
 * entity from the repository and returns it only when no type is requested or the stored type
 * equals the requested one after mapping. Both GetAsync overloads lead to the same query: the int
 * overload wraps the id in a SupplierLink and hands it to the link overload. That overload puts
 * the single link in a collection and passes it to GetSuppliersAsync with every expand, property
 * and type option unchanged, so one id is fetched the same way as many.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.Services.DataBase.Suppliers
{
    public partial class DbSupplierService : BaseDbIdDomainService<
                                                        ISupplierRepository,
                                                        SupplierEntity,
                                                        SupplierLink>, IDbSupplierService
    {
        /// <inheritdoc/>
        public async Task<SupplierEntity?> GetByIdAsync(
                                            int id,
                                            CancellationToken cancellationToken,
                                            SupplierType? supplierType = null)
        {
            // The repository result may be null; the type check below lets a null result through
            // as null, so a missing supplier gives null without an error.
            var supplier = await Repository.GetById(id, cancellationToken);

            // if the supplier type is specified check if the supplier has the correct type
            if (supplier != null && supplierType != null && supplier.SupplierType != Mapper.Map<SupplierTypeEntity>(supplierType) )
            {
                // A supplier of the wrong type is dropped rather than reported, so the caller gets
                // the same null for a missing supplier and for a type mismatch. For example,
                // asking for an id whose stored type differs from the mapped supplierType returns
                // null even though the row exists. When supplierType is null the check is skipped
                // and any found supplier is kept.
                supplier = null;
            }

            // Returns the entity unchanged, or null in either of the two cases above.
            return supplier;
        }

        /// <inheritdoc/>
        public async Task<Result> GetAsync(
                                    int id,
                                    CancellationToken cancellationToken,
                                    SupplierLink.ExpandLinks? expandLinks = null,
                                    SupplierLink.AdditionalProperties? additionalProperties = null,
                                    SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null,
                                    AddressLink.AdditionalProperties? addressAdditionalProperties = null,
                                    ContactLink.AdditionalProperties? contactAdditionalProperties = null,
                                    SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null,
                                    SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null,
                                    SupplierType? supplierType = null)
        {
            // Wrapping the bare id in a link lets this overload reuse the link overload instead of
            // running its own query, so both give the same result shape.
            var stockArticle = new SupplierLink(id);
            // All options are forwarded in the same order they were received, and supplierType is
            // passed last so the type filter applies here too. ConfigureAwait(false) keeps the
            // continuation off the caller's synchronization context.
            return await GetAsync(stockArticle, cancellationToken, expandLinks,
                                                                   additionalProperties,
                                                                   supplierAddressExpandLinks,
                                                                   addressAdditionalProperties,
                                                                   contactAdditionalProperties,
                                                                   supplierToolingExpandLinks,
                                                                   supplierCompanyExpandLinks,
                                  supplierType).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<Result> GetAsync(
                                    SupplierLink stockArticle,
                                    CancellationToken cancellationToken,
                                    SupplierLink.ExpandLinks? expandLinks = null,
                                    SupplierLink.AdditionalProperties? additionalProperties = null,
                                    SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null,
                                    AddressLink.AdditionalProperties? addressAdditionalProperties = null,
                                    ContactLink.AdditionalProperties? contactAdditionalProperties = null,
                                    SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null,
                                    SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null,
                                    SupplierType? supplierType = null)
        {
            // execute supplier query
            return await GetSuppliersAsync([stockArticle],
                                           expandLinks,
                                           additionalProperties,
                                           supplierAddressExpandLinks,
                                           addressAdditionalProperties,
                                           contactAdditionalProperties,
                                           supplierToolingExpandLinks,
                                           supplierCompanyExpandLinks,
                                           cancellationToken,
                                           supplierType: supplierType);
        }
    }
}
