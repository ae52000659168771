/*
 * Base EF Core context that runs an overridable audit hook on both save paths before persisting,
 * and exposes the current user id from the injected database info. During model building it adds
 * column conversions to every mapped entity. String properties get a converter that trims trailing
 * whitespace on read. CLR properties marked with the enum or boolean tiny-int or int attributes
 * get matching conversions. Derived contexts supply the entities and may override
 * ApplyAuditInformation, which is empty here.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.Attributes;
using ZalneBex.Core.SqlData.Converters;
using ZalneBex.Core.SqlData.Extensions;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Core.SqlData
{
    public abstract class CoreDbContext : DbContext, IDbContext, IEntityContext
    {
        protected IDbInfo dbInfo;

        public CoreDbContext(DbContextOptions options, IDbInfo dbInfo) : base(options)
        {
            // A null dbInfo fails at construction, so GetUserId can dereference it without
            // checking.
            this.dbInfo = dbInfo ?? throw new ArgumentNullException(nameof(dbInfo));
        }

        /// <summary>
        /// Saves all changes made in this context to the database.
        /// </summary>
        /// <returns></returns>
        public override int SaveChanges()
        {
            // The hook runs before the base save, so any changes it makes to tracked entries go
            // out in the same write.
            ApplyAuditInformation();
            return base.SaveChanges();
        }

        /// <summary>
        /// Saves all changes made in this context to the database.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            // The hook runs synchronously, before the asynchronous save starts.
            ApplyAuditInformation();
            return base.SaveChangesAsync(cancellationToken);
        }

        /// <summary>
		/// Gets the user identifier.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="InvalidOperationException">User identifier must be set before creating an instance of database context.</exception>
		public int GetUserId()
        {
            // A null UserId means no user was set, and the method throws rather than returning a
            // default id.
            if (!dbInfo.UserId.HasValue)
            {
                throw new InvalidOperationException("User identifier must be set before creating an instance of database context.");
            }

            return dbInfo.UserId.Value;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Only entity types already in the model when this loop runs are visited.
            foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            {
                foreach (var property in entityType.GetProperties())
                {
                    if (property.ClrType == typeof(string))
                    {
                        // Values are written unchanged and trimmed only on read, so a stored "abc
                        // " comes back as "abc", and null stays null.
                        property.SetValueConverter(
                            new Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter<string, string>(
                                v => v,
                                v => v == null ? null : v.TrimEnd()));
                    }
                }

                var type = entityType.ClrType;

                // The attribute markers are read from the public properties of the entity's CLR
                // class.
                var properties = type.GetProperties();
                var i = 0;
                while (i < properties.Length)
                {
                    var property = properties[i];

                    if (property
                        .GetCustomAttributes(typeof(EnumAsTinyIntAttribute), false)
                        .Any())
                    {
                        // A property that has the enum tiny-int attribute but is not an enum is
                        // left unconfigured.
                        if (property.PropertyType.IsEnum)
                        {
                            // The converter factory is generic, so it is closed over the
                            // property's enum type at run time and invoked as a static method with
                            // no arguments.
                            var converter = (Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter)typeof(Converter)
                                .GetMethod(nameof(Converter.CreateEnumToTinyIntConverter))
                                .MakeGenericMethod(property.PropertyType)
                                .Invoke(null, null);
                            modelBuilder
                                .Entity(type)
                                .Property(property.PropertyType, property.Name)
                                .HasConversion(converter)
                                .HasColumnType("tinyint");
                        }
                    }

                    // Each attribute is checked on its own, so a property with several markers has
                    // each configuration applied in this order.
                    if (property
                        .GetCustomAttributes(typeof(BoolAsTinyIntAttribute), false)
                        .Any())
                    {
                        modelBuilder
                            .Entity(type)
                            .Property(property.Name)
                            .SetBoolAsTinyIntConverter();
                    }

                    if (property
                        .GetCustomAttributes(typeof(BoolAsIntAttribute), false)
                        .Any())
                    {
                        modelBuilder
                            .Entity(type)
                            .Property(property.Name)
                            .SetBoolAsIntConverter();
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Empty by default. Both SaveChanges overloads call it, so derived contexts can override
        /// it to adjust tracked entities before saving.
        /// </summary>
        protected virtual void ApplyAuditInformation()
        {
        }
    }
}
