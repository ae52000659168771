using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Shipping.Vehicle;

namespace NormeLin.Services.DataBase.Vehicles;

// Written here: the list save behind Add and Update, which no piece held; written as the vehicle class save
// (VehicleClasses/DbVehicleClassService.cs) on this service's own preparation steps.
public partial class DbVehicleService
{
    /// <summary>
    /// A vehicle with an id is an update, one without an add. Each is prepared (validated, an update matched with its
    /// stored vehicle); any refusal stops the whole list before anything is written. The vehicles come back as stored.
    /// </summary>
    private async Task<Result<IReadOnlyList<VehicleLink>>> ValidateVehicleListToAddOrUpdate(
        IEnumerable<VehicleLink> vehicleList,
        bool isCreateAllowed,
        bool isUpdateAllowed,
        CancellationToken cancellationToken)
    {
        var vehicles = vehicleList?.ToList() ?? [];
        if (vehicles.Count == 0)
            return Result.Failure<IReadOnlyList<VehicleLink>>(Error.EnumeratedListIsEmpty(nameof(vehicleList)));

        var idsToLoad = vehicles.Where(vehicle => vehicle.Id > 0).Select(vehicle => vehicle.Id!.Value).ToHashSet();
        var existingVehicleList = idsToLoad.Count > 0 ? await GetByIdsAsEntityList(idsToLoad, false, cancellationToken) : [];

        var vehicleToAddList = new List<VehicleEntity>();
        var vehicleToUpdateList = new List<VehicleEntity>();
        foreach (var vehicle in vehicles)
        {
            var isUpdate = vehicle.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isCreateAllowed)
                return Result.Failure<IReadOnlyList<VehicleLink>>(BaseDbServiceError.ActionIsNotAllowed(
                    (isUpdate ? "Updating vehicle is not allowed " : "Adding new vehicle is not allowed ") + vehicle.Data?.Name));

            var prepared = isUpdate
                ? await PrepareVehicleEntityForUpdate(vehicle.Data!, vehicle.Id!.Value, existingVehicleList, cancellationToken)
                : await PrepareVehicleEntityForAdd(vehicle.Data!, cancellationToken);
            if (prepared.IsFailure)
                return Result.Failure<IReadOnlyList<VehicleLink>>(prepared.Error);
            if (prepared.Value.Validations.Count > 0)
                return Result.Failure<IReadOnlyList<VehicleLink>>(BaseDbServiceError.ValidationFailed(prepared.Value.Validations));

            (isUpdate ? vehicleToUpdateList : vehicleToAddList).Add(prepared.Value.Entity!);
        }

        await Repository.Add(vehicleToAddList, cancellationToken);
        await Repository.Update(vehicleToUpdateList, cancellationToken);
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        return await GetByIds(vehicleToAddList.Concat(vehicleToUpdateList).Select(entity => entity.Id), cancellationToken);
    }
}
