using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xunit;
using ZalneBex.Core.Mapper;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Entities.Shipping.Carriage;
using ZalneBex.Default.Entities.Shipping.Package;
using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace ZalneBexDefaultSqlDataTests
{
    // The carriage, fabjob, location, material code, material code link, package, painting, plate offcut, shipment, storage threshold and supplier repositories (internal, found by the hosts' assembly scan) read over EF in-memory (by id, by company); their SQL queries (storage ids, company, stock articles, offcut ids, dashboard) need a server and have no test here.
    public class JoinedRepositoryTests
    {
        private sealed class NoDbInfo : IDbInfo
        {
            public string DatabaseServer => "";
            public string DatabaseName => "";
            public string DatabaseUser => "";
            public string DatabasePassword => "";
            public int? UserId => null;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => "";
        }

        private sealed class MemoryContext() : CoreDbContext(
            new DbContextOptionsBuilder().UseInMemoryDatabase(Guid.NewGuid().ToString()).Options, new NoDbInfo())
        {
            protected override void OnModelCreating(ModelBuilder modelBuilder)
            {
                base.OnModelCreating(modelBuilder);
                modelBuilder.Entity<LocationEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser);
                modelBuilder.Entity<PaintingEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser)
                    .Ignore(e => e.StockArticles).Ignore(e => e.PaintingToolings);
                modelBuilder.Entity<MaterialCodeEntity>();
                modelBuilder.Entity<SupplierAddressEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser)
                    .Ignore(e => e.Supplier).Ignore(e => e.Address).HasKey(e => new { e.SupplierId, e.AddressId });
                modelBuilder.Entity<MaterialCodeMatEntity>().Ignore(e => e.Material).Ignore(e => e.MaterialCode)
                    .HasKey(e => new { e.MaterialId, e.MaterialCodId });
                modelBuilder.Entity<PlateOffcutEntity>();
                modelBuilder.Entity<CarriageEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser);
                modelBuilder.Entity<FabjobEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser);
                modelBuilder.Entity<PackageEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser);
                modelBuilder.Entity<ShipmentEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser);
                modelBuilder.Entity<StorageThresholdEntity>().Ignore(e => e.CreationUser).Ignore(e => e.ModificationUser)
                    .Ignore(e => e.Company).Ignore(e => e.StockArticle).Ignore(e => e.Storage).Ignore(e => e.Location);
            }
        }

        private static T Repository<T>(string name, IDbContext db)
            => (T)Activator.CreateInstance(typeof(ZalneBex.Default.SqlData.AssemblyRef).Assembly.GetType("ZalneBex.Default.SqlData.Entities." + name, true), db);

        [Fact]
        public async Task A_location_is_read_by_its_id()
        {
            using var db = new MemoryContext();
            db.Set<LocationEntity>().AddRange(new LocationEntity { Id = 1, Name = "A1", StorageId = 4 }, new LocationEntity { Id = 2, Name = "B7", StorageId = 4 });
            db.SaveChanges();

            var repository = Repository<ILocationRepository>("Common.Location.LocationRepository", db);

            Assert.Equal("B7", (await repository.GetById(2)).Name);
        }

        [Fact]
        public async Task A_painting_is_read_by_its_id()
        {
            using var db = new MemoryContext();
            db.Set<PaintingEntity>().AddRange(new PaintingEntity { Id = 1, Name = "RAL 7035" }, new PaintingEntity { Id = 2, Name = "RAL 5010" });
            db.SaveChanges();

            var repository = Repository<IPaintingRepository>("Common.Painting.PaintingRepository", db);

            Assert.Equal("RAL 5010", (await repository.GetById(2, default, false)).Name);
        }

        [Fact]
        public async Task A_storage_threshold_is_read_by_its_id()
        {
            using var db = new MemoryContext();
            db.Set<StorageThresholdEntity>().AddRange(new StorageThresholdEntity { Id = 1, StockArticleId = 5, Minimum = 2 }, new StorageThresholdEntity { Id = 2, StockArticleId = 6, Minimum = 8 });
            db.SaveChanges();

            var repository = Repository<IStorageThresholdRepository>("Stock.StorageThreshold.StorageThresholdRepository", db);

            Assert.Equal(6, (await repository.GetById(2)).StockArticleId);
        }

        [Fact]
        public async Task The_material_codes_of_a_company_are_listed()
        {
            using var db = new MemoryContext();
            db.Set<MaterialCodeEntity>().AddRange(new MaterialCodeEntity { Id = 1, CompanyId = 1, Name = "S235" },
                new MaterialCodeEntity { Id = 2, CompanyId = 2, Name = "S355" }, new MaterialCodeEntity { Id = 3, CompanyId = 2, Name = "S275" });
            db.SaveChanges();

            IMaterialCodeRepository repository = new ZalneBex.Default.SqlData.Entities.Common.MaterialCode.MaterialCodeRepository(db);

            Assert.Equal(new[] { "S355", "S275" }, (await repository.GetByCompany(2)).Select(c => c.Name));
        }

        [Fact]
        public async Task A_plate_offcut_is_read_by_its_id()
        {
            using var db = new MemoryContext();
            db.Set<PlateOffcutEntity>().AddRange(new PlateOffcutEntity { Id = 1 }, new PlateOffcutEntity { Id = 2 });
            db.SaveChanges();

            IPlateOffcutRepository repository = new ZalneBex.Default.SqlData.Entities.Nesting.PlateOffcut.PlateOffcutRepository(db);

            Assert.Equal(2, (await repository.GetById(2)).Id);
            Assert.Null(await repository.GetById(3));
        }

        [Fact]
        public async Task A_carriage_is_read_by_its_id()
        {
            using var db = new MemoryContext();
            db.Set<CarriageEntity>().AddRange(new CarriageEntity { Id = 1, Name = "Truck 1" }, new CarriageEntity { Id = 2, Name = "Truck 2" });
            db.SaveChanges();

            ICarriageRepository repository = new ZalneBex.Default.SqlData.Entities.Shipping.Carriage.CarriageRepository(db);

            Assert.Equal("Truck 2", (await repository.GetById(2)).Name);
        }

        [Fact]
        public async Task The_code_links_of_a_material_are_listed()
        {
            using var db = new MemoryContext();
            db.Set<MaterialCodeMatEntity>().AddRange(new MaterialCodeMatEntity { MaterialId = 1, MaterialCodId = 5 },
                new MaterialCodeMatEntity { MaterialId = 2, MaterialCodId = 5 }, new MaterialCodeMatEntity { MaterialId = 2, MaterialCodId = 6 });
            db.SaveChanges();

            IMaterialCodeMatRepository repository = new ZalneBex.Default.SqlData.Entities.Common.MaterialCodeMat.MaterialCodeMatRepository(db);

            Assert.Equal(new[] { 5, 6 }, (await repository.GetByMaterial(2)).Select(l => l.MaterialCodId).OrderBy(i => i));
        }

        [Fact]
        public async Task The_addresses_of_a_supplier_are_listed()
        {
            using var db = new MemoryContext();
            db.Set<SupplierAddressEntity>().AddRange(new SupplierAddressEntity { SupplierId = 3, AddressId = 10 },
                new SupplierAddressEntity { SupplierId = 4, AddressId = 11 }, new SupplierAddressEntity { SupplierId = 3, AddressId = 12 });
            db.SaveChanges();

            ISupplierRepository repository = new ZalneBex.Default.SqlData.Entities.Common.Supplier.SupplierRepository(db);

            Assert.Equal(new[] { 10, 12 }, (await repository.GetAddressesForSupplier(3)).OrderBy(i => i));
        }

        [Fact]
        public async Task A_fabjob_is_read_by_its_id()
        {
            using var db = new MemoryContext();
            db.Set<FabjobEntity>().AddRange(new FabjobEntity { Id = 1, Name = "FJ 1" }, new FabjobEntity { Id = 2, Name = "FJ 2" });
            db.SaveChanges();

            IFabjobRepository repository = new ZalneBex.Default.SqlData.Entities.Production.Fabjob.FabjobRepository(db);

            Assert.Equal("FJ 2", (await repository.GetById(2)).Name);
        }

        [Fact]
        public async Task A_package_and_a_shipment_are_read_by_their_ids()
        {
            using var db = new MemoryContext();
            db.Set<PackageEntity>().AddRange(new PackageEntity { Id = 1, Number = "P-1" }, new PackageEntity { Id = 2, Number = "P-2" });
            db.Set<ShipmentEntity>().AddRange(new ShipmentEntity { Id = 1, Name = "S-1" }, new ShipmentEntity { Id = 2, Name = "S-2" });
            db.SaveChanges();

            IPackageRepository packages = new ZalneBex.Default.SqlData.Entities.Shipping.Package.PackageRepository(db);
            IShipmentRepository shipments = new ZalneBex.Default.SqlData.Entities.Shipping.Shipment.ShipmentRepository(db);

            Assert.Equal("P-2", (await packages.GetById(2)).Number);
            Assert.Equal("S-1", (await shipments.GetById(1)).Name);
        }

        private sealed class Row
        {
            public int StockArticleId { get; set; }
            public string Name { get; set; }
        }

        // The rule the repositories' result queries rest on: To(v => v.X) maps the property to the column named X.
        [Fact]
        public void A_column_given_as_a_property_is_named_after_it()
        {
            var mapper = new EntityMapper<Row>();
            mapper.Map(r => r.StockArticleId).To(r => r.Name);

            Assert.Equal("Name", mapper.GetColumn(r => r.StockArticleId));
            Assert.Equal("Name", mapper.GetColumn(r => r.Name));
        }
    }
}
