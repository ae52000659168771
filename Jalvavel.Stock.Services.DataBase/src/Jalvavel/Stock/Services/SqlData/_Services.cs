/*
 * Registers the stock data services with dependency injection and defines the types they share.
 * AddStockServices gets a logger (setting up HTTP logging if none is passed), registers
 * StockDbContext with a SQL Server connection taken from IDbInfo, then registers the article and
 * threshold services. StockDbContext exposes the article and threshold tables. DefaultEnumMapper
 * converts between two enum types in both directions, and PreparedEntity pairs an entity with its
 * validation failures.
 */
using AutoMapper;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarteVia.Core;
using ObvaTec;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Jalvavel.Stock;
using Jalvavel.Stock.Services;
using Jalvavel.Stock.Services.SqlData;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.Services.DataBase.StockArticles;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Services.SqlData
{
    public class StockDbContext : BaseDbContext
    {
        public virtual DbSet<StockArticleEntity> StockArticles { get; set; }
        public virtual DbSet<StorageThresholdEntity> StorageThresholds { get; set; }

        public StockDbContext(DbContextOptions<StockDbContext> options, IDbInfo dbInfo
    )
        : base(options, dbInfo)
            { }

        /// <summary>
        /// The empty override skips the base OnConfiguring, so the context uses only the options
        /// passed to its constructor, as set in AddStockServices.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            { }
    }
}

namespace Jalvavel.Stock.StorageThresholds
{
    public partial class StorageThresholdLink : DomainLink<StorageThreshold, StorageThresholdLink.AdditionalProperties, StorageThresholdLink.ExpandLinks>
    {
        /// <summary>
        /// Each value is a distinct power of two so they can be combined, e.g. StorageName |
        /// LocationName = 6.
        /// </summary>
        [Flags]
        public enum AdditionalProperties
        {
            None = 0,
            StockArticleName = 1,
            StorageName = 2,
            LocationName = 4,
            CanInputLength = 8,
            CanInputWidth = 16,
            /// <summary>
            /// All is 1+2+4+8+16 = 31; a new member must be added here as well to be part of All.
            /// </summary>
            All = StockArticleName | StorageName | LocationName | CanInputLength | CanInputWidth
        }
    }
}

namespace Jalvavel.Stock.Services
{
    public class AssemblyRef { }

    /// <summary>
    /// The DependencyInjection class provides an interface for registering services and repositories 
    /// in the dependency injection container using the Microsoft.Extensions.DependencyInjection framework.
    /// </summary>
    public static class DependencyInjection
    {
        public static void AddStockServices(this IServiceCollection services, IConfiguration configuration, Logger? logger = null)
        {
            var logContext = "Services Register";
            // HTTP logging is registered only when the caller passes no logger; passing a logger
            // skips AddHttpLogging.
            if (logger == null)
            {
                logger = services.AddDefaultLogging(configuration, logContext);
            }
            logger.Info(() => "Start register Stock Services");

            // The options lambda runs when the context options are built, not during registration,
            // so IDbInfo must be registered by the time a StockDbContext is resolved.
            services.AddDbContext<StockDbContext>((serviceProvider, options) =>
            {
                var dbInfo = serviceProvider.GetRequiredService<IDbInfo>();
                // When no database is configured, no provider is set and only the two warnings are
                // logged, whenever the options are built.
                if (dbInfo.IsDatabaseConfigured())
                {
                    options.UseSqlServer(dbInfo.GetConnectionString());
                }
                else
                {
                    logger.Warn("Database provider not initialized, use empty SQL Server connection");
                    logger.Warn("No Database configured, trying to get Database Information from runtime secrets");
                }
            });

            // The context is registered before the services, which are each registered with their
            // service, link, domain and entity types.
            services.AddStockService<DbStockArticleService, StockArticleLink, StockArticle, StockArticleEntity>(); 
            services.AddStockService<DbStorageThresholdService, StorageThresholdLink, StorageThreshold, StorageThresholdEntity>(); 
        }

        /// <summary>
        /// Reads HTTP logging options from configuration, copies them into the framework's
        /// HttpLoggingOptions and returns an NLog logger named after logContext.
        /// </summary>
        private static Logger AddDefaultLogging(this IServiceCollection serviceCollection, IConfiguration configuration, string logContext)
        { 
            var options = new ExtendedHttpLoggingOptions(configuration).GetHttpLoggingOptions();
            serviceCollection.AddHttpLogging(o =>
            {
                var source = options.HttpLoggingOptions;
                o.LoggingFields = source.LoggingFields;
                o.RequestBodyLogLimit = source.RequestBodyLogLimit;
                o.ResponseBodyLogLimit = source.ResponseBodyLogLimit;
                o.CombineLogs = source.CombineLogs;
                // Clearing before UnionWith makes each header set hold exactly the configured
                // headers, not the defaults plus them.
                o.RequestHeaders.Clear();
                o.RequestHeaders.UnionWith(source.RequestHeaders);
                o.ResponseHeaders.Clear();
                o.ResponseHeaders.UnionWith(source.ResponseHeaders);
            });
            NLog.Logger logger = LogManager.GetLogger(logContext);
            return logger;
        }
    }

    public class DefaultEnumMapper<TEnum1, TEnum2> : Profile where TEnum1: Enum where TEnum2: Enum
    {
        public DefaultEnumMapper()
        {
            // Each direction converts the source value with AsEnum, so one profile covers both
            // mappings between the pair.
            CreateMap<TEnum1, TEnum2>().ConvertUsing((src, ctx) => src.AsEnum<TEnum2>());
            CreateMap<TEnum2, TEnum1>().ConvertUsing((src, ctx) => src.AsEnum<TEnum1>());
        }

    }
    /// <summary>
    /// Entity stays at its default until set; Validations starts as an empty list, not null.
    /// </summary>
    public class PreparedEntity<T> where T : IEntity
    {
        T db;
        List<ValidationFailure> validations = new();

        public T Entity
        {
            get => db;
            set => db = value;
        }
        public List<ValidationFailure> Validations
        {
            get => validations;
            set => validations = value;
        }
    }

}
