using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using NormeLin.Lib.Enums;
using NormeLin.Profiles;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.NestingBars;
using NormeLin.Services.DataBase.PlateOffcuts;
using ObvaTec.Errors;
using ObvaTec.Process;
using ZalneBex.Core.TableVariables;
using ZalneBex.Default.Entities.Common.Profile;

namespace NormeLin.Services.DataBase.Profiles.WorkUnit.Replace;

[WorkUnitInfo("148ECB91-8C0B-43BA-B7F7-48CD2D4D8798", "ReplaceProfile", true, true, true, true, true)]
public partial class ReplaceWorkUnit : BaseWorkUnit<ReplaceWorkUnitArgs>
{
    #region Errors

    public enum ReplaceWorkUnitErrors
    {
        SameProfile = 1,
        ProfileNotFound = 2,
        ProfileCategoryNotMatch = 3,
        NotSupported,
    }

    public static Error SameProfileError(int id)
        => new Error(ReplaceWorkUnitErrors.SameProfile, $"The profile ({id}) to be changed is the same as the new profile", id.ToString());

    public static Error ProfileNotFoundError(int id)
        => new Error(ReplaceWorkUnitErrors.ProfileNotFound, $"The profile ({id}) could not be found", id.ToString());

    public static Error ProfileCategorError(ProfileCategory oldCategory, ProfileCategory newCategory)
        => new Error(ReplaceWorkUnitErrors.ProfileCategoryNotMatch, $"The profile category ({oldCategory}) does not match the new category ({newCategory})", newCategory.ToString());

    public static Error NotSupportedError(string message)
        => new Error(ReplaceWorkUnitErrors.NotSupported, $"The replace feature not supportet in current state: {message}", message);

    #endregion


    private readonly IProfileRepository profileRepository;
    private readonly IDbMaterialService materialService;
    private readonly IDbProfileService profileService;
    private readonly IDbPlateOffcutService plateOffcutService;
    private readonly IDbNestingBarService nestingBarService;

    #region Ctor

    public ReplaceWorkUnit(IProfileRepository profileRepository, IDbProfileService profileService, IDbMaterialService materialService, IDbPlateOffcutService plateOffcutService,
        IDbNestingBarService nestingBarService)
    {
        this.profileRepository = profileRepository ?? throw new ArgumentNullException(nameof(profileRepository));
        this.profileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
        this.materialService = materialService ?? throw new ArgumentNullException(nameof(materialService));
        this.plateOffcutService = plateOffcutService ?? throw new ArgumentNullException(nameof(plateOffcutService));
        this.nestingBarService = nestingBarService ?? throw new ArgumentNullException(nameof(nestingBarService));
    }

    #endregion

    #region BaseWorkUnit implementation

    /// <inheritdoc cref="BaseWorkUnit{TArgs}.OnRun" />
    protected override async Task<IWorkUnitResult> OnRun(ReplaceWorkUnitArgs args, ProgressReporter progressReporter, CancellationToken cancellationToken)
    {
#if DEBUG
        if (args.NewId == 10000 || args.NewId == 10001)
        {
            // Simulation
            int p = 0;
            while (p <= 1000)
            {
                if (cancellationToken.IsCancellationRequested)
                    return await WorkUnitResult.FromCanceledAsync();
                progressReporter.Log("simulate", WorkUnitLogLevel.Info);
                var p2 = (int)(p / 10.0);
                progressReporter.Report(new ProgressStatus(p2, "Simulate"));
                Thread.Sleep(10);
                p++;
            }

            if (args.NewId == 10000)
                return await WorkUnitResult.Completed();
            if (args.NewId == 10001)
                return await WorkUnitResult.Failed(ProfileNotFoundError(args.Id));
        }
#endif
        progressReporter.Report(new ProgressStatus(0, ""));
        if (args.Id == args.NewId)
            return await WorkUnitResult.Failed(SameProfileError(args.Id));

        var resultOldProfile = await profileService.GetById(args.Id, null, false, cancellationToken);
        if (resultOldProfile.IsFailure)
        {
            return await WorkUnitResult.Failed(ProfileNotFoundError(args.Id));
        }

        var foundProfile = resultOldProfile.Value.Data;

        var resultNewProfile = await profileService.GetById(args.NewId, null, false, cancellationToken);
        if (resultNewProfile.IsFailure)
        {
            return await WorkUnitResult.Failed(ProfileNotFoundError(args.NewId));
        }

        var newProfile = resultNewProfile.Value.Data;
        if (foundProfile.ProfileDescription.Category != newProfile.ProfileDescription.Category)
        {
            return await WorkUnitResult.Failed(ProfileCategorError(foundProfile.ProfileDescription.Category, newProfile.ProfileDescription.Category));
        }

        progressReporter.Report(new ProgressStatus(2, ""));
        // Get all parts
        var parts = await profileRepository.GetPartsForProfile(args.Id, cancellationToken);
        if (parts.Any())
        {
            return await WorkUnitResult.Failed(NotSupportedError("Parts"));
        }

        progressReporter.Report(new ProgressStatus(5, ""));
        // Production entities
        var productionEntities = await profileRepository.GetProductionEntityForProfile(args.Id, cancellationToken);
        if (productionEntities.Any())
        {
            return await WorkUnitResult.Failed(NotSupportedError("Production entities"));
        }

        progressReporter.Report(new ProgressStatus(7, ""));

        // Plate offcuts
        var plateOffcuts = await plateOffcutService.GetPlateOffcuts(args.Id, cancellationToken);
        progressReporter.Report(new ProgressStatus(9, ""));
        // Nesting bars
        var nestingBars = await nestingBarService.GetIdsForProfile(args.Id, cancellationToken);

        // Change references
        progressReporter.Report(new ProgressStatus(11, ""));
        await profileRepository.DeleteProfileEquivalence(args.NewId, args.Id, cancellationToken);

        progressReporter.Report(new ProgressStatus(20, ""));
        List<ZalneBex.Core.TableVariables.TableAndColumn> tables = new List<ZalneBex.Core.TableVariables.TableAndColumn>();
        tables.Add(new ZalneBex.Core.TableVariables.TableAndColumn(ZalneBex.Default.DbConstants.Schema, "Profile"));
        await profileRepository.ReplaceProfileByAnother(args.Id, args.NewId, tables, cancellationToken);

        progressReporter.Report(new ProgressStatus(50, ""));
        await NotifyPartsChanged(parts);

        progressReporter.Report(new ProgressStatus(70, ""));
        await NotifyProductionEntitiesChanged(productionEntities);

        // update nesting bar
        progressReporter.Report(new ProgressStatus(80, ""));
        await nestingBarService.SetRecomputeState(nestingBars, cancellationToken);

        // update plate offcuts
        progressReporter.Report(new ProgressStatus(90, ""));
        await plateOffcutService.UpdateProfileId(plateOffcuts, args.NewId);

        progressReporter.Report(new ProgressStatus(100, ""));
        return await WorkUnitResult.Completed();
    }

    #endregion
}
