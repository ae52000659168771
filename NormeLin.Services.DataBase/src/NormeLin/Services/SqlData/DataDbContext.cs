/*
 * Entity Framework Core context for the service, with one DbSet for each entity type it stores,
 * from materials and suppliers to vehicles, nesting bars and storage thresholds. The constructor
 * takes the options and IDbInfo and passes both to BaseDbContext. The connection and provider come
 * only from the injected options, which DependencyInjection registers. The context adds no
 * configuration of its own.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Country;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;
using ZalneBex.Default.Entities.Common.MaterialType;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.PaintingTooling;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.TreatmentTooling;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Nesting.NestingBar;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;
using ZalneBex.Default.Entities.Shipping.Vehicle;
using ZalneBex.Default.Entities.Shipping.VehicleClass;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData;

namespace NormeLin.Services.SqlData;
/// <summary>
/// Both constructor arguments go straight to BaseDbContext, and this class keeps no field of its
/// own for them.
/// </summary>
public class DataDbContext(DbContextOptions<DataDbContext> options, IDbInfo dbInfo) : BaseDbContext(options, dbInfo)
{
    #region Common

    /// <summary>
    /// Each set is queried and tracked through this context. By EF Core convention, the property
    /// name is also the default table name unless model configuration sets a different one.
    /// Renaming a property, including MaterialCods or AdressTypes, can therefore point it at a
    /// different table.
    /// </summary>
    public virtual DbSet<MaterialEntity> Materials { get; set; }
    public virtual DbSet<MaterialCodeMatEntity> MaterialCodeMats { get; set; }
    public virtual DbSet<MaterialCodeEntity> MaterialCods { get; set; }
    public virtual DbSet<CompanyEntity> Companies { get; set; }
    public virtual DbSet<MaterialTypeEntity> MaterialTypes { get; set; }
    public virtual DbSet<VehicleClassEntity> VehicleClasses { get; set; }
    public virtual DbSet<VehicleEntity> Vehicles { get; set; }
    public virtual DbSet<ProfileEntity> Profiles { get; set; }
    public virtual DbSet<PlateOffcutEntity> PlateOffcuts { get; set; }
    public virtual DbSet<NestingBarEntity> NestingBars { get; set; }
    public virtual DbSet<SupplierEntity> Suppliers { get; set; }
    public virtual DbSet<SupplierAddressEntity> SupplierAddresses { get; set; }
    public virtual DbSet<AddressEntity> Addresses { get; set; }
    public virtual DbSet<ContactEntity> Contacts { get; set; }
    public virtual DbSet<SupplierToolingEntity> SupplierToolings { get; set; }
    public virtual DbSet<ToolingEntity> Toolings { get; set; }
    public virtual DbSet<SupplierCompanyEntity> SupplierCompanies { get; set; }
    public virtual DbSet<CountryEntity> Countries { get; set; }
    public virtual DbSet<AddressTypeEntity> AdressTypes { get; set; }
    public virtual DbSet<UserEntity> Users { get; set; }
    public virtual DbSet<TreatmentEntity> Treatments { get; set; }
    public virtual DbSet<TreatmentToolingEntity> TreatmentToolings { get; set; }
    public virtual DbSet<PaintingEntity> Paintings { get; set; }
    public virtual DbSet<PaintingToolingEntity> PaintingToolings { get; set; }
    public virtual DbSet<StorageEntity> Storages { get; set; }
    public virtual DbSet<LocationEntity> Locations { get; set; }
    public virtual DbSet<ProductEntity> Products { get; set; }
    public virtual DbSet<UnitEntity> Units { get; set; }
    public virtual DbSet<FunctionalFamilyEntity> FunctionalFamilies { get; set; }
    /// <summary>
    /// The sets are virtual, so a subclass or a mocking library can replace them without changing
    /// this class.
    /// </summary>
    public virtual DbSet<StorageThresholdEntity> StorageThresholds { get; set; }

    #endregion

    /// <summary>
    /// This override has an empty body and does not call the base version, so nothing is configured
    /// here. Every provider setting comes from the options passed to the constructor.
    /// DependencyInjection fills those options only when the database is configured, so otherwise
    /// the context has no provider.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
    }
}
