using FluentValidation;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Extensions.Data;
using Jalvavel.DbUtils.Application;
using Jalvavel.DbUtils.Services.DataBase.Enums;
using Jalvavel.DbUtils.Services.DataBase.Parameters;

namespace GarteVia.DbUtils.API;

// Written for the build: nothing registered the DbUtils libraries on the web host.
public partial class BackendDbUtils
{
    /// <summary>
    /// Registers the DbUtils libraries on the web application's builder, which becomes this backend's builder: the
    /// MediatR handlers (Jalvavel.DbUtils.Application, through its AddApplication), the mappers of the application
    /// and HTTP-services libraries, the validators of the application library, the endpoints of the application library and the database services.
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
    }
}
