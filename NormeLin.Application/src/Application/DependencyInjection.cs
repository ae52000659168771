using System.Reflection;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core;
using GarteVia.Core.Behaviors;
using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Behaviors;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

/// <summary>
/// 依存性注入に関する拡張メソッドを提供します。
/// </summary>
public static class DependencyInjection
{
    /// <summary>
    /// The data application layer as the Data API program joins it: AddMyApplicationServices (handlers, behaviors,
    /// save-id validators, database services), the request validators and mappers of this assembly, the DTO
    /// mappers of the HTTP services, 154's template services, this assembly's endpoints, the work-unit queue,
    /// the search-engine service, the test services and
    /// the nesting bar and plate offcut services.
    /// </summary>
    public static IServiceCollection AddDataApplicationLayer(this IServiceCollection services, IBackend backend)
    {
        backend.AddMyApplicationServices(services);
        services.AddValidatorsFromAssembly(Assembly.GetExecutingAssembly());
        services.AddAutoMapper(Assembly.GetExecutingAssembly(), typeof(HttpServices.AssemblyRef).Assembly);
        // 154's template and validation-export services, which the template handlers take (nothing else registered them).
        services.AddDataValidators(typeof(HttpServices.AssemblyRef).Assembly);
        services.AddEndpoints(Assembly.GetExecutingAssembly());
        // The work-unit queue that the work-unit endpoints read and cancel through, and 006's service that runs what
        // is queued on it.
        services.AddSingleton<ObvaTec.Process.IWorkUnitQueue, ObvaTec.Process.WorkUnitQueue>();
        services.AddHostedService<GarteVia.Core.Services.WorkUnit.WorkUnitService>();
        // 004's search-engine service (no database), which the location-url handler takes.
        services.AddScoped<NormeLin.Services.DataBase.SearchEngines.ISearchEngineService, NormeLin.Services.DataBase.SearchEngines.SearchEngineService>();
        // 004's test services, which the test endpoints' handlers take.
        services.AddScoped<NormeLin.Services.DataBase.Tests.IDbEntityService, NormeLin.Services.DataBase.Tests.DbEntityService>();
        services.AddScoped<NormeLin.Services.DataBase.Tests.IDbTestService, NormeLin.Services.DataBase.Tests.DbTestService>();
        // 004's nesting bar and plate offcut services (of 154's id-service kind, on the host's HTTP service), which the
        // profile replace work unit takes.
        services.AddScoped<NormeLin.Services.DataBase.NestingBars.IDbNestingBarService, NormeLin.Services.DataBase.NestingBars.DbNestingBarService>();
        services.AddScoped<NormeLin.Services.DataBase.PlateOffcuts.IDbPlateOffcutService, NormeLin.Services.DataBase.PlateOffcuts.DbPlateOffcutService>();
        return services;
    }

    /// <summary>
    /// 指定されたバックエンド情報を基に、アプリケーションのサービスとミドルウェアを依存性注入コンテナに追加します。
    /// </summary>
    /// <param name="backend">バックエンドのコア設定情報。</param>
    /// <param name="services">依存性注入のサービスコレクション。</param>
    /// <returns>更新されたサービスコレクション。</returns>
    public static IServiceCollection AddMyApplicationServices(
        this IBackend backend,
        IServiceCollection services)
    {
        // MediatRのミドルウェアを追加 command/queryが呼び出されると自動的にmiddlewareが実行される
        services.AddMediatR(config =>
        {
            // Handlers are found only in this assembly; requests handled elsewhere are not
            // registered here.
            config.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly());
            // Validation is added before transactions, so it wraps them and a request that fails
            // validation never opens a transaction.
            config.AddOpenBehavior(typeof(ValidationBehavior<,>));
            // Without a database no transaction behavior is added, so handlers run without one.
            if (backend.Args.UseDatabase)
                config.AddOpenBehavior(typeof(TransactionBehavior<,>));
        });

        // ISaveIdData を実装するデータ型ごとに SaveIdDtoValidator をDIに追加
        // 1. AssemblyRefを含むアセンブリから、条件に合致する型を探す
        Type saveIdDataType = typeof(ISaveIdData);

        // Only concrete types are kept, because an open validator over an interface or abstract
        // type could not be built.
        // The data types are 160's (NormeLin.HttpServices), their data validators this part's: a data type gets its
        // save-id validator where this part builds its data validator (the domains still out of the build hold none,
        // and a save-id validator without one could not be built).
        var dataValidatorTypes = typeof(AssemblyRef).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && !t.IsInterface)
            .SelectMany(t => t.GetInterfaces())
            .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IValidator<>))
            .Select(i => i.GetGenericArguments()[0])
            .ToHashSet();
        var validationTypes = typeof(HttpServices.AssemblyRef).Assembly.GetTypes().Where(t =>
            dataValidatorTypes.Contains(t) &&
            // 抽象クラスではない
            !t.IsAbstract &&
            // かつ、インターフェースではない
            !t.IsInterface &&
            // かつ、ISaveIdData を実装している
            saveIdDataType.IsAssignableFrom(t));

        // 2. 見つかった型をすべてループしてDIに登録
        foreach (var validationType in validationTypes)
        {
            // For example, a data type Foo gives SaveIdDtoValidator<Foo> behind
            // ISaveIdDtoValidator<Foo>; the data type must also satisfy the validator's new()
            // constraint or MakeGenericType throws.
            Type validatorType = typeof(SaveIdDtoValidator<>).MakeGenericType(validationType);
            Type serviceType = typeof(ISaveIdDtoValidator<>).MakeGenericType(validationType);

            // 3. コンテナに登録する
            services.AddScoped(serviceType, validatorType);
        }

        Type interfaceType = typeof(IDbDomainService);

        // Only public interfaces declared in the services assembly count as entries.
        IEnumerable<Type> dataBaseService = typeof(NormeLin.Services.AssemblyRef).Assembly.GetTypes()
            .Where(t =>
                // abstractクラスを除外
                !t.IsAbstract &&

                // Interfaceを除外
                !t.IsInterface &&

                // IDbDomainService を実装している型であること
                interfaceType.IsAssignableFrom(t));

        // Each class is registered under one interface only: the first match in GetTypes order,
        // which is not guaranteed to be stable.
        foreach (var r in dataBaseService)
        {
            Type? entry =
                typeof(NormeLin.Services.AssemblyRef).Assembly.GetTypes()
                //rが実装している公開インターフェースを探す
                .Where(t =>
                    t.IsInterface &&
                    t.IsAssignableFrom(r) &&
                    t.IsVisible &&
                    // IDbDomainService 自体は対象外
                    t != interfaceType)
                .FirstOrDefault();

            // A class with no other matching interface is silently skipped and cannot be resolved.
            if (entry != null)
            {
                //r: DB呼び出しクラスはentryインターフェースが呼ばれるとrが返ってくる
                services.AddScoped(entry, r);
            }
        }

        return services;
    }
}
