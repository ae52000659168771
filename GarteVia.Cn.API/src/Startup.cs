using ILogger = Microsoft.Owin.Logging.ILogger;
using Autofac;
using Autofac.Integration.Owin;
using Autofac.Integration.WebApi;
using Microsoft.AspNet.SignalR;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Logging;
using Microsoft.Owin.Security.Jwt;
using Microsoft.Owin.Security.OAuth;
using Owin;
using GarteVia.Cn.API.Helper;
using GarteVia.Cn.API.Providers;
using GarteVia.Cn.API.Swagger;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Providers;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Repositories;
using Jalvavel.Logic.Repositories.Documents;
using Jalvavel.Logic.Services;
using Jalvavel.Logic.Services.Handling;
using Jalvavel.Logic.Services.WorkUnit;
using Swashbuckle.Application;
using Swashbuckle.Swagger;
using System;
using System.Configuration;
using System.IO;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Text;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Web.Hosting;

namespace GarteVia.Cn.API
{
    /// <summary>
    /// Configuration class for API which is used on startup of the application.
    /// </summary>
    public partial class Startup
    {
        /// <summary>
        /// Executing assembly of the API.
        /// </summary>
        private Assembly executingAssy = Assembly.GetExecutingAssembly();

        /// <summary>
        /// Name of this module.
        /// Is displayed in Swagger documentation.
        /// </summary>
        public static string ModuleName => "GarteVia.Cn.API";

        /// <summary>
        /// Gets or sets base url for API, e.g. "http://localhost:6952/apache".
        /// </summary>
        public static string ApiBaseUrl => "http://localhost:7606/apache";

        /// <summary>
        /// Default port of Sp API on which it is hosted on Apache server.
        /// <para>This is defined by Apache server configuration.</para>
        /// </summary>
        public static ushort DefaultApiPort => 6951;

        /// <summary>
        /// Gets url which is used for authentication purposes.
        /// </summary>
        private static string TokenUrl => ApiBaseUrl + "/oauth/token";

        /// <summary>
        /// Issuer of acceptable token for use though Melbevan authentication.
        /// </summary>
        private static string melbevanIssuer => "https://partner-issuer.example";

        /// <summary>
        /// Audience of acceptable token for use though Melbevan authentication.
        /// </summary>
        private static string melbevanAudience => "https://partner-issuer.example/audience";

        /// <summary>
        /// Issuer of acceptable token for use though Sp authentication.
        /// </summary>
        private static string spIssuer => "https://auth-issuer.example";

        /// <summary>
        /// Audience of acceptable token for use though Sp authentication.
        /// </summary>
        private static string spAudience => "https://auth-audience.example";

        /// <summary>
        /// Key for use though Melbevan authentication: the MelbevanSigningKey application setting, else the built-in one.
        /// </summary>
        private static byte[] melbevanKey = Encoding.ASCII.GetBytes(ConfigurationManager.AppSettings["MelbevanSigningKey"] ?? "PARTNER_SIGNING_KEY_PLACEHOLDER");

        /// <summary>
        /// Key for use though Sp authentication: the SpSigningKey application setting, else the built-in one.
        /// </summary>
        private static byte[] spKey => Encoding.ASCII.GetBytes(ConfigurationManager.AppSettings["SpSigningKey"] ?? "SIGNING_KEY_PLACEHOLDER_AT_LEAST_32_BYTES_LONG");

        /// <summary>
        /// Expiration time span for each brand new access token.
        /// </summary>
        internal static TimeSpan DefaultAccessTokenExpireTimeSpan = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Expiration time span for refreshing the access token.
        /// </summary>
        internal static TimeSpan DefaultRefreshTokenExpireTimeSpan = TimeSpan.FromHours(12);

