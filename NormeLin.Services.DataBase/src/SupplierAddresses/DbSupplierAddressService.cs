/*
 * Prepares supplier-address link entities for adding or updating, reads them by supplier id,
 * removes them together with their addresses, and can fill in each link's address. Both prepare
 * methods route into one private method. It validates the domain object first, then checks the
 * arguments its mode needs, and maps onto a new or existing entity only when no validation entries
 * were recorded. The link-returning read passes the entity query and the address-expansion step to
 * the base GetAll as two delegates. Removal deletes the links first, then loads their distinct
 * address ids through the address service and removes those addresses.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions;
using GarteVia.Core.SqlData.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.SupplierAddresses;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.Services.DataBase.SupplierAddresses
{
	public class DbSupplierAddressService : BaseDbDomainService<ISupplierAddressRepository, SupplierAddressEntity, SupplierAddressLink>, IDbSupplierAddressService
	{
		private readonly ILogger<DbSupplierAddressService> _logger;
		private readonly IValidator<NormeLin.SupplierAddresses.SupplierAddress> _supplierAddressValidator;

		public DbSupplierAddressService(ILogger<DbSupplierAddressService> logger, IValidator<NormeLin.SupplierAddresses.SupplierAddress> supplierAddressValidator, ISupplierAddressRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider)
			: base(repository, mapper, unitOfWork, serviceProvider)
		{
			_logger = logger ?? throw new ArgumentNullException(nameof(logger));
			_supplierAddressValidator = supplierAddressValidator ?? throw new ArgumentNullException(nameof(supplierAddressValidator));
		}

		/// <inheritdoc/>
		public Result<PreparedEntity<SupplierAddressEntity>> PrepareSupplierAddressEntityForAdd(NormeLin.SupplierAddresses.SupplierAddress supplierAddressToPrepare, SupplierEntity supplier, AddressEntity address)
		{
			_logger.LogTrace("{methodName}({supplierAddressToPrepare})");
			return this._PrepareSupplierAddressEntity(supplierAddressToPrepare, false, null, supplier, address);
		}

		/// <inheritdoc/>
		public Result<PreparedEntity<SupplierAddressEntity>> PrepareSupplierAddressEntityForUpdate(NormeLin.SupplierAddresses.SupplierAddress supplierAddressToPrepare, SupplierAddressEntity existingSupplierAddress)
		{
			_logger.LogTrace("{methodName}({language})");
			return this._PrepareSupplierAddressEntity(supplierAddressToPrepare, true, existingSupplierAddress, null, null);
		}

		/// <summary>
		/// isUpdate decides which later arguments matter: existingSupplierAddress is required for
		/// update, while supplierForAdd and addressForAdd are required for add. The arguments of
		/// the other mode are ignored.
		/// </summary>
		private Result<PreparedEntity<SupplierAddressEntity>> _PrepareSupplierAddressEntity(
			NormeLin.SupplierAddresses.SupplierAddress supplierAddressToPrepare, 
			bool isUpdate, SupplierAddressEntity existingSupplierAddress,
			SupplierEntity supplierForAdd, 
			AddressEntity addressForAdd
		) {
			var preparedEntity = new PreparedEntity<SupplierAddressEntity>();
			// Validate domain entity
			var validationResult = DbSupplierService.ValidateDomain(this._supplierAddressValidator, supplierAddressToPrepare, preparedEntity.Validations);
			// A failed validation result ends preparation with its error; the Validations list
			// that was passed in is checked further down.
			if (validationResult.IsFailure)
			{
				return Result.Failure<PreparedEntity<SupplierAddressEntity>>(validationResult.Error);
			}
			if (isUpdate)
			{
				if (existingSupplierAddress == null)
				{
					// The argument-null error names the public update method rather than this
					// private one, so the failure points at the caller's entry point.
					return Result.Failure<PreparedEntity<SupplierAddressEntity>>(BaseDbServiceError.ArgumentNullError(nameof(existingSupplierAddress), nameof(PrepareSupplierAddressEntityForUpdate)));
				}
			}
			else
			{
				if (supplierForAdd == null)
				{
					return Result.Failure<PreparedEntity<SupplierAddressEntity>>(BaseDbServiceError.ArgumentNullError(nameof(supplierForAdd), nameof(PrepareSupplierAddressEntityForAdd)));
				}
				if (addressForAdd == null)
				{
					return Result.Failure<PreparedEntity<SupplierAddressEntity>>(BaseDbServiceError.ArgumentNullError(nameof(addressForAdd), nameof(PrepareSupplierAddressEntityForAdd)));
				}
			}
			// The null-argument checks above run before this, so a missing argument fails even
			// when validation entries exist. With entries present the result is still a success
			// but Entity stays unset, so callers must check Validations before using Entity.
			if (preparedEntity.Validations.Count != 0)
			{
				return Result.Success(preparedEntity);
			} 
			else if (isUpdate)
			{
				// The stored SupplierId and AddressId are copied onto the incoming object, so the
				// mapped entity keeps its existing keys whatever the caller sent.
				supplierAddressToPrepare.SupplierId = existingSupplierAddress.SupplierId;
				supplierAddressToPrepare.AddressId = existingSupplierAddress.AddressId;
				// This Map overload writes onto the existing entity instance instead of creating a
				// new one.
				preparedEntity.Entity = this.Mapper.Map(supplierAddressToPrepare, existingSupplierAddress);
			}
			else
			{
				// On add, supplier and address are attached as navigation objects after mapping
				// rather than set through their ids.
				preparedEntity.Entity = this.Mapper.Map<SupplierAddressEntity>(supplierAddressToPrepare);
				preparedEntity.Entity.Supplier = supplierForAdd;
				preparedEntity.Entity.Address = addressForAdd;
			}
			return Result.Success(preparedEntity);
		}

		/// <inheritdoc/>
		public async Task<IReadOnlyList<SupplierAddressEntity>> GetBySupplierIds(IEnumerable<int> supplierIds, CancellationToken cancellationToken = default)
		{
			_logger.LogTrace("{methodName}");

			// The key selector makes the repository match on SupplierId, so the ids passed in are
			// supplier ids, not link ids.
			return await this.Repository.GetByIds(supplierIds, t => t.SupplierId, cancellationToken);
		}

		/// <inheritdoc/>
		public async Task<Result<IReadOnlyList<SupplierAddressLink>>> GetBySupplierIds(IEnumerable<int> supplierIds, 
			SupplierAddressLink.ExpandLinks? expandLinks,
			Addresses.AddressLink.AdditionalProperties? addressAdditionalProperties = null, 
			CancellationToken cancellationToken = default
		)
		{
			this._logger.LogTrace("{methodName}");

			// The first delegate loads the entities; the second fills in addresses on the
			// resulting links.
			return await this.GetAll(
				async () => {
					return await this.GetBySupplierIds(supplierIds, cancellationToken);
				},
				async list => {
					return await this._AssignLinksAsync(
						list,
						expandLinks,
						addressAdditionalProperties,
						cancellationToken
					);
				},
				false,
				cancellationToken
			);
		}

		/// <inheritdoc/>
		public async Task RemoveWithExpand(IEnumerable<SupplierAddressEntity> supplierAddressToRemoveList, CancellationToken cancellationToken = default)
		{
			_logger.LogTrace("{methodName}");
			// A null or empty list does nothing, so no removal and no address lookup happen.
			if (supplierAddressToRemoveList != null && supplierAddressToRemoveList.Any())
            {
				await this.Repository.Remove(supplierAddressToRemoveList, cancellationToken);
				// Treat when addresses are now free for attach
				var addressService = this.GetService<IDbAddressService>();
				// ToHashSet removes duplicate ids; two links to address 7 produce a single lookup
				// for 7.
				var adrList = await addressService.GetByIdsAsEntityList(supplierAddressToRemoveList.Select(suad => suad.AddressId).ToHashSet(), cancellationToken:cancellationToken);
				if(adrList!=null && adrList.Count>0)
                {
					// Every address loaded for those ids is passed to Remove, after the links
					// themselves are already removed.
					await addressService.Remove(adrList, false, cancellationToken);
				}
			}
        }

		private async Task<Result> _AssignLinksAsync(IReadOnlyList<SupplierAddressLink> list, 
			SupplierAddressLink.ExpandLinks? expandLinks,
			Addresses.AddressLink.AdditionalProperties? addressAdditionalProperties = null,
			CancellationToken cancellationToken = default) {
			// With no expansion requested, or None, the list is returned untouched as a success.
			if (!expandLinks.HasValue || expandLinks.Value == SupplierAddressLink.ExpandLinks.None)
			{
				return await Task.FromResult(Result.Success());
			}
			if              (
				list == null || list.Count <= 0
			)
            {
				return await Task.FromResult(Result.Success());
			}
			List<ObvaTec.Errors.Error> errors = [];
			bool assignAddress = expandLinks.HasValue ? expandLinks.Value.HasFlag(SupplierAddressLink.ExpandLinks.Address) : false;
			var addressIds = new HashSet<int>();
			foreach (var item in list)
			{
				// Links with null Data or an AddressId of zero or below are left out of the
				// lookup.
				if(item.Data is { AddressId: >0 })
				{
					addressIds.Add(item.Data.AddressId);
				}
			}

			IReadOnlyList<Addresses.AddressLink> addresses = null;
			if (assignAddress)
			{
				var addressService = this.GetService<IDbAddressService>();
				Result<IReadOnlyList<Addresses.AddressLink>> addressResults = await addressService.GetByIds(addressIds, addressAdditionalProperties, cancellationToken);
				// Any entries placed in errors here are returned at the end as a validation
				// result.
				addresses = BaseDbDomainService<ISupplierAddressRepository, SupplierAddressEntity, SupplierAddressLink>.GetFromResult(addressResults, errors);
			}
			bool addressFound = addresses!=null ? addresses.Any():false;
			foreach (var supplierAddressLink in list)
			{
				// Each link gets the first loaded address with a matching Id, or null if none
				// matches. For example, with ids {3, 5} and only 3 found, the link pointing at 5
				// gets a null Address.
				if (assignAddress && addressFound && supplierAddressLink.Data is { AddressId: > 0 })
				{
					supplierAddressLink.Address = addresses?.FirstOrDefault(
						t=>t.Id == supplierAddressLink.Data .AddressId
					);
				}
			}
			// Lookup errors do not stop assignment: links are filled first, then the collected
			// errors are returned.
			if (errors.Count > 0)
			{
				return await Task.FromResult(ValidationResult.WithErrors([.. errors]));
			}
			return await Task.FromResult(Result.Success());
		}
	}
}
