/*
 * Turns incoming supplier links into add, update and remove lists for suppliers, addresses,
 * supplier-address links, contacts, toolings and companies, then passes them all to SaveSupplier,
 * which commits with one SaveChangesAsync. Save handles one link. SaveList and SaveExcel handle
 * batches checked against the current company's suppliers, and RemoveExcel deletes by id or name.
 * New entities get ids from GenerateEntityId before they are linked, so children can carry parent
 * ids before anything is saved. Batch methods collect each link's failure into an aggregated
 * Result and go on with the rest.
 */
using GarteVia.Core.DbServices;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Addresses;

using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierMaterials;
using NormeLin.Services.DataBase.SupplierToolings;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.Supplier;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.Suppliers;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierMaterial;
using ZalneBex.Default.Entities.Common.SupplierTooling;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService
{
	/// <summary>
	/// Hands each list to the repository or child service in a fixed order: suppliers, then
	/// addresses, supplier-address links, contacts, toolings and companies, with adds before
	/// updates before removals. A single SaveChangesAsync then commits everything. Contact, tooling
	/// and company removals pass false as the second argument to Remove.
	/// </summary>
	async Task SaveSupplier(
		SupplierEntity supplier,
		List<SupplierEntity> supplierToAddList,
		List<SupplierEntity> supplierToUpdateList,
		List<AddressEntity> addressToAddList,
		List<AddressEntity> addressToUpdateList,
		List<SupplierAddressEntity> supplierAddressToAddList,
		List<SupplierAddressEntity> supplierAddressToUpdateList,
		List<SupplierAddressEntity> supplierAddressToRemoveList,
		List<ContactEntity> contactToAddList,
		List<ContactEntity> contactToUpdateList,
		List<ContactEntity> contactToRemoveList,
		List<SupplierToolingEntity> supplierToolingToAddList,
		List<SupplierToolingEntity> supplierToolingToRemoveList,
		List<SupplierCompanyEntity> supplierCompanyToAddList,
		List<SupplierCompanyEntity> supplierCompanyToRemoveList,
		CancellationToken? cancellationToken)
	{
		await Repository.Add(supplierToAddList);
		await Repository.Update(supplierToUpdateList);
		
		await addressService.AddPrepared(addressToAddList, cancellationToken);
		await addressService.UpdatePrepared(addressToUpdateList, cancellationToken);
		
		await supplierAddressService.AddPrepared(supplierAddressToAddList, cancellationToken);
		await supplierAddressService.UpdatePrepared(supplierAddressToUpdateList, cancellationToken);
		await supplierAddressService.RemoveWithExpand(supplierAddressToRemoveList, cancellationToken);
		
		await contactService.AddPrepared(contactToAddList, cancellationToken);
		await contactService.UpdatePrepared(contactToUpdateList, cancellationToken);
		await contactService.Remove(contactToRemoveList, false, cancellationToken);

		await supplierToolingService.AddPrepared(supplierToolingToAddList, cancellationToken);
		await supplierToolingService.Remove(supplierToolingToRemoveList, false, cancellationToken);

		await supplierCompanyService.AddPrepared(supplierCompanyToAddList, cancellationToken);
		await supplierCompanyService.Remove(supplierCompanyToRemoveList, false, cancellationToken);
		
		await UnitOfWork.SaveChangesAsync(cancellationToken);
	}

	/// <summary>
	/// Batch save for links of one supplier type. The current company's suppliers of the type from
	/// list.GetSupplierType() are loaded once, and each link is then sorted into the lists. A link
	/// that fails IsValidLink, or an update whose id is not among the loaded suppliers, gets its
	/// own error in the aggregated result and is skipped. A null CurrentCompanyId throws on Value.
	/// </summary>
	public async Task<Result> SaveList(IReadOnlyList<SupplierLink> list, CancellationToken? cancellationToken)
	{
		var aggregatedResult = new Result();
		
		var companyId = IdentityService.CurrentCompanyId;
		
		var supplierList = await Repository.GetByCompany(
			companyId!.Value,
			Mapper.Map<SupplierTypeEntity?>(list.GetSupplierType()), 
			cancellationToken);

		var supplierToAddList = new List<SupplierEntity>();
		var supplierToUpdateList = new List<SupplierEntity>();

		var addressToAddList = new List<AddressEntity>();
		var addressToUpdateList = new List<AddressEntity>();

		var supplierAddressToAddList = new List<SupplierAddressEntity>();
		var supplierAddressToUpdateList = new List<SupplierAddressEntity>();
		var supplierAddressToRemoveList = new List<SupplierAddressEntity>();

		var contactToAddList = new List<ContactEntity>();
		var contactToUpdateList = new List<ContactEntity>();
		var contactToRemoveList = new List<ContactEntity>();

		var supplierToolingToAddList = new List<SupplierToolingEntity>();
		var supplierToolingToUpdateList = new List<SupplierToolingEntity>();
		var supplierToolingToRemoveList = new List<SupplierToolingEntity>();

		var supplierCompanyToAddList = new List<SupplierCompanyEntity>();
		var supplierCompanyToUpdateList = new List<SupplierCompanyEntity>();
		var supplierCompanyToRemoveList = new List<SupplierCompanyEntity>();

		foreach (var supplier in list)
		{
			var supplierResult = new Result();

			if (IsValidLink(supplier).NotAndLog(supplierResult))
			{
				aggregatedResult.Add(supplierResult);
				continue;
			}

			// An Id above 0 means an existing supplier; 0 or below means a new one.
			var isUpdate = supplier.Id > 0;
			SupplierEntity? supplierToSave;

			if (isUpdate)
			{
				supplierToSave = supplierList!.FirstOrDefault(s => s.Id == supplier.Id);

				if (supplierToSave == null)
				{
					supplierResult.AddError(GetDeletedByOtherUserError(supplier.DebuggerDisplay));
					supplierResult.LogError(Logger, LinkResources.DatabaseSupplier);
					aggregatedResult.Add(supplierResult);
					continue;
				}

				supplier.UpdateOriginal(supplierToSave);
				supplierToUpdateList.Add(supplierToSave);
			}
			else
			{
				// A new supplier gets its id from GenerateEntityId at once, so the address link
				// and the contact below can refer to it before anything is saved.
				supplierToSave = supplier.MapToEntity(MapGenerationalContext);
				supplierToSave.Id = (int)GenerateEntityId();
				supplierToAddList.Add(supplierToSave);
			}

			// Addresses and contacts are touched only when the link's AdditionalProperties flag
			// them as changed.
			if (supplier.AdditionalProperties.CheckAddressHasChanged())
			{
				var address = supplier.Address!.MapToEntity(MapGenerationalContext);

				if (isUpdate)
				{
					addressToUpdateList.Add(address);
				}
				else
				{
					address.Id = (int)GenerateEntityId();
					addressToAddList.Add(address);
				}

				SupplierAddressEntity? suad;
				
				if (!isUpdate)
				{
					suad = new SupplierAddressEntity
					{
						Id = (int)GenerateEntityId(),
						SupplierId = supplierToSave.Id,
						AddressId = address.Id,
					};

					supplierAddressToAddList.Add(suad);
				}
				else
				{
					// For an existing supplier, the link row for this address is looked up in the
					// loaded SupplierAddressList. If none exists, a new one with a generated id is
					// made. Either way it goes to the update list, not the add list.
					suad = supplierToSave.SupplierAddressList!.FirstOrDefault(s => s.AddressId == address.Id);
					
					suad ??= new SupplierAddressEntity
					{
						Id =  (int)GenerateEntityId(),
						SupplierId = supplierToSave.Id,
						AddressId = address.Id
					};
					
					supplierAddressToUpdateList.Add(suad);
				}
			}

			if (supplier.AdditionalProperties.CheckContactHasChanged())
			{
				var contact = supplier.Contact!.MapToEntity(MapGenerationalContext);

				// The contact is bound to the supplier's id, which for a new supplier is the
				// generated one.
				contact.SupplierId = supplierToSave.Id;
				
				if (isUpdate)
				{
					contactToUpdateList.Add(contact);	
				}
				else
				{
					contact.Id = (int)GenerateEntityId();
					contactToAddList.Add(contact);
				}
			}
		}
		
		// Collects the supplier-address link ids sent with the batch. Entries of -1 are dropped,
		// while null entries stay. The sequence is lazy and is evaluated again on each Contains
		// below.
		var supplierAddressIdList = list.Select(sl => sl.SupplierAddress?.Id).Where(id => id is not -1);
        
		// Every link of the loaded suppliers whose id is absent from the batch is removed at once
		// through RemoveWithExpand, not through supplierAddressToRemoveList. Example: the loaded
		// links are 10 and 11 and the batch sends 10 and -1, so link 11 is removed. Because the
		// query is lazy, Any and ToList each enumerate it.
		var supplierAddressListToRemove = supplierList!
			.SelectMany(sl => sl.SupplierAddressList!)
			.Where(sa => supplierAddressIdList.Contains(sa.Id) == false);

		if (supplierAddressListToRemove.Any())
		{
			await supplierAddressService.RemoveWithExpand(supplierAddressListToRemove.ToList(), cancellationToken);
		}

		var currentUserPermissions = IdentityService.GetCurrentUserPermissions();

		// Company and tooling assignments are compared only when the current user's permissions
		// allow editing them; null permissions count as no. SaveSubItems applies matched updates
		// to the loaded entities in place and returns only the adds and removals.
		if (currentUserPermissions?.CanEditSupplierCompany == true)
		{
			var supplierCompanies = await SaveSubItems(supplierList, list,
				s => s.SupplierCompanyList,
				mapper => mapper.SupplierCompany,
				mapper => mapper.SupplierCompany!.Id);
			supplierCompanyToAddList.AddRange(supplierCompanies.ItemsToAdd);
			supplierCompanyToRemoveList.AddRange(supplierCompanies.ItemsToRemove);
		}

		if (currentUserPermissions?.CanEditTooling == true)
		{
			var supplierToolings = await SaveSubItems(supplierList, list,
				s => s.SupplierToolingList,
				mapper => mapper.Tooling,
				mapper => mapper.Tooling!.Id);
			supplierToolingToAddList.AddRange(supplierToolings.ItemsToAdd);
			supplierToolingToRemoveList.AddRange(supplierToolings.ItemsToRemove);
		}

		// The supplier parameter gets null here, because the lists carry the whole batch.
		await SaveSupplier(
			null!, 
			supplierToAddList,
			supplierToUpdateList, 
			addressToAddList,
			addressToUpdateList, 
			supplierAddressToAddList,
			supplierAddressToUpdateList, 
			supplierAddressToRemoveList,
			contactToAddList, 
			contactToUpdateList,
			contactToRemoveList, 
			supplierToolingToAddList, 
			supplierToolingToRemoveList,
			supplierCompanyToAddList,
			supplierCompanyToRemoveList,
			cancellationToken);
		
		return aggregatedResult;
	}

	/// <summary>
	/// Saves one link with its address, contact, companies and toolings. The supplier is loaded
	/// with its SupplierAddressList included. When that lookup returns null, the not-found error is
	/// logged with isUpdate and the result is returned without saving. An invalid link returns
	/// right after IsValidLink.
	/// </summary>
	public async Task<Result> Save(
		SupplierLink link,
		SaveBehaviorType saveBehavior,
		CancellationToken? cancellationToken)
	{
		var result = new Result();

		if (IsValidLink(link).NotAndLog(result))
		{
			return result;
		}

		var isUpdate = link.Id > 0;
		
		var supplierToSave = await Repository.Include(s => s.SupplierAddressList).SingleOrDefaultAsync(
			isUpdate,
			s => s.Id == link.Id,
			$"SupplierAddress::{link.Id}",
			false,
			cancellationToken);

		if (supplierToSave == null)
		{
			result.LogNotFoundInDb(LinkResources.DatabaseSupplier, isUpdate);
			return result;
		}

		var supplierToAddList = new List<SupplierEntity>();
		var supplierToUpdateList = new List<SupplierEntity>();

		var addressToAddList = new List<AddressEntity>();
		var addressToUpdateList = new List<AddressEntity>();

		var supplierAddressToAddList = new List<SupplierAddressEntity>();
		var supplierAddressToUpdateList = new List<SupplierAddressEntity>();
		var supplierAddressToRemoveList = new List<SupplierAddressEntity>();

		var contactToAddList = new List<ContactEntity>();
		var contactToUpdateList = new List<ContactEntity>();
		var contactToRemoveList = new List<ContactEntity>();

		var supplierToolingToAddList = new List<SupplierToolingEntity>();
		var supplierToolingToUpdateList = new List<SupplierToolingEntity>();
		var supplierToolingToRemoveList = new List<SupplierToolingEntity>();

		var supplierCompanyToAddList = new List<SupplierCompanyEntity>();
		var supplierCompanyToUpdateList = new List<SupplierCompanyEntity>();
		var supplierCompanyToRemoveList = new List<SupplierCompanyEntity>();


		if (isUpdate)
		{
			link.UpdateOriginal(supplierToSave);
			supplierToUpdateList.Add(supplierToSave);
		}
		else
		{
			// For a new link, the loaded entity is replaced by a freshly mapped one with a
			// generated id.
			supplierToSave = link.MapToEntity(MapGenerationalContext);
			supplierToSave.Id = (int)GenerateEntityId();
			supplierToAddList.Add(supplierToSave);
		}

		if (link.AdditionalProperties.CheckAddressHasChanged())
		{
			var address = link.Address!.MapToEntity(MapGenerationalContext);

			SupplierAddressEntity supplierAddress;
			
			if (isUpdate)
			{
				addressToUpdateList.Add(address);
				
				// On update, the existing link between this address and this supplier is fetched
				// from the supplier-address service. If there is none, a new link with a generated
				// id is queued as an add; otherwise the found link is queued as an update.
				supplierAddress = (await supplierAddressService.GetFiltered(
					false,
					sa => sa.AddressId == address.Id && sa.SupplierId == link.Id, 
					null, 
					cancellationToken)).FirstOrDefault()!;

				if (supplierAddress is null)
				{
					supplierAddress = new SupplierAddressEntity
					{
						Id = (int)GenerateEntityId(),
						AddressId = address.Id,
						SupplierId = supplierToSave.Id
					};

					supplierAddressToAddList.Add(supplierAddress);
				}
				else
				{
					supplierAddressToUpdateList.Add(supplierAddress);
				}
			}
			else
			{
				// A new supplier's address gets a generated id, and the new link carries both
				// generated ids.
				address.Id = (int)GenerateEntityId();
				addressToAddList.Add(address);

				supplierAddress = new SupplierAddressEntity
				{
					Id = (int)GenerateEntityId(),
					AddressId = address.Id,
					SupplierId = supplierToSave.Id
				};
				
				supplierAddressToAddList.Add(supplierAddress);
			}
		}

		if (link.AdditionalProperties.CheckContactHasChanged())
		{
			var contact = link.Contact!.MapToEntity(MapGenerationalContext);
			
			contact.SupplierId = supplierToSave.Id;

			if (isUpdate)
			{
				contactToUpdateList.Add(contact);
			}
			else
			{
				contact.Id = (int)GenerateEntityId();
				contactToAddList.Add(contact);
			}
		}

		// Compares the link's companies, and then its toolings, with supplierToSave through the
		// per-supplier SaveSubItems. The same selector serves as the key and as the search key.
		await SaveSubItems(supplierToSave, link.SupplierCompanyList, m => m.SupplierCompany,
			mapper => mapper.SupplierCompany!.Id,
			mapper => mapper.SupplierCompany!.Id,
			supplierCompanyToAddList, supplierCompanyToUpdateList, supplierCompanyToRemoveList);

		await SaveSubItems(supplierToSave, link.SupplierToolingList, m => m.Tooling,
			mapper => mapper.Tooling!.Id,
			mapper => mapper.Tooling!.Id,
			supplierToolingToAddList, supplierToolingToUpdateList, supplierToolingToRemoveList);

		await SaveSupplier(
			supplierToSave, 
			supplierToAddList,
			supplierToUpdateList, 
			addressToAddList,
			addressToUpdateList, 
			supplierAddressToAddList,
			supplierAddressToUpdateList, 
			supplierAddressToRemoveList,
			contactToAddList, 
			contactToUpdateList,
			contactToRemoveList,  
			supplierToolingToAddList,
			supplierToolingToRemoveList,
			supplierCompanyToAddList, 
			supplierCompanyToRemoveList,
			cancellationToken);

		return result;
	}

	/// <summary>
	/// Compares the sub-items of each element of subItemList with those of supplierToSave. For an
	/// element with Id 0 or below, each sub-item is mapped, given a generated id, bound to
	/// supplierToSave.Id and queued as an add. Otherwise the stored sub-list comes from
	/// supplierToSave's Original property, read by reflection, or from supplierToSave itself.
	/// Stored items without an incoming match are removed, matched ones get UpdateOriginal and go
	/// to updateList, and incoming keys that are not stored are added. Example: stored keys A and B
	/// with incoming B and C give remove A, update B, add C.
	/// </summary>
	async Task SaveSubItems<T0, T1, T2>(
		SupplierEntity? supplierToSave,
		IEnumerable<T0> subItemList,
		Func<T0, List<T1>> subListGetter,
		Func<T1, T2?> subitemIdSelector,
		Func<T2?, T2?> subitemIdForSearchSelector,
		List<T1> addToList,
		List<T1> updateList,
		List<T1> removeList) 
		where T0 : class, IIdEntity
		where T1 : class, IEntity, new()
		where T2 : class, IIdEntity
	{
		foreach (var supplier in subItemList)
		{
			var isUpdate = supplier.Id > 0;

			var subListDto = subListGetter.Invoke(supplier);

			if (!isUpdate)
			{
				foreach (var subitemDto in subListDto)
				{
					var subItem = subitemDto.MapToEntity(MapGenerationalContext);

					subItem.SetIdBySelector((int)GenerateEntityId(), subitemIdSelector.Invoke);

					SetSupplierIdBySelector(subItem, supplierToSave!.Id, subitemIdSelector);

					addToList.Add(subItem);
				}

				continue;
			}

			var subList = subListGetter.Invoke(
				supplierToSave!.GetType().GetProperty("Original")?.GetValue(supplierToSave) as SupplierEntity ??
				supplierToSave);

			foreach (var subitem in subList)
			{
				// The stored item's key and each incoming entry's Id are both passed through the
				// search selector and compared. The == operator on the class-constrained T2
				// compares references. SingleOrDefault throws when two incoming entries match.
				var subItemDto = subListDto.SingleOrDefault(
					s => subitemIdForSearchSelector.Invoke(
						       subitemIdSelector(subitem)
					       ) ==
					     subitemIdForSearchSelector.Invoke(
						     s.Id));

				if (subItemDto == null)
				{
					removeList.Add(subitem);
					
					continue;
				}

				subItemDto.UpdateOriginal(subitem);
				updateList.Add(subitem);
			}

			// The stored keys skip the search selector here, and Contains compares them with
			// Equals. This lazy sequence runs again for each check.
			var listIds = subList.Select(
				subitemIdSelector);
			
			foreach (var newId in subListDto
				         .Select(s => subitemIdForSearchSelector.Invoke(s.Id))
				         .Where(sId => 
					         !listIds.Contains(sId)))
			{
				// Single throws if more than one incoming entry has the new key.
				var subItemDto = subListDto.Single(s => subitemIdForSearchSelector.Invoke(s.Id) == newId);

				var subItem = subItemDto.MapToEntity(MapGenerationalContext);

				subItem.SetIdBySelector((int)GenerateEntityId(), subitemIdSelector.Invoke);

				SetSupplierIdBySelector(subItem, supplierToSave.Id, subitemIdSelector);

				addToList.Add(subItem);
			}
		}
	}

	/// <summary>
	/// Batch form of the comparison: it works from the loaded supplierList and returns the items to
	/// add and to remove as a tuple. For an existing element, the stored sub-list comes from the
	/// loaded supplier with the same id, and Single requires that supplier exactly once. Unmatched
	/// stored items are returned for removal. Matches get UpdateOriginal in place and go in neither
	/// list. Incoming keys that are not stored are mapped, given generated ids and returned as
	/// adds. For a new element, every non-null sub-item is returned as an add.
	/// </summary>
	private async Task<(List<T1> ItemsToAdd, List<T1> ItemsToRemove)> SaveSubItems<T0, T1, T2>(
		IReadOnlyList<SupplierEntity> supplierList,
		IEnumerable<T0> subItemList,
		Func<T0, List<T1>> subListGetter,
		Func<T1, T2?> subitemIdSelector,
		Func<T2?, T2?> subitemIdForSearchSelector) 
		where T0 : class, IIdEntity 
		where T1 : class, IEntity, new()
		where T2 : class, IIdEntity
	{
		var companyToAddList = new List<T1>();
		var companyToRemoveList = new List<T1>();

		foreach (var supplier in subItemList)
		{
			var isUpdate = supplier.Id > 0;

			var individualCompanyList = subListGetter.Invoke(supplier);
			
			if (!isUpdate)
			{
				foreach (var individualCompany in individualCompanyList.Where(l => l is not null))
				{
					var supplierCompany = individualCompany.MapToEntity(MapGenerationalContext);

					supplierCompany.SetIdBySelector((int)GenerateEntityId(), subitemIdSelector.Invoke);
					
					SetSupplierIdBySelector(supplierCompany, supplier.Id, subitemIdSelector);

					companyToAddList.Add(supplierCompany);
				}

				continue;
			}

			var supplierCompanyList = subListGetter.Invoke(
				supplierList.Single(s => s.Id == supplier.Id));

			foreach (var supplierCompany in supplierCompanyList)
			{
				// Here both sides are keyed through subitemIdSelector and then through the search
				// selector. A duplicate incoming key makes SingleOrDefault throw.
				var supplierCompanyDto =
					individualCompanyList.SingleOrDefault(
						ic =>
							subitemIdForSearchSelector(subitemIdSelector(ic)) ==
							subitemIdForSearchSelector(
								subitemIdSelector(supplierCompany)));

				if (supplierCompanyDto == null)
				{
					companyToRemoveList.Add(supplierCompany);
					
					continue;
				}

				supplierCompanyDto.UpdateOriginal(supplierCompany);
			}

			var listIds = supplierCompanyList.Select(
				subitemIdSelector);
			
			foreach (var newId in individualCompanyList
				         .Select(s => subitemIdForSearchSelector.Invoke(subitemIdSelector(s)))
				         .Where(sId => 
					         !listIds.Contains(sId)))
			{
				var supplierCompanyDto =
					individualCompanyList.Single(
						ic =>
							subitemIdForSearchSelector(subitemIdSelector(ic)) ==
							subitemIdForSearchSelector(
								newId));

				var supplierCompany = supplierCompanyDto.MapToEntity(MapGenerationalContext);

				supplierCompany.SetIdBySelector((int)GenerateEntityId(), subitemIdSelector.Invoke);

				// SupplierId comes from the incoming element's Id, which on this path is above 0.
				SetSupplierIdBySelector(supplierCompany, supplier.Id, subitemIdSelector);

				companyToAddList.Add(supplierCompany);
			}
		}

		return new ValueTuple<List<T1>, List<T1>>(companyToAddList, companyToRemoveList);
	}

		/// <summary>
		/// The single-link Excel save is Save with the AddAndUpdate behaviour.
		/// </summary>
		public Task<Result> SaveExcel(
			SupplierLink link,
					CancellationToken? cancellationToken)
		{
			return Save(link, SaveBehaviorType.AddAndUpdate, cancellationToken);
		}

		/// <summary>
		/// Batch save for imported links. The company's suppliers are loaded only for the ids in
		/// the list and the list's supplier type. A link with an Id above 0 must match a loaded
		/// supplier, or it gets a deleted-by-other-user error and is skipped. A link without an id
		/// is matched by name and type, and a supplier found that way is updated instead of added.
		/// </summary>
		public async Task<Result> SaveExcel(IReadOnlyList<SupplierLink> list, CancellationToken? cancellationToken)
		{
			var aggregatedResult = new Result();
		
			var functionalFamilyList = await Repository.GetByCompany( 
				IdentityService.CurrentCompanyId!.Value,
				list.Select(s => s.Id), 
				Mapper.Map<SupplierTypeEntity?>(list.GetSupplierType()), 
				cancellationToken);

			var supplierToAddList = new List<SupplierEntity>();
			var supplierToUpdateList = new List<SupplierEntity>();
			
			var addressToAddList = new List<AddressEntity>();
			var addressToUpdateList = new List<AddressEntity>();

			var supplierAddressToAddList = new List<SupplierAddressEntity>();
			var supplierAddressToUpdateList = new List<SupplierAddressEntity>();
			var supplierAddressToRemoveList = new List<SupplierAddressEntity>();
			
			
			var contactToAddList = new List<ContactEntity>();
			var contactToUpdateList = new List<ContactEntity>();
			
			var contactToRemoveList = new List<ContactEntity>();
			
			var supplierCompanyToAddList = new List<SupplierCompanyEntity>();
			var supplierCompanyToUpdateList = new List<SupplierCompanyEntity>();

			var suppierCompanyToRemoveList = new List<SupplierCompanyEntity>();
			
			var supplierToolingToAddList = new List<SupplierToolingEntity>();
			var supplierToolingToUpdateList = new List<SupplierToolingEntity>();

			var suppierToolingToRemoveList = new List<SupplierToolingEntity>();			
			
			var supplierMaterialToAddList = new List<SupplierMaterialEntity>();
			var supplierMaterialToUpdateList = new List<SupplierMaterialEntity>();
			var supplierMaterialToRemoveList = new List<SupplierMaterialEntity>();

			foreach (var supplierLink in list)
			{
				var result = new Result();

				if (IsValidLink(supplierLink).NotAndLog(result))
				{
					aggregatedResult.Add(result);
					continue;
				}

				var isUpdate = supplierLink.Id > 0;

				SupplierEntity? supplierToSave;

				if (isUpdate)
				{
					supplierToSave = functionalFamilyList!.FirstOrDefault(p => p.Id == supplierLink.Id);
					
					if (supplierToSave == null)
					{
						aggregatedResult.AddError($"{supplierLink.DebuggerDisplay} => {HttpServices.Backend.Resources.Error.DeletedByOtherUser}");
						continue;
					}

					supplierLink.UpdateOriginal(supplierToSave);
					supplierToUpdateList.Add(supplierToSave);
				}
				else
				{
					supplierToSave = (await Repository.GetByNameAndSupplierType(
						supplierLink.Name!,
						Mapper.Map<SupplierTypeEntity>(supplierLink.Type), 
						cancellationToken))!;

					// A supplier found by name is queued as an update, but isUpdate stays false,
					// so the address handling below takes the add path for it.
					if (supplierToSave != null)
					{
						supplierLink.UpdateOriginal(supplierToSave);
						supplierToUpdateList.Add(supplierToSave);
					}
					else
					{
						supplierToSave = supplierLink.MapToEntity(MapGenerationalContext);
						supplierToSave.Id = (int)GenerateEntityId();
						supplierToAddList.Add(supplierToSave);	
					}
				}
				
				// A link counts as already having an address when SupplierAddress has an AddressId
				// that is neither null nor -1. Without one, a filled Address is saved as a new or
				// updated address.
				var addressAssociatedToSupplier = supplierLink.SupplierAddress?.AddressId is not null && supplierLink.SupplierAddress?.AddressId != -1;
    
				if (!addressAssociatedToSupplier && supplierLink.Address?.IsFilled() == true)
				{
					var address = supplierLink.Address?.MapToEntity(MapGenerationalContext);
    
					if (isUpdate)
					{
						// The mapped address's Original is read by reflection. The link row is
						// then the supplier's first row whose AddressId equals that original's id
						// or is 0 or null. Unless PropertyHelper.NotNullAndEquals holds for the
						// link's Name and the original's Name, the address is updated and a fresh
						// link is queued. Otherwise the supplier is dropped from the update list
						// and a fresh link to the existing AddressId is queued.
						var originalAddress = (AddressEntity)address?.GetType().GetProperty("Original")?.GetValue(address)!;
    
						var existingSupplierAddress = (await supplierAddressService.GetFiltered(false, sa => 
							(sa.SupplierId == supplierLink.Id) && 
							(
								(sa.AddressId == originalAddress.Id || (sa.AddressId == 0 || sa.AddressId == null))
							))).FirstOrDefault();
    
						if (!PropertyHelper.NotNullAndEquals(existingSupplierAddress?.Name, originalAddress.Name))
						{
							// IsLinked on the new link records whether an address with this name
							// was already stored.
							var existingAddress = await addressService.GetFirstByName(
								address!.Name!, 
								false,
								cancellationToken);
    
							addressToUpdateList.Add(address!);
							supplierAddressToUpdateList.Add(
								new SupplierAddressEntity
								{
									Id = (int)GenerateEntityId(),
									AddressId = address!.Id,
									SupplierId = supplierLink.Id,
									IsLinked = existingAddress is not null
								});
						}
						else
						{
							supplierToUpdateList.Remove(supplierToSave);
							supplierAddressToUpdateList.Add(
								new SupplierAddressEntity
								{
									Id = (int)GenerateEntityId(),
									AddressId = existingSupplierAddress!.AddressId,
									SupplierId = supplierLink.Id,
								});
						}
					}
					else
					{
						var existingAddress = await addressService.GetFirstByName(
							address!.Name!, 
							false,
							cancellationToken);
    
						// A new address gets a generated id. Its link takes SupplierId from
						// supplierToSave: the generated id for a new supplier, or the stored id
						// for a name match.
						address!.Id = (int)GenerateEntityId();
    
						addressToAddList.Add(address);
						supplierAddressToAddList.Add(
							new SupplierAddressEntity()
							{
								Id = (int)GenerateEntityId(),
								AddressId = address.Id,
								SupplierId = supplierToSave.Id,
								IsLinked = existingAddress is not null
							});
					}
				}
				else
				{
					// For an update whose link already names an address, the link row that points
					// at the Address's Original id is looked up. If it is found, it is queued for
					// removal and a fresh link to SupplierAddress.AddressId is queued as an
					// update. If not, a new link to that AddressId is added, with IsLinked set
					// when an address with that name exists.
					if (isUpdate && addressAssociatedToSupplier && supplierLink.Address is not null)
					{
						var originalAddress =
							(AddressEntity)supplierLink.Address?.GetType().GetProperty("Original")?.GetValue(supplierLink.Address)!;
						var originalAddressId = originalAddress?.Id;
						
						var address = 
							(await supplierAddressService.GetFiltered(
								false, 
								suad => suad.AddressId == originalAddressId && suad.SupplierId == supplierLink.Id, 
								null, 
								cancellationToken)).FirstOrDefault();

						if (address is not null)
						{
							supplierAddressToRemoveList.Add(address);
							
							supplierAddressToUpdateList.Add(
								new SupplierAddressEntity
								{
									Id = (int)GenerateEntityId(),
									AddressId = supplierLink.SupplierAddress!.AddressId!.Value,
									SupplierId = supplierLink.Id,
								});
						}
						else
						{
							var existingAddress = await addressService.GetFirstByName(
								supplierLink.Address!.Name!, 
								false,
								cancellationToken);
    
							var supplierAddress = new SupplierAddressEntity
							{
								Id = (int)GenerateEntityId(),
								SupplierId = supplierLink.Id,
								AddressId = supplierLink.SupplierAddress!.AddressId!.Value,
								IsLinked = existingAddress is not null
							};
							
							supplierAddressToAddList.Add(supplierAddress);
						}
					}
				}
			}

			// All imported changes are staged and committed through one SaveSupplier call after
			// the loop.
			await SaveSupplier(
				null!, 
				supplierToAddList, 
				supplierToUpdateList, 
				addressToAddList, 
				addressToUpdateList, 
				supplierAddressToAddList, 
				supplierAddressToUpdateList,
				supplierAddressToRemoveList, 
				contactToAddList, 
				contactToUpdateList, 
				contactToRemoveList, 
				supplierToolingToAddList, 
				suppierToolingToRemoveList, 
				supplierCompanyToAddList, 
				suppierCompanyToRemoveList,
				cancellationToken);
			
			return aggregatedResult;
		}

		/// <summary>
		/// Deletes imported suppliers. Each one is found by id when its Id is above 0, and
		/// otherwise by name among the company's non-deleted suppliers. A supplier that is null,
		/// already deleted or outside the current company's ids gets a not-found error and is
		/// skipped. Example: a link with Id 0 and Name X removes X only if a non-deleted supplier
		/// of that name belongs to the company.
		/// </summary>
		public async Task<Result> RemoveExcel(IReadOnlyList<SupplierLink> list, CancellationToken cancellationToken)
			{
				var aggregatedResult = new Result();

				var removeList = new List<SupplierEntity>();

				var companySupplierList = await Repository.GetByCompany(
					IdentityService.CurrentCompanyId!.Value,
					Mapper.Map<SupplierTypeEntity?>(list.GetSupplierType()),
					cancellationToken);

				// A null supplier list becomes an empty id list, and then every link fails the
				// company check.
				var companySupplierIds = companySupplierList?.Select(s => s.Id).ToList() ?? new List<int>();
		
				foreach (var supplierLink in list)
				{
					var result = new Result();

					if (IsValidIdOrName(supplierLink.Id, supplierLink.Name, this).NotAndLog(result, Logger, LinkResources.DatabaseSupplier))
					{
						aggregatedResult.Add(result);
						continue;
					}

					SupplierEntity? entityToBeDeleted;

					if (supplierLink.Id > 0)
					{
						entityToBeDeleted = await Repository.GetById(false, supplierLink.Id, cancellationToken: cancellationToken);
					}
					else
					{
						entityToBeDeleted = await Repository.GetByNameOrNoName(false, b => b.IsDeleted == false &&
						                                                              b.Name == supplierLink.Name &&
						                                                              companySupplierIds.Contains(b.Id), cancellationToken);
					}

					if (entityToBeDeleted is null || entityToBeDeleted.IsDeleted || !companySupplierIds.Contains(entityToBeDeleted.Id))
					{
						result.AddError(GetNotFoundInDatabaseError(supplierLink.DebuggerDisplay));
						aggregatedResult.Add(result);
						continue;
					}

					removeList.Add(entityToBeDeleted);
				}

				// All found suppliers are removed in one call and committed with one save, even
				// when some links failed.
				await Repository.Remove(removeList);
			
				await UnitOfWork.SaveChangesAsync(cancellationToken);
		
				return aggregatedResult;
			}

		/// <summary>
		/// Groups the per-kind add, update and remove lists as properties. Each property starts as
		/// null! and must be assigned before it is read.
		/// </summary>
		internal class AllSupplierLink
		{
			public List<SupplierEntity> SupplierToAddList { get; set; } = null!;
			public List<SupplierEntity> SupplierToUpdateList { get; set; } = null!;
			public List<AddressEntity> AddressToAddList { get; set; } = null!;
			public List<AddressEntity> AddressToUpdateList { get; set; } = null!;
			public List<SupplierAddressEntity> SupplierAddressToAddList { get; set; } = null!;
			public List<SupplierAddressEntity> SupplierAddressToUpdateList { get; set; } = null!;
			public List<SupplierAddressEntity> SupplierAddressToRemoveList { get; set; } = null!;
			public List<ContactEntity> ContactToAddList { get; set; } = null!;
			public List<ContactEntity> ContactToUpdateList { get; set; } = null!;

			public List<ContactEntity> ContactToRemoveList { get; set; } = null!;
			
			public List<SupplierMaterialEntity> SupplierMaterialToAddList { get; set; } = null!;
			public List<SupplierMaterialEntity> SupplierMaterialToUpdateList { get; set; } = null!;
			public List<SupplierMaterialEntity> SupplierMaterialToRemoveList { get; set; } = null!;
			public List<SupplierMaterialEntity> SupplierMaterialRemoveList { get; set; } = null!;
		}
	}