        /// <summary>
        /// Configuration method of Web API project.
        /// </summary>
        /// <param name="appBuilder">App build object used for configuration</param>
        public void Configuration(IAppBuilder appBuilder)
        {
            // Default configuration of web api project
            HttpConfiguration config = new HttpConfiguration();

            config.EnableCors(new EnableCorsAttribute(origins: "*", headers: "*", methods: "*"));

            // Registering routes to controllers
            System.Web.Http.HttpConfigurationExtensions.MapHttpAttributeRoutes(config);

            config
                .EnableSwagger(configuration =>
                {
                    configuration.SingleApiVersion("v1", ModuleName); // Properies of swagger

                    configuration.IncludeXmlComments(GetXmlCommentsDocument);

                    configuration.OAuth2("oauth2")
                                 .Description("OAuth2 Authentication")
                                 .Flow("password")
                                 .TokenUrl(TokenUrl);

                    // Semi-automatic authentication by using OAuth2, marking methods with attributes
                    configuration.OperationFilter<SwaggerAssignOAuth2SecurityRequirements>();

                    configuration.OperationFilter<FileUploadOperationFilter>();
                    configuration.OperationFilter<FileDownloadOperationFilter>();

                    configuration.CustomProvider(p => new TokenSwaggerProvider(p));

                    configuration.PrettyPrint();
                })
                .EnableSwaggerUi(configuration =>
                {
                    configuration.InjectStylesheet(executingAssy, "GarteVia.Cn.API.Resources.SustainablePlmStyle.css");
                    configuration.CustomAsset("index", executingAssy, "GarteVia.Cn.API.Resources.XIndex.html");
                    configuration.EnableOAuth2Support("ignored", "ignored", "ignored");
                });

            // Allow cross-origin requests for the whole OWIN pipeline
            appBuilder.UseCors(CorsOptions.AllowAll);

            // Configure logging library being used in this module - API
            ConfigureOwinLogger(appBuilder);

            // Registration of IoC, used for dependency injection
            ConfigureIoC(appBuilder, config);

            // Authentication configuration using OWIN
            ConfigureAuthentication(appBuilder);

            // Configuration of output formatting
            ConfigureFormatters(appBuilder, config);

            WebApiAppBuilderExtensions.UseWebApi(appBuilder, config);

            appBuilder.MapSignalR();

            // Setup logging framework
            if (HostingEnvironment.IsHosted) // When hosted under IIS
            {
                string logFilePath = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, "Logs");

                Variables.LogArgs = true;
                Log.StartSession(
                    targets: LogTarget.File,
                    filePath: logFilePath,
                    eventSource: "apache");
            }
        }

        /// <summary>
        /// Configure logging framework for API (OWIN).
        /// </summary>
        /// <param name="appBuilder">App builder object.</param>
        private void ConfigureOwinLogger(IAppBuilder appBuilder)
        {
            // Setup logging framework
            appBuilder.SetLoggerFactory(new SpLoggerFactory());

            // Request logging
            appBuilder.Use<SpLoggingMiddleware>(appBuilder);
        }

        /// <summary>
        /// Configure IoC (inversing of control) on auto-pilot.
        /// <para>Method is used for dependency injection.</para>
        /// </summary>
        internal static void ConfigureIoC(IAppBuilder appBuilder, HttpConfiguration config)
        {
            ContainerBuilder diContainerBuilder = new ContainerBuilder();

            // Owin logger
            ILogger logger = appBuilder.CreateLogger("Apache");


            ConfigureIoC(diContainerBuilder, config, logger, null, null, CncServiceHelper.Instance);

            // Register IoC container to app builder
            IContainer diContainer = diContainerBuilder.Build();

            // Setting DependencyResolver for Autofac IoC
            config.DependencyResolver = new AutofacWebApiDependencyResolver(diContainer);

            // Setting AutofacContainer for OWIN
            appBuilder.UseAutofacMiddleware(diContainer);
            appBuilder.UseAutofacWebApi(config);
        }

        /// <summary>
        /// Configure IoC container.
        /// </summary>
        /// <param name="config">Configuration object (only for API project).</param>
        /// <param name="logger">Logger object.</param>
        /// <param name="dbParams">Database parameters object - DbParams.</param>
        /// <param name="diContainerBuilder">DI container builder.</param>
        internal static void ConfigureIoC(
            ContainerBuilder diContainerBuilder,
            HttpConfiguration config = null,
            ILogger logger = null,
            IDbParams dbParams = null,
            IContributor contributor = null,
            ICncService cncService = null)
        {
            // Register API controllers using assembly scanning from the calling assembly.
            diContainerBuilder.RegisterApiControllers(Assembly.GetExecutingAssembly());

            diContainerBuilder.RegisterInstance(cncService.GetLocalParams()).SingleInstance();
            if (logger != null)
            {
                diContainerBuilder.RegisterInstance(logger).SingleInstance();
            }

            diContainerBuilder.RegisterInstance(cncService).SingleInstance();

            if (config != null)
            {
                diContainerBuilder.RegisterHttpRequestMessage(config);
            }

            if (dbParams != null)
            {
                diContainerBuilder.RegisterInstance(dbParams).SingleInstance();
            }
            else
            {
                diContainerBuilder.Register(c => DbParams.FromToken(c)).As<IDbParams>().InstancePerRequest();
            }

            if (contributor != null)
            {
                diContainerBuilder.RegisterInstance(contributor).SingleInstance();
            }
            else
            {
                diContainerBuilder.Register(c => Contributor.FromToken(c)).As<IContributor>().InstancePerRequest();
            }

            // The assemblies of another version's names, joined to this tree's: "Sp.Logic" held ConnectionProvider and the
            // providers (NormeLin.Base here), "Sp.Logic.BackEnd" the other providers (NormeLin.Plm) and the scope factory (this
            // assembly), "Sp.Logic.Shared" the configuration, repositories, services and work units (Jalvavel.Logic).
            var logicAssy = Assembly.Load(new AssemblyName("NormeLin.Base"));
            var backEndLogicAssy = Assembly.Load(new AssemblyName("NormeLin.Plm"));
            diContainerBuilder
                .RegisterAssemblyTypes(logicAssy)
                .Where(t => t == typeof(ConnectionProvider))
                .AsImplementedInterfaces()
                .PerCall();

            diContainerBuilder
                .RegisterAssemblyTypes(logicAssy, backEndLogicAssy)
                .Where(t => t.IsSubclassOf(typeof(ProviderBase)))
                .AsImplementedInterfaces()
                .PropertiesAutowired()
                .PerCall();

            var sharedLocalAssy = Assembly.Load(new AssemblyName("Jalvavel.Logic"));
            diContainerBuilder
                .RegisterAssemblyTypes(sharedLocalAssy)
                .Where(t => t == typeof(SpConfiguration))
                .AsImplementedInterfaces()
                .PerCall();

            diContainerBuilder
                .RegisterAssemblyTypes(sharedLocalAssy)
                .Where(t => t.IsSubclassOf(typeof(RepositoryBase)))
                .Except<DocumentRepository>()
                .AsImplementedInterfaces()
                .PropertiesAutowired(new SpConfigurationPropertySelector())
                .PerCall();


            diContainerBuilder
                .RegisterAssemblyTypes(sharedLocalAssy)
                .Where(t => t.IsSubclassOf(typeof(ServiceBase)))
                .AsImplementedInterfaces()
                .PropertiesAutowired(new SpConfigurationPropertySelector())
                .PerCall();

            diContainerBuilder
                .RegisterAssemblyTypes(sharedLocalAssy)
                .Where(t => t.IsAssignableTo<IWorkUnit>())
                .Except<InlineWorkUnit>()
                .AsImplementedInterfaces()
                .PerCall();


            var shAssy = Assembly.Load(new AssemblyName("GarteVia.Cn.API"));
            diContainerBuilder
                .RegisterAssemblyTypes(shAssy)
                .Where(t => t == typeof(IsolatedLifetimeScopeFactory))
                .AsImplementedInterfaces()
                .SingleInstance();

            diContainerBuilder.RegisterGeneric(typeof(ScopeContext<>)).As(typeof(IScopeContext<>)).SingleInstance();
        }

