/*
 * Defines an Entity Framework context with five entity sets: translations, user translations,
 * parameters, enums and companies. It builds on a base context that also takes an IDbInfo. The
 * constructor forwards the typed options and IDbInfo to that base. The database provider therefore
 * comes only from the injected options.
 */
using System;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Common.Translation;
using ZalneBex.Default.Entities.Common.UserTranslation;
using ZalneBex.Default.Entities.Common.Parameter;
using ZalneBex.Default.Entities.Common.Enum;
using ZalneBex.Default.Entities.Common.Company;
using GarteVia.Core.Attributes;

namespace Jalvavel.DbUtils.Services.SqlData
{
    public class DbUtilsDbContext : global::ZalneBex.Default.SqlData.BaseDbContext
    {
        public virtual DbSet<global::ZalneBex.Default.Entities.Common.Translation.TranslationEntity> Trads { get; set; }

        public virtual DbSet<global::ZalneBex.Default.Entities.Common.UserTranslation.UserTranslationEntity> TradUsers { get; set; }

        public virtual DbSet<global::ZalneBex.Default.Entities.Common.Parameter.ParameterEntity> Parameters { get; set; }

        public virtual DbSet<global::ZalneBex.Default.Entities.Common.Enum.EnumEntity> Enums { get; set; }

        public virtual DbSet<global::ZalneBex.Default.Entities.Common.Company.CompanyEntity> Companies { get; set; }

        /// <summary>
        /// The generic options type ties this constructor to configuration registered for this
        /// context specifically.
        /// </summary>
        public DbUtilsDbContext(DbContextOptions<DbUtilsDbContext> options, global::ZalneBex.Core.SqlData.IDbInfo dbInfo)
            : base(options, dbInfo)
        { }

        /// <summary>
        /// The body is empty and does not call base, so no setup from the base OnConfiguring runs
        /// for this context.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
        }
    }
}
