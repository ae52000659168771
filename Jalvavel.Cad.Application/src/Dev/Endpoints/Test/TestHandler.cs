/*
 * Handles the test query by building an in-memory Cam3D model and exercising part-item grouping
 * and expansion on it, but only when a debugger is attached. The model holds an I-beam profile and
 * a plate profile, one project with two drawings, and one assembly. It also holds one part per
 * profile, each linked through a profile item. Cancellation is checked once, before any work. In
 * every case the built model is dropped and an empty response is returned.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.Cam3D;
using Jalvavel.Cad.Cam3D.BaseData.CadProfiles;
using Jalvavel.Cad.Cam3D.ProfileItems;
using Jalvavel.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Cad.Application.Dev.Endpoints.Test;

public class TestHandler : IQueryHandler<TestQueryDto, TestResponseDto>
{
    readonly ILogger<TestHandler> _logger;
    #region Constructors
    public TestHandler(ILogger<TestHandler> logger)
    {
        ArgumentNullException.ThrowIfNull(logger);
        _logger = logger;
    }
    #endregion

    #region Methods
    public async Task<Result<TestResponseDto>> Handle(TestQueryDto request, CancellationToken cancellationToken)
    {
        _logger.LogDebug($"{nameof(TestHandler)} is handling.");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Cancellation has been canceled. Aborted by user.");

            // Awaiting an already-canceled task throws, so the caller sees an
            // OperationCanceledException instead of a Result.
            return await Task.FromCanceled<TestResponseDto>(cancellationToken);
        }

        // Without an attached debugger, the handler skips straight to the empty response.
        if (System.Diagnostics.Debugger.IsAttached)
        {
            var cam3D = new Cam3D.Cam3D();

            var profile = new IBeam("IBeam 1") { Height = 100, Width = 55, WebThickness = 3.6, FlangeThickness = 5.7, WebRadius = 7 };
            cam3D.BaseData.Profiles.Add(profile);
            var plate = new Plate("Plate 1") { Thickness = 10};
            cam3D.BaseData.Profiles.Add(plate);

            var project = new Project("Project 1");
            cam3D.ProjectStructure.Projects.Add(project);
            var drawing1 = new Drawing("Drawing 1") { ProjectId = project.Id };
            cam3D.ProjectStructure.Drawings.Add(drawing1);
            var drawing2 = new Drawing("Drawing 2") { ProjectId = project.Id };
            cam3D.ProjectStructure.Drawings.Add(drawing2);
            var assembly = new Assembly("Assembly1");
            cam3D.ProjectStructure.Assemblies.Add(assembly);

            // The beam's profile item gets one length value and the plate's gets two. Each part
            // refers to its profile item only by id.
            var profileItem = new ProfileItem(profile.Id, 1000.0);
            cam3D.ProfileItems.Add(profileItem);
            var partMember = new Part("P1") { ProfileItemId = profileItem.Id };
            cam3D.ProjectStructure.Parts.Add(partMember);

            var profileItem2 = new ProfileItem(plate.Id, 500.0, 300.0);
            cam3D.ProfileItems.Add(profileItem2);
            var partPlate = new Part("P2") { ProfileItemId = profileItem2.Id };
            cam3D.ProjectStructure.Parts.Add(partPlate);

            // Drawing 1 gets two assembly items. Each one adds one beam part item and two plate
            // part items, told apart by AssemblyPositionKey 0 and 1.
            for (int i = 0; i < 2; i++)
            {
                var assemblyItem1 = new AssemblyItem(drawing1.Id, 1) { InternalGuid = assembly.Name + "-" + i.ToString() };
                assembly.AssemblyItems.Add(assemblyItem1);

                partMember.PartItems.Add(new PartItem(assembly.Id, assemblyItem1.Id, 1) { InternalGuid = $"{assembly.Name}-{i}->{partMember.Name}->.", });

                for (int j = 0; j < 2; j++)
                {
                    partPlate.PartItems.Add(new PartItem(assembly.Id, assemblyItem1.Id, 1) { InternalGuid = $"{assembly.Name}-{i}->{partPlate.Name}-{j}", AssemblyPositionKey = j });
                }
            }

            // Drawing 2 gets three more. The assembly ends with five items, the beam part with
            // five part items and the plate part with ten.
            for (int i = 0; i < 3; i++)
            {
                var assemblyItem2 = new AssemblyItem(drawing2.Id, 1) { InternalGuid = assembly.Name + "-" + i.ToString() };
                assembly.AssemblyItems.Add(assemblyItem2);

                partMember.PartItems.Add(new PartItem(assembly.Id, assemblyItem2.Id, 1) { InternalGuid = $"{assembly.Name}-{i}->{partMember.Name}->." });

                for (int j = 0; j < 2; j++)
                {
                    partPlate.PartItems.Add(new PartItem(assembly.Id, assemblyItem2.Id, 1) { InternalGuid = $"{assembly.Name}-{i}->{partPlate.Name}-{j}", AssemblyPositionKey = j });
                }
            }

            var parts = cam3D.ProfileItems[1].GetParts();

            // Grouping by assembly id runs before expanding, and both act on the plate's ten part
            // items.
            partPlate.PartItems.GroupByAssemblyIdKeepMatrix();
            partPlate.PartItems.Expand();
        }

        // The response carries nothing from the model built above.
        return await Task.FromResult(new TestResponseDto());
    }
    #endregion
}
