using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Providers.Fabjob;
using Jalvavel.Logic.Objects.Providers.Nesting;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using Jalvavel.Logic.Repositories.Fabjob;
using Jalvavel.Logic.Repositories.ProjectManager;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.ProjectManager;
using Jalvavel.Logic.Services.Ship;
using Jalvavel.Logic.Services.Stock;
using ValvoNia.Base.Enums;
using ZalneBex.Base;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Fabjob;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class DashboardServiceTests
    {
        private static Dictionary<string, Func<object[], object>> Answer(string method, object rows) =>
            new Dictionary<string, Func<object[], object>> { { method, args => rows } };

        // The cards of a small planning, read through the project manager and fabjob services and their
        // repositories over in-memory providers (137's providers run on SQL Server only). Company 0 reads no
        // configuration and loads phases and jobs; no module is active, so shipping and order services are never built.
        [Fact]
        public void Cards_are_built_for_the_dates_inside_the_window_and_a_job_seen_twice_gives_one_card()
        {
            var projects = new List<IProject>
            {
                new Project { Id = 1, Name = "P1", Status = DrawingStatus.Start, StartDate = new DateTime(2026, 3, 5), EndDate = new DateTime(2026, 4, 30) }
            };
            var drawings = new List<IDrawing>
            {
                // Delivery at midnight of the twentieth day is inside; production start that day at 09:00 is not.
                new Drawing { Id = 2, Name = "D2", ProjectId = 1, ProjectName = "P1", DeliveryDate = new DateTime(2026, 3, 30), ProductionStartDate = new DateTime(2026, 3, 30, 9, 0, 0) }
            };
            var jobs = new List<IJob>
            {
                new Job { Id = 3, Name = "J3", ProjectId = 1, ProjectName = "P1", DrawingId = 2, DrawingName = "D2", ProductionDate = new DateTime(2026, 3, 12) },
                new Job { Id = 3, Name = "J3", ProjectId = 1, ProjectName = "P1", DrawingId = 4, DrawingName = "D4", ProductionDate = new DateTime(2026, 3, 12) }
            };
            var fabjobs = new List<IFabjob>
            {
                new Fabjob { Id = 5, Name = "OF5", ProjectId = 1, ProjectName = "P1", Status = FabjobStatusValue.Started, ScheduledEndDate = new DateTime(2026, 3, 3) }
            };
            var projectManager = new ProjectManagerService(new ProjectManagerRepository(
                InterfaceFake<IProjectProvider>.Create(Answer("GetProjectsForDashboard", projects)),
                null, null, null,
                InterfaceFake<IDrawingProvider>.Create(Answer("GetDrawingsForDashboard", drawings)),
                InterfaceFake<IJobProvider>.Create(Answer("GetJobsForDashboard", jobs)),
                InterfaceFake<IPhaseProvider>.Create(Answer("GetPhasesForDashboard", new List<IPhase>()))));
            var fabjob = new FabjobService(new FabjobRepository(InterfaceFake<IFabjobProvider>.Create(Answer("GetFabjobsForDashboard", fabjobs))));
            var baseInfo = InterfaceFake<IBaseInfoService>.Create(Answer("GetAllModules", new List<IModuleDto>()));
            var service = new DashboardService(
                new Lazy<IProjectManagerService>(() => projectManager), new Lazy<IFabjobService>(() => fabjob), new Lazy<IBaseInfoService>(() => baseInfo),
                new Lazy<ICarriageService>(() => throw new InvalidOperationException()), new Lazy<IShipmentService>(() => throw new InvalidOperationException()),
                new Lazy<IPackageService>(() => throw new InvalidOperationException()), new Lazy<IOrderService>(() => throw new InvalidOperationException()));

            var cards = service.GetDashboardCards(0, new DateTime(2026, 3, 10, 14, 30, 0));

            Assert.Equal(
                new[] { DashboardCardSubType.ProjectStart, DashboardCardSubType.DrawingDeliveryDate, DashboardCardSubType.JobProduction, DashboardCardSubType.FabjobEnd },
                cards.Select(c => c.SubType).ToArray());
            Assert.Equal(DashboardCardSubStatus.DrawingStarted, cards[0].Status);
            Assert.Equal(new[] { 2, 4 }, cards[2].Drawings.Select(d => d.Id.Value).ToArray());
            Assert.Equal(DashboardCardType.Fabjob, cards[3].Type);
            Assert.Equal(DashboardCardSubStatus.FabjobStarted, cards[3].Status);
        }
    }
}
