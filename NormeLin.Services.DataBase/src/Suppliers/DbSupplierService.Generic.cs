/*
 * DbSupplierService is a partial class that persists suppliers on top of a generic id-based domain
 * service base, which receives the repository, unit of work, factories, mapper, logger, domain
 * events, identity, generational mapping and messaging channels. This part filters loaded supplier
 * lists by type, fetches a part price for a supplier, material and process, marks a supplier
 * deleted, and re-saves one address link of a tooling supplier. Its writes go through
 * SaveSupplier, which hands each child list to the matching child service and commits once.
 */
using AutoMapper;
using NLog;
using GarteVia.Core;
using GarteVia.Core.DbServices;
using GarteVia.Core.GenerationalNumber;
using GarteVia.Core.Identity;
using GarteVia.Core.Messaging;
using GarteVia.Core.Messaging.DomainEvents;
using GarteVia.Core.SqlData.UnitOfWork;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.Countries;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.SupplierMaterials;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Services.MessagingChannels;
using ZalneBex.Default;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService(
	ISupplierRepository repository,
	IUnitOfWork<NormeLinContext> unitOfWork,
	IFactory<IError> errorFactory,
	IFactory<IWarning> warningFactory,
	IMapper mapper,
	Logger logger,
	IDomainEvents domainEvents,
	IIdentityService identityService,
	IMapGenerationalContext mapGenerationalContext,
	IUserMessagingChannel userMessagingChannel,
	ISystemMessagingChannel systemMessagingChannel,
	IDbAddressService addressService,
	IDbSupplierAddressService supplierAddressService,
	IDbContactService contactService,
	IDbCountryService countryService,
	IDbSupplierToolingService supplierToolingService,
	IDbSupplierCompanyService supplierCompanyService
	) 
	: BaseDbIdDomainService<ISupplierRepository, SupplierEntity, SupplierLink>(repository, 
		unitOfWork, 
		errorFactory, 
		warningFactory, 
		mapper, 
		logger, 
		domainEvents, 
		identityService, 
		mapGenerationalContext, 
		userMessagingChannel, 
		systemMessagingChannel), IDbSupplierService
{
	/// <summary>
	/// Maps the filter kind to the supplier types it allows and keeps only suppliers whose Type is
	/// among them. NoFilter and any other kind return the input list as is. For example,
	/// FilterMaterialMachine keeps Material and Machine suppliers and drops Tooling ones. A
	/// supplier with a null Type throws on the Value access.
	/// </summary>
	async Task<IReadOnlyList<SupplierEntity>> FilterList(
		IReadOnlyList<SupplierEntity> list,
		SupplierFilterKind filterKind)
	{
		SupplierType[] supplierTypes;

		switch (filterKind)
		{
			case SupplierFilterKind.FilterTooling:
			{
				supplierTypes = [SupplierType.Tooling];
				break;
			}
			case SupplierFilterKind.FilterMaterialMachine:
			{
				supplierTypes = [SupplierType.Material, SupplierType.Machine];
				break;
			}
			case SupplierFilterKind.NoFilter:
			default:
			{
				return list;
			}
		}

		// The Where runs on the thread pool through Task.Run, and ToList builds a new list.
		return await Task.Run(() => list.Where(s => supplierTypes.Contains(s.Type!.Value)).ToList());
	}

	/// <summary>
	/// Asks the repository for the price only after it confirms that supplier supplierId owns
	/// material materialId and that this material owns process processId. For example, supplier 5
	/// qualifies for material 2 and process 7 only if material 2 lists process 7. Otherwise the
	/// method returns a result that is marked incomplete, with the error added and logged.
	/// </summary>
	public async Task<Result<PartPriceResponse?>?> GetPartPrice(int supplierId, int materialId, int processId, CancellationToken? cancellationToken = null)
	{
		Result<PartPriceResponse?>? result = new Result<PartPriceResponse?>();

		var supplierEntity = await Repository.GetFirst(false, s => s.Id == supplierId && s.SupplierMaterialList!.Any(p => p.Id == materialId && p.SupplierProcessList!.Any(pr => pr.Id == processId)), cancellationToken:
			cancellationToken);

		if (supplierEntity is not null)
		{
			return new Result<PartPriceResponse?>(await Repository.GetSupplierMaterialProcess(supplierId, materialId, processId, cancellationToken));
		}
		
		result?.SetComplete(false);
		result!.AddError(HttpServices.Backend.Resources.Error.ErrorActionCannotBeEmpty);
		result.LogError(Logger, HttpServices.Backend.Resources.Error.ErrorActionCannotBeEmpty);
		
		return result;
	}

	/// <summary>
	/// Marks a supplier deleted by setting its StatusFlag and saving, so the row itself stays.
	/// First the supplier-address list is lazy-loaded: for the single supplier when link.Id is not
	/// -1, and for the whole query when it is -1. A supplier that is not found yields null, not a
	/// failed result.
	/// </summary>
	public override async Task<Result<SupplierEntity>?> Remove(
		SupplierLink link,
		CancellationToken? cancellationToken)
	{
		var statusFlag = EntityStatusFlag.Deleted;

		if (link.Id != -1)
		{
			await Repository.UnitOfWork.LazyLoad( 
				Repository.GetById(link.Id), 
				e => e.SupplierAddressList!,
				cancellationToken);
		}
		else
		{
			await Repository.UnitOfWork.LazyLoad(
				Repository.Query,
				e => e.SupplierAddressList!,
				cancellationToken);	
		}

		var supplierToBeDeleted = await Repository.GetById(true, link.Id, cancellationToken);
		
		if (supplierToBeDeleted == null)
		{
			return null!;
		}
		
		supplierToBeDeleted.StatusFlag = statusFlag;
			
		await Repository.UnitOfWork.SaveChangesAsync(cancellationToken);
		
		return new Result<SupplierEntity>();
	}

	/// <summary>
	/// Re-saves one address link of a tooling supplier of the current company. Single throws when
	/// the supplier id or the address id is missing or appears twice, and a null CurrentCompanyId
	/// throws on Value. The supplier goes in as the only supplier update. The link's Original(),
	/// when it is not null, goes in as the only supplier-address update.
	/// </summary>
	public async Task<Result?> UpdateList(int supplierId, int addressId, CancellationToken? cancellationToken)
	{
		var companyId = IdentityService.CurrentCompanyId;
		var supplierList = await GetByCompany(companyId!.Value, Lib.Enums.SupplierType.Tooling, cancellationToken);
        
		var supplierAddressList = new List<SupplierAddressEntity>();
        
		var supplierToBeSaved = supplierList!.Single(s => s.Id == supplierId);
		var addressToBeSaved = supplierToBeSaved.SupplierAddressList!.Single(a => a.AddressId == addressId);
        
		var supplierAddressToBeSaved = addressToBeSaved.Original();
		
		if (supplierAddressToBeSaved is not null)
		{
			supplierAddressList.Add(supplierAddressToBeSaved);
		}
		
		await SaveSupplier(supplierToBeSaved, [], [supplierToBeSaved], [], [], [], supplierAddressList, [], [], [], [], [], [], [], [], cancellationToken);
		
		return new Result();
	}
}
