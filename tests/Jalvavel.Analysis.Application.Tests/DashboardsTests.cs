using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Analysis.API;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using Jalvavel.Analysis.Dashboards;
using Jalvavel.Analysis.HttpServices.Dashboards.Dto;
using Jalvavel.Analysis.HttpServices.Dashboards.Endpoints.GetAll;
using Jalvavel.Analysis.Lib.Enums;
using Jalvavel.Analysis.Services.DataBase.Dashboards;
using Jalvavel.Analysis.Services.SqlData;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Entities.Stock.Order;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jalvavel.Analysis.Application.Tests
{
    public class DashboardsTests
    {
        /// <summary>Dashboard cards built in the test, in place of the database.</summary>
        private sealed class CardsService(Result<List<DashboardCard>> result) : IDbDashboardService
        {
            public (int CompanyId, DateTime? Start, DateTime? End) Asked;

            public Task<Result<List<DashboardCard>>> GetAll(int companyId, DateTime? startDate, DateTime? endDate, CancellationToken cancellationToken)
            {
                Asked = (companyId, startDate, endDate);
                return Task.FromResult(result);
            }
        }

        /// <summary>The application layer and mappers joined as GarteVia.Analysis.API's Main joins them.</summary>
        private static ISender Sender(IDbDashboardService service)
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddApplicationLayer(new BackendAnalysis(new BackendRunArgs(new[] { "--useDb" })));
            services.AddAutoMapper(cfg => { },
                typeof(Jalvavel.Analysis.HttpServices.AssemblyRef).Assembly,
                typeof(Jalvavel.Analysis.Services.AssemblyRef).Assembly);
            services.AddValidatorsFromAssembly(typeof(Jalvavel.Analysis.HttpServices.AssemblyRef).Assembly);
            services.AddSingleton(service);
            return services.BuildServiceProvider().GetRequiredService<ISender>();
        }

        [Fact]
        public async Task GetAll_MapsTheCompanysCardsToDashboards()
        {
            var start = new DateTime(2026, 3, 2);
            var service = new CardsService(Result.Success(new List<DashboardCard>
            {
                new() { Id = 7, Label = "Job 7", Type = DashboardCardType.Project, SubType = DashboardCardSubType.Job,
                        Status = DashboardCardSubStatus.Production, StartDate = start,
                        Projects = [(3, "P3")], Jobs = [(7, "Job 7", 3)] },
            }));

            var result = await Sender(service).Send(new GetAllDashboardsQueryDto(5, start, null));

            Assert.True(result.IsSuccess);
            Assert.Equal((5, (DateTime?)start, (DateTime?)null), service.Asked);
            var card = Assert.Single(result.Value.DashboardCards);
            Assert.Equal((7, "Job 7", DashboardCardTypeDto.Project, DashboardCardSubTypeDto.Job, DashboardCardSubStatusDto.Production),
                         (card.Id, card.Label, card.Type, card.SubType, card.Status));
            Assert.Equal((3, "P3"), (card.Projects.Single().Id, card.Projects.Single().Label));
            var job = card.Jobs.Single();
            Assert.Equal((7, "Job 7", 3), (job.Id, job.Label, job.ParentId));
        }

        [Fact]
        public async Task GetAll_PassesADatabaseFailureOn()
        {
            var error = ObvaTec.Errors.Error.FromProperty("Db", "no database", null);
            var result = await Sender(new CardsService(Result.Failure<List<DashboardCard>>(error))).Send(new GetAllDashboardsQueryDto(5, null, null));

            Assert.True(result.IsFailure);
            Assert.Equal("no database", result.Error.Message);
        }

        [Fact]
        public async Task GetAll_RefusesACompanyIdOfZeroBeforeTheDatabase()
        {
            var service = new CardsService(Result.Success(new List<DashboardCard>()));
            var result = await Sender(service).Send(new GetAllDashboardsQueryDto(0, null, null));

            Assert.True(result.IsFailure);
            Assert.Equal(default, service.Asked);
        }

        private sealed class SignedInUser : ZalneBex.Core.SqlData.IDbInfo
        {
            public string DatabaseServer => "";
            public string DatabaseName => "";
            public string DatabaseUser => "";
            public string DatabasePassword => "";
            public int? UserId => 1;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => "";
        }

        [Fact]
        public async Task Api_BuildsTheCompanysDashboardFromTheDatabaseStore()
        {
            // The signed-in user that the context stamps on the rows the test saves.
            await using var factory = new WebApplicationFactory<GarteVia.Analysis.API.Program>().WithWebHostBuilder(b => b
                .ConfigureTestServices(s => s.AddScoped<ZalneBex.Core.SqlData.IDbInfo, SignedInUser>()));
            using var scope = factory.Services.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<AnalysisDbContext>();
            var start = new DateTime(2026, 3, 2);
            db.Projects.AddRange(new ProjectEntity { Id = 3101, Name = "P1", CompanyId = 31, StartDate = start.AddDays(2) },
                                 new ProjectEntity { Id = 3102, Name = "P2", CompanyId = 32, StartDate = start.AddDays(2) });
            db.Fabjobs.Add(new FabjobEntity { Id = 3101, Name = "F1", CompanyId = 31, ProductionStartDate = start.AddDays(-3), ProductionEndDate = start.AddDays(40) });
            db.Orders.Add(new OrderEntity { Id = 3101, Number = "O1", CompanyId = 31, ProjectId = 3102, DeliveryDate = start.AddDays(50) });
            await db.SaveChangesAsync();

            var result = await scope.ServiceProvider.GetRequiredService<ISender>().Send(new GetAllDashboardsQueryDto(31, start, start.AddDays(28)));

            Assert.True(result.IsSuccess);
            Assert.IsType<DbDashboardService>(scope.ServiceProvider.GetRequiredService<IDbDashboardService>());
            Assert.Equal(new[] { ("P1", DashboardCardSubTypeDto.Project), ("F1", DashboardCardSubTypeDto.Fabjob) },
                         result.Value.DashboardCards.Select(c => (c.Label, c.SubType)));
        }

        [Fact]
        public async Task WeekContext_NumbersWeeksFromTheCompanysFirstDayByTheFourDayRule()
        {
            var monday = await new ObvaTec.Tools.WeekService().GetContext(DayOfWeek.Monday);
            var sunday = await new ObvaTec.Tools.WeekService().GetContext(DayOfWeek.Sunday);

            var lastOf2026 = monday.GetWeekNumber(new DateTime(2027, 1, 1));
            Assert.Equal((2026, 53, new DateTime(2026, 12, 28)), (lastOf2026.Year, lastOf2026.Number, lastOf2026.FirstDate));
            Assert.Equal((2027, 1), (lastOf2026.GetNext().Year, lastOf2026.GetNext().Number));
            var sundayWeek = sunday.GetWeekNumber(new DateTime(2026, 1, 3));
            Assert.Equal((2025, 53, new DateTime(2025, 12, 28)), (sundayWeek.Year, sundayWeek.Number, sundayWeek.FirstDate));
        }

        [Fact]
        public async Task Api_MapsTheDashboardsEndpointBehindSignIn()
        {
            await using var factory = new WebApplicationFactory<GarteVia.Analysis.API.Program>().WithWebHostBuilder(b => b
                .ConfigureTestServices(s => s.AddSingleton<IDbDashboardService>(new CardsService(Result.Success(new List<DashboardCard>())))));
            using var client = factory.CreateClient();

            var health = await client.GetAsync("/healthz");
            var dashboards = await client.GetAsync("/api/Dashboards/GetAll?companyId=1");

            Assert.Equal(HttpStatusCode.OK, health.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, dashboards.StatusCode);
        }
    }
}
