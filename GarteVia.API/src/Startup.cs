/*
 * Sets up an OWIN-hosted Web API. Configuration adds OAuth token issuance and JWT bearer checks,
 * trims the formatters, serves embedded static files, enables Swagger and its UI, maps attribute
 * routes, and adds CORS, logging and SignalR. It then builds an Autofac container and makes it the
 * Web API dependency resolver. The static ConfigureIoC overload holds every registration, and a
 * caller may pass fixed db params or a contributor; otherwise both are built per request from the
 * token. Static fields are read once at type initialization and are used by both the authorization
 * server and the container.
 */
using ILogger = Microsoft.Owin.Logging.ILogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Web.Http;
using Autofac;
using Autofac.Integration.Owin;
using Autofac.Integration.WebApi;
using Owin;
using System.IO;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Logging;
using Microsoft.Owin.Security.OAuth;
using GarteVia.API.Helper;
using GarteVia.API.Providers;
using GarteVia.API.Swagger;
using NormeLin;
using Jalvavel.Logic;
using ValvoNia.Base;
using Jalvavel.Logic.Services.WorkUnit;
using ZalneBex.Enums;
using ValvoNia.Base.Enums;
using System.Web;
using System.Web.Hosting;
using NormeLin.Base.Providers;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Repositories;
using Jalvavel.Logic.Repositories.Documents;
using Jalvavel.Logic.Services;
using Jalvavel.Logic.Objects;
using Microsoft.Owin.StaticFiles;
using Swashbuckle.Application;
using System.Xml.XPath;
using Microsoft.Owin.FileSystems;
using Autofac.Core;
using Autofac.Builder;
using Swashbuckle.Swagger;
using Api = GarteVia.API;

namespace GarteVia.API
{
    public partial class Startup
    {
        /// <summary>
        /// nameof yields only the last identifier, so this is "API", which becomes the Swagger
        /// document title.
        /// </summary>
        public static string ModuleName => nameof(API);

        public static string ApiBaseUrl => $"https://localhost:{DefaultApiPort}/";

        /// <summary>
        /// Holds the manifest resources read by GetXmlComments and the Swagger UI stylesheet and
        /// icon.
        /// </summary>
        private Assembly executingAssy = Assembly.GetExecutingAssembly();

        public static ushort DefaultApiPort => (ushort)2000;

        /// <summary>
        /// Access tokens last five minutes; the twelve-hour value goes to PlmRefreshTokenProvider
        /// for refresh tokens.
        /// </summary>
        internal static TimeSpan DefaultAccessTokenExpireTimeSpan = TimeSpan.FromMinutes(5);
        internal static TimeSpan DefaultRefreshTokenExpireTimeSpan = TimeSpan.FromHours(12);
        /// <summary>
        /// Read once when the type initializes; the same object goes to the authorization server
        /// provider and is registered as the ILocalParams singleton.
        /// </summary>
        static LocalParams LocalParams = Jalvavel.Logic.Objects.LocalParams.ReadLocalParams();
        static string TokenUrl => ApiBaseUrl + "Token";
        static byte[] melbevanKey = System.Text.Encoding.ASCII.GetBytes(Api.Helper.Security.SecretKey);
        static string melbevanIssuer => $"https://{AuthorizationServerProvider.AuthorizationServerBaseName}";
        static string melbevanAudience => $"https://{AuthorizationServerProvider.AuthorizationServerBaseName}/resources";

        /// <summary>
        /// These three feed CustomJwtFormat; spKey is a property, so each read encodes a new byte
        /// array.
        /// </summary>
        static string spIssuer => "SharePro";
        static string spAudience => "SharePro/Base";
        static byte[] spKey => System.Text.Encoding.ASCII.GetBytes(Api.Helper.Security.SharedCustomJwtKey);

        /// <summary>
        /// Each source pairs a route prefix with an assembly name and a path; the swagger prefixes
        /// point at the Swashbuckle assembly.
        /// </summary>
        private EmbeddedFs embeddedFS = new EmbeddedFs(new EmbeddedFsSource[] {
            new() { Route = "", AssemblyName = "GarteVia.API", Path = ""},
            new() { Route = "swagger-docs/", AssemblyName = "Swashbuckle", Path = "" },
            new() { Route = "swagger/", AssemblyName = "Swashbuckle", Path = "" },
            new() { Route = "Content/", AssemblyName = "", Path = "Content/" },
        });