        /// <summary>
        /// Configuration of authentication for OWIN.
        /// <para>Authentication server configuration and JWT token configuration.</para>
        /// </summary>
        /// <param name="appBuilder">App builder object.</param>
        private void ConfigureAuthentication(IAppBuilder appBuilder)
        {
            appBuilder.UseOAuthAuthorizationServer(GetOAuthOptionsServer(CncServiceHelper.Instance));

            appBuilder.UseJwtBearerAuthentication(GetJwtBearerAuthenticationOptions(CncServiceHelper.Instance));
        }

        /// <summary>
        /// Configuring authorization server for OWIN.
        /// </summary>
        /// <returns></returns>
        private OAuthAuthorizationServerOptions GetOAuthOptionsServer(ICncService cncService)
        {
            OAuthAuthorizationServerOptions options;

            PlmAuthorizationServerProvider provider = new PlmAuthorizationServerProvider(cncService.GetLocalParams());

            // Configuration of authorization server options
            options = new OAuthAuthorizationServerOptions
            {
                AllowInsecureHttp = true, // Used only for test purposes!
                TokenEndpointPath = new PathString("/oauth/token"), // Url for retrieving an access token to use in Web API

                Provider = provider,

                AccessTokenExpireTimeSpan = DefaultAccessTokenExpireTimeSpan, // Time after which the custom access token expires

                RefreshTokenProvider = new PlmRefreshTokenProvider(DefaultRefreshTokenExpireTimeSpan)
            };

            // Creation of custom token format from JSON web token
            options.AccessTokenFormat =
                new CustomJwtFormat(
                    new SymmetricSecurityKey(spKey), spIssuer, spAudience, options);

            return options;
        }

        /// <summary>
        /// Configuration of OWIN output formatters; only the JSON and XML formatters are kept.
        /// </summary>
        /// <param name="config">Configuration of HTTP (API) project.</param>
        private void ConfigureFormatters(IAppBuilder appBuilder, HttpConfiguration config)
        {
            MediaTypeFormatterCollection formatters = config.Formatters;

            IEnumerable<MediaTypeFormatter> matchingFormatters = formatters.Where(mtf =>
            {
                Type type = mtf.GetType();
                return type != typeof(JsonMediaTypeFormatter) && type != typeof(XmlMediaTypeFormatter);
            });

            while (matchingFormatters != null && matchingFormatters.Count() > 0)
            {
                // Removing all formatters other than JSON and XML from the HTTP response
                config.Formatters.Remove(matchingFormatters.First());
            }
        }

        /// <summary>
        /// Method for providing document of XML comments
        /// so that it can be included in Swagger doc (swagger.json).
        /// </summary>
        /// <returns></returns>
        private XPathDocument GetXmlCommentsDocument()
        {
            // To include XML comments dynamically
            string relativePath = @"GarteVia.Cn.API.Apache.xml";

            XPathDocument xmlDocument = null;
            var resourceName = relativePath;

            using (Stream stream = executingAssy.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    xmlDocument = new XPathDocument(stream);
                }
            }

            return xmlDocument;
        }
    }
}
