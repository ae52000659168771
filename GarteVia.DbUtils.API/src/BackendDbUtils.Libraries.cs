using FluentValidation;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.SqlData.Extensions.Builder;
using Jalvavel.DbUtils.Application;
using Jalvavel.DbUtils.Services.DataBase.Enums;
using Jalvavel.DbUtils.Services.DataBase.Parameters;
using Jalvavel.DbUtils.Services.SqlData;
using Microsoft.EntityFrameworkCore;
using ObvaTec.Process;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Enum;
using ZalneBex.Default.Entities.Common.Parameter;
using ZalneBex.Default.Entities.Common.Translation;
using ZalneBex.Default.Entities.Common.UserTranslation;
using ZalneBex.Default.SqlData.Entities.Common.Company;
using ZalneBex.Default.SqlData.Entities.Common.Enum;
using ZalneBex.Default.SqlData.Entities.Common.Parameter;
using ZalneBex.Default.SqlData.Entities.Common.Translation;
using ZalneBex.Default.SqlData.Entities.Common.UserTranslation;

namespace GarteVia.DbUtils.API;

// Written for the build: nothing registered the DbUtils libraries on the web host.
public partial class BackendDbUtils
{
    /// <summary>
    /// Registers the DbUtils libraries on the web application's builder, which becomes this backend's builder: the
    /// MediatR handlers (Jalvavel.DbUtils.Application, through its AddApplication), the mappers of the application
    /// and HTTP-services libraries, the validators of the application library, the endpoints of the application library, the database services and their context, unit of work and repositories.
    /// </summary>
    public void AddLibraries(WebApplicationBuilder webApplicationBuilder)
    {
        builder = webApplicationBuilder;
        this.AddApplication();
        builder.Services.AddAutoMapper(_ => { },
            typeof(DependencyInjection).Assembly,
            typeof(Jalvavel.DbUtils.HttpServices.AssemblyRef).Assembly);
        builder.Services.AddValidatorsFromAssembly(typeof(DependencyInjection).Assembly);
        builder.Services.AddEndpoints(typeof(DependencyInjection).Assembly);
        builder.Services.AddScoped<IDbParameterService, DbParameterService>();
        builder.Services.AddScoped<IDbEnumService, DbEnumService>();
        // The work-unit services of the services library (the translation service) as GarteVia.Core registers them.
        builder.Services.AddScopedWorkUnitServices(typeof(IDbParameterService).Assembly);
        // The queue the work-unit handlers (ImportKeysHandler) hand their work to, one for the program.
        builder.Services.AddSingleton<IWorkUnitQueue, WorkUnitQueue>();
        // The database layer of these services, as the SQL services register theirs: the request's database
        // information, the context (on SQL Server once a database is configured), its unit of work and the
        // repositories the services take.
        builder.AddDatabaseServices();
        builder.Services.AddDbContext<DbUtilsDbContext>((serviceProvider, options) =>
        {
            var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
            if (dbInfo.IsDatabaseConfigured())
                options.UseSqlServer(dbInfo.GetConnectionString());
        });
        builder.Services.AddScoped<IDbContext>(serviceProvider => serviceProvider.GetRequiredService<DbUtilsDbContext>());
        builder.Services.AddScoped<IUnitOfWork, SqlUnitOfWork>();
        builder.Services.AddScoped<ITranslationRepository, TranslationRepository>();
        builder.Services.AddScoped<IUserTranslationRepository, UserTranslationRepository>();
        builder.Services.AddScoped<IParameterRepository, ParameterRepository>();
        builder.Services.AddScoped<ICompanyRepository, CompanyRepository>();
        builder.Services.AddScoped<IEnumRepository, EnumRepository>();
    }
}