        public void Configuration(IAppBuilder appBuilder)
        {
            var config = new HttpConfiguration();
            // Authentication middleware is added first so the token endpoint and bearer checks run
            // before static files and Web API in the OWIN pipeline.
            ConfigureAuthentication(appBuilder);
            ConfigureFormatters(appBuilder, config);
            config.EnableCors(new System.Web.Http.Cors.EnableCorsAttribute("*", "*", "*"));

            // ServeUnknownFileTypes lets embedded files with any extension be returned, not just
            // known MIME types.
            appBuilder.UseStaticFiles(new StaticFileOptions(){ FileSystem = embeddedFS, ServeUnknownFileTypes = true });

            // The same config object is changed further below by Swagger, attribute routes and the
            // dependency resolver set in ConfigureIoC.
            appBuilder.UseWebApi(config);

            config
                .EnableSwagger(ConfigSwagger)
                .EnableSwaggerUi(ConfigSawggerUi);


            config.MapHttpAttributeRoutes();

            // OWIN runs middleware in registration order, so this CORS layer sits after static
            // files and Web API.
            appBuilder.UseCors(CorsOptions.AllowAll);

            ConfigureOwinLogger(appBuilder);

            // Only under ASP.NET hosting is a file log session started, writing to log.txt in the
            // application folder with argument logging turned on.
            if (HostingEnvironment.IsHosted)
            {
                var logPath = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, "log.txt");
                Variables.LogArgs = true;
                Log.StartSession(LogTarget.File, logPath, YearOfSignintJsonSerializer.Instance);
            }

            appBuilder.MapSignalR();

            // Runs last, so the resolver it sets covers controllers from every route mapped above.
            ConfigureIoC(appBuilder, config);

            Log.WriteLog(LogEventType.Start, "Configure API Module StartUp END" + LocalParams.ToDebugString());
        }

        /// <summary>
        /// The factory must be set before ConfigureIoC calls CreateLogger("OWIN"), otherwise that
        /// logger would come from the default factory.
        /// </summary>
        private void ConfigureOwinLogger(IAppBuilder appBuilder)
        {
            appBuilder.SetLoggerFactory(new SpLoggerFactory());
            appBuilder.Use<SpLoggingMiddleware>(appBuilder);
        }

        /// <summary>
        /// Autofac's OWIN middleware is added before its Web API bridge so requests get a lifetime
        /// scope before controllers are resolved.
        /// </summary>
        internal static void ConfigureIoC(IAppBuilder appBuilder, HttpConfiguration config)
        {
            var builder = new ContainerBuilder();
            var logger = appBuilder.CreateLogger("OWIN");
            ConfigureIoC(builder, config, logger);

            var container = builder.Build();
            config.DependencyResolver = new AutofacWebApiDependencyResolver(container);
            appBuilder.UseAutofacMiddleware(container);
            appBuilder.UseAutofacWebApi(config);
        }

