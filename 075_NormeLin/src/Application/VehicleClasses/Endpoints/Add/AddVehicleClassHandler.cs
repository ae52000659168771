using AutoMapper;

using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Add;
using NormeLin.Services.DataBase.VehicleClasses;
using NormeLin.Services.DataBase.Links;

namespace NormeLin.Application.VehicleClasses.Endpoints.Add;

public class AddVehicleClassHandler(
    ILogger<AddVehicleClassHandler> logger,
    IMapper mapper,
    IDbVehicleClassService dbService
) : AddCommandHandler<
    AddVehicleClassCommandDto,
    VehicleClassDto,
    IDbVehicleClassService,
    DataVehicleClassDto
>(logger, mapper, dbService)
{
    /// <summary>
    /// The existing link is cleared before the base add runs, so a failed lookup or update returns
    /// early and nothing new is stored.
    /// </summary>
    public override async Task<Result<VehicleClassDto>> Handle(
        AddVehicleClassCommandDto command,
        CancellationToken cancellationToken
    )
    {
        // Check the link for that vehicleClassId
        var attachedLinkResult = await DbService.GetOtherLinksFromIdAsync(
            DbService.GetVehicleClassLinks(), command.Data.VehicleClassToAttachId, cancellationToken
        );


        // A missing error with a null or empty list still counts as failure and becomes a
        // not-found error.
        if (attachedLinkResult.Error != null || attachedLinkResult.Data == null || attachedLinkResult.Data.Count == 0)
            return JsonResult.Failure<VehicleClassDto>(attachedLinkResult.Error ?? new NotFoundError(
                "AttachVehicleClassNotFound",
                "AttachToVehicleClassIdを持つ車種が見つかりませんでした。"
            ));


        // Update the link
        var updateResult = await DbService.SetVehicleClassAsync(
            attachedLinkResult.Data[0],
            x => { x.SetVehicleClass(null); },
            cancellationToken
        );


        // An update that reports no error but returns no rows is treated as failure, so the base
        // add never runs after a partial detach.
        if (updateResult.Error != null || updateResult.Data == null || updateResult.Data.Count == 0)
            return JsonResult.Failure<VehicleClassDto>(updateResult.Error ?? new NotFoundError(
                "AddVehicleClassSetVehicleClass",
                "車種の更新に失敗ました。"
            ));

        // Runs only after the attached link had its vehicle class cleared; a failure here leaves
        // that link already cleared.
        return await base.Handle(command, cancellationToken);
    }
}
