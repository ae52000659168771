using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Country;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.MaterialCodeMat;
using ZalneBex.Default.Entities.Common.MaterialType;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.PaintingTooling;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.TreatmentTooling;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Nesting.NestingBar;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;
using ZalneBex.Default.Entities.Shipping.Vehicle;
using ZalneBex.Default.Entities.Shipping.VehicleClass;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.SqlData;

/// <summary>
/// The model of the in-memory store: DataDbContext takes every entity configuration of the default database, and the
/// in-memory store keeps the tables whose repositories it has (DataSqlInMemoryMocking), without the tables their
/// references lead to; it keeps the stock article table, which the views of the stock articles read, as the database
/// holds it beside the others.
/// </summary>
public class DataInMemoryModelCustomizer(ModelCustomizerDependencies dependencies) : ModelCustomizer(dependencies)
{
    public static readonly IReadOnlySet<Type> KeptEntityTypes = new HashSet<Type> { typeof(ProfileEntity), typeof(AddressTypeEntity), typeof(FunctionalFamilyEntity), typeof(CompanyEntity), typeof(LocationEntity), typeof(CountryEntity), typeof(AddressEntity), typeof(ContactEntity), typeof(UserEntity), typeof(MaterialTypeEntity), typeof(MaterialEntity), typeof(ProductEntity), typeof(UnitEntity), typeof(StorageEntity), typeof(ToolingEntity), typeof(TreatmentEntity), typeof(TreatmentToolingEntity), typeof(PaintingEntity), typeof(PaintingToolingEntity), typeof(VehicleClassEntity), typeof(SupplierEntity), typeof(SupplierAddressEntity), typeof(SupplierCompanyEntity), typeof(SupplierToolingEntity), typeof(StockArticleEntity), typeof(MaterialCodeEntity), typeof(MaterialCodeMatEntity), typeof(VehicleEntity), typeof(NestingBarEntity), typeof(PlateOffcutEntity) };

    public override void Customize(ModelBuilder modelBuilder, DbContext context)
    {
        base.Customize(modelBuilder, context);

        foreach (var entityType in modelBuilder.Model.GetEntityTypes().Select(e => e.ClrType).Distinct().ToList())
            if (!KeptEntityTypes.Contains(entityType))
                modelBuilder.Ignore(entityType);
    }
}