        /// <summary>
        /// Usable without OWIN: a null logger or config is simply not registered. A null dbParams
        /// or contributor switches to per-request registration built from the token, which needs a
        /// request lifetime scope to resolve.
        /// </summary>
        internal static void ConfigureIoC(ContainerBuilder diContainerBuilder, HttpConfiguration config = null, ILogger logger = null, IDbParams dbParams = null, IContributor contributor = null)
        {
            diContainerBuilder.RegisterApiControllers(Assembly.GetExecutingAssembly());
            diContainerBuilder.RegisterInstance(LocalParams).As<ILocalParams>().SingleInstance();
            if (logger != null)
                diContainerBuilder.RegisterInstance(logger).SingleInstance();
            if (config != null)
                diContainerBuilder.RegisterHttpRequestMessage(config);
            if (dbParams != null)
            {
                diContainerBuilder.RegisterInstance(dbParams).SingleInstance();
            }
            else
            {
                diContainerBuilder
                        .Register(c => DbParams.FromToken(c))
                        .As<IDbParams>()
                        .InstancePerRequest();
            }

            if (contributor != null)
            {
                diContainerBuilder.RegisterInstance(contributor).SingleInstance();
            }
            else
            {
                diContainerBuilder
                    .Register(c => Contributor.FromToken(c))
                    .As<IContributor>()
                    .InstancePerRequest();
            }


            // "NormeLin" was the name of the data assembly that held the connection provider and the providers: here they are
            // NormeLin.Base (ConnectionProvider, ProviderBase and its providers) and NormeLin.Plm (the other providers).
            var assemblyData = Assembly.Load(new AssemblyName("NormeLin.Plm"));
            // Assembly.Load throws if a name cannot be found. Each block below scans assemblies,
            // filters by type, and exposes the matches under their interfaces. Provider subclasses
            // are taken from all three assemblies. Repository and service types get property
            // injection through SpConfigurationPropertySelector. DocumentRepository and
            // InlineWorkUnit are left out of their scans, and when several types share an
            // interface Autofac returns the last registered.
            var assemblyDataBase = Assembly.Load(new AssemblyName("NormeLin.Base"));
            // "Sp.Logic" was the name of the assembly that holds SpConfiguration, RepositoryBase, ServiceBase and the work units: Jalvavel.Logic here.
            var assemblyLogic = Assembly.Load(new AssemblyName("Jalvavel.Logic"));

            //NormeLin
            diContainerBuilder
                .RegisterAssemblyTypes(assemblyDataBase)
                .Where(t => t == typeof(ConnectionProvider))
                .AsImplementedInterfaces()
                .PerCall();

            //Sp.Logic
            //register and autowire of Object (IStreamObject, IChannelObject...)
            diContainerBuilder
                .RegisterAssemblyTypes(assemblyData, assemblyDataBase, assemblyLogic)
                .Where(t => t.IsSubclassOf(typeof(ProviderBase)))
                .AsImplementedInterfaces()
                .PropertiesAutowired(PropertyWiringOptions.None)
                .PerCall();

            //Sp.Logic

            var assemblySpLogic = Assembly.Load(new AssemblyName("Jalvavel.Logic"));

            //all SpConfiguration - it is with ability to property injection 
            diContainerBuilder
                .RegisterAssemblyTypes(assemblySpLogic)
                .Where(t => t == typeof(SpConfiguration))
                .AsImplementedInterfaces()
                .PerCall();

            //all classes in Repository
            diContainerBuilder
                .RegisterAssemblyTypes(assemblySpLogic)
                .Where(t => t.IsSubclassOf(typeof(RepositoryBase)))
                .Except<DocumentRepository>()
                .AsImplementedInterfaces()
                .PropertiesAutowired(new SpConfigurationPropertySelector(), false)
                .PerCall();

            //all classes in Services 
            diContainerBuilder
                .RegisterAssemblyTypes(assemblySpLogic)
                .Where(t => t.IsSubclassOf(typeof(ServiceBase)))
                .AsImplementedInterfaces()
                .PropertiesAutowired(new SpConfigurationPropertySelector(), false)
                .PerCall();

            //IWorkUnit - InlineWorkUnit used only for test IoC DoNotTouch from Tests
            diContainerBuilder
                .RegisterAssemblyTypes(assemblySpLogic)
                .Where(t => t.IsAssignableTo<IWorkUnit>())
                .Except<InlineWorkUnit>()
                .AsImplementedInterfaces()
                .PerCall();

            //IsolatedLifetimeScopeFactory
            var spLogicAssembly = Assembly.Load("GarteVia.API");
            // The API assembly is scanned so only IsolatedLifetimeScopeFactory is registered, as
            // one shared instance under its interfaces.
            diContainerBuilder
                .RegisterAssemblyTypes(spLogicAssembly)
                .Where(t => t == typeof(IsolatedLifetimeScopeFactory))
                .AsImplementedInterfaces()
                .SingleInstance();
            // An open generic registration: each closed IScopeContext<T> resolves to its own
            // single ScopeContext<T>.
            diContainerBuilder.RegisterGeneric(typeof(ScopeContext<>))
                .As(typeof(IScopeContext<>))
                .SingleInstance();
        }

