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