        private void ConfigureAuthentication(IAppBuilder appBuilder)
        {
            appBuilder.UseOAuthAuthorizationServer(GetOAuthOptionsServer());
            appBuilder.UseJwtBearerAuthentication(GetJwtBearerAuthenticationOptions());
        }

        /// <summary>
        /// AllowInsecureHttp false means the /Token endpoint answers only over HTTPS.
        /// </summary>
        OAuthAuthorizationServerOptions GetOAuthOptionsServer()
        {
            OAuthAuthorizationServerOptions oAuthOptions;
            var provider = new PlmAuthorizationServerProvider(LocalParams);
            oAuthOptions = new OAuthAuthorizationServerOptions()
            {
                AllowInsecureHttp = false,
                TokenEndpointPath = new Microsoft.Owin.PathString("/Token"),
                Provider = provider,
                AccessTokenExpireTimeSpan = DefaultAccessTokenExpireTimeSpan,
                RefreshTokenProvider = new PlmRefreshTokenProvider(DefaultRefreshTokenExpireTimeSpan)
            };
            // Set after construction because CustomJwtFormat is given the options object itself,
            // along with the spKey symmetric key, issuer and audience.
            oAuthOptions.AccessTokenFormat = new CustomJwtFormat(new SymmetricSecurityKey(spKey), spIssuer, spAudience, oAuthOptions);
            return oAuthOptions;
        }

        private void ConfigureFormatters(IAppBuilder appBuilder, HttpConfiguration config)
        {
            //Remove all formatters except JSON and XML
            var formatters = config.Formatters.Where(mtf => ((mtf).GetType() != typeof(JsonMediaTypeFormatter)) && ((mtf).GetType() != typeof(XmlMediaTypeFormatter)));
            // Where is lazy, so each pass re-reads the current collection and removing First
            // shrinks it until empty. With the default Json, Xml, FormUrlEncoded and
            // JQueryMvcFormUrlEncoded formatters, two passes remove the last two. The check is on
            // exact type, so subclasses of the JSON or XML formatter are removed as well.
            while (formatters != null && formatters.Count() > 0)
                config.Formatters.Remove(formatters.First());
}

        void ConfigSwagger(SwaggerDocsConfig cnf)
        {
            // One version "v1", titled with ModuleName.
            cnf.SingleApiVersion("v1", ModuleName);
            // The UI's OAuth2 password flow posts credentials to TokenUrl.
            cnf.OAuth2("oauth2"
                      ).Description("Login for Authorization for password.Use login credentials from user and token from login for calling of API"
                      ).Flow("password"
                      ).TokenUrl(TokenUrl);
            cnf.OperationFilter<SwaggerAssignOAuth2SecurityRequirements>();
            cnf.OperationFilter<FileUploadOperationFilter>();
            cnf.OperationFilter<FileDownloadOperationFilter>();
            cnf.IncludeXmlComments(GetXmlComments);
            // The default Swagger provider is wrapped, not replaced.
            cnf.CustomProvider((p) => new TokenSwaggerProvider(p));

            cnf.PrettyPrint();
        }

        /// <summary>
        /// Returns null when the resource name is not embedded in this assembly.
        /// </summary>
        XPathDocument GetXmlComments()
        {
            XPathDocument result = null;
            var res = "GarteVia.API.bin.plmApi.xml";
            using (var stream = executingAssy.GetManifestResourceStream(res))
            {
                if (stream != null)
                    result = new XPathDocument(stream);
            }
            return result;
        }

        /// <summary>
        /// Stylesheet and favicon come from resources embedded in this assembly, and OAuth2 support
        /// in the UI gets fixed client values.
        /// </summary>
        void ConfigSawggerUi(SwaggerUiConfig cnf)
        {
            cnf.InjectStylesheet(executingAssy, "GarteVia.API.Content.SharePro.css");
            cnf.CustomAsset("favicon-16x16", executingAssy, "GarteVia.API.Content.img.logo_rb_30x30.png");
            cnf.EnableOAuth2Support("shareProApAppName", "SelectMe", "HaveFun");
        }
    }
}
