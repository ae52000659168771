using FluentValidation;
using GarteVia.Core.Services.Database;
using GarteVia.Core.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using NormeLin.Lib.Parameters;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.AddressTypes;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.Countries;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.MaterialCodeMats;
using NormeLin.Services.DataBase.MaterialCodes;
using NormeLin.Services.DataBase.MaterialTypes;
using NormeLin.Services.DataBase.Products;
using NormeLin.Services.DataBase.Profiles;
using NormeLin.Services.DataBase.Storages;
using NormeLin.Services.DataBase.Toolings;
using NormeLin.Services.DataBase.Paintings;
using NormeLin.Services.DataBase.PaintingToolings;
using NormeLin.Services.DataBase.Treatments;
using NormeLin.Services.DataBase.TreatmentToolings;
using NormeLin.Services.DataBase.VehicleClasses;
using NormeLin.Services.DataBase.Vehicles;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Services.DataBase.Units;
using NormeLin.Services.DataBase.Users;
using NormeLin.Services.SqlData;
using ZalneBex.Core;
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
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.PaintingTooling;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.TreatmentTooling;
using ZalneBex.Default.Entities.Shipping.Vehicle;
using ZalneBex.Default.Entities.Shipping.VehicleClass;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Nesting.NestingBar;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;

namespace NormeLin.Services;

/// <summary>
/// The data layer for a run without SQL Server (the program's --useDb): DataDbContext on an EF Core in-memory
/// database, its unit of work, repositories that query it through LINQ, the entity mappers, the validators, the
/// database services whose repositories the store has, and the data parameters read from the configuration.
/// </summary>
public static class DataSqlInMemoryMocking
{
    public static IServiceCollection AddDataSqlInMemoryMocking(this IServiceCollection services)
    {
        services.AddValidatorsFromAssembly(typeof(ProfileSharedValidator).Assembly);

        // One named in-memory store, so every scope of the program sees the same rows.
        services.TryAddScoped<IDbInfo, DbInfo>();
        services.AddDbContext<DataDbContext>(options => options.UseInMemoryDatabase("Data")
            .ReplaceService<Microsoft.EntityFrameworkCore.Infrastructure.IModelCustomizer, DataInMemoryModelCustomizer>());
        services.AddScoped<IDbContext>(serviceProvider => serviceProvider.GetRequiredService<DataDbContext>());
        services.AddScoped<IUnitOfWork, SqlUnitOfWork>();
        services.AddScoped<IProfileRepository, ProfileInMemoryRepository>();
        services.AddScoped<IAddressTypeRepository, AddressTypeInMemoryRepository>();
        services.AddScoped<IFunctionalFamilyRepository, FunctionalFamilyInMemoryRepository>();
        services.AddScoped<ICompanyRepository, CompanyInMemoryRepository>();
        services.AddScoped<ILocationRepository, LocationInMemoryRepository>();
        services.AddScoped<ICountryRepository, CountryInMemoryRepository>();
        services.AddScoped<IAddressRepository, AddressInMemoryRepository>();
        services.AddScoped<IContactRepository, ContactInMemoryRepository>();
        services.AddScoped<IUserRepository, UserInMemoryRepository>();
        services.AddScoped<IMaterialTypeRepository, MaterialTypeInMemoryRepository>();
        services.AddScoped<IMaterialRepository, MaterialInMemoryRepository>();
        services.AddScoped<IMaterialCodeRepository, MaterialCodeInMemoryRepository>();
        services.AddScoped<IMaterialCodeMatRepository, MaterialCodeMatInMemoryRepository>();
        services.AddScoped<IProductRepository, ProductInMemoryRepository>();
        services.AddScoped<IUnitRepository, UnitInMemoryRepository>();
        services.AddScoped<IStorageRepository, StorageInMemoryRepository>();
        services.AddScoped<IToolingRepository, ToolingInMemoryRepository>();
        services.AddScoped<ITreatmentRepository, TreatmentInMemoryRepository>();
        services.AddScoped<ITreatmentToolingRepository, TreatmentToolingInMemoryRepository>();
        services.AddScoped<IPaintingRepository, PaintingInMemoryRepository>();
        services.AddScoped<IPaintingToolingRepository, PaintingToolingInMemoryRepository>();
        services.AddScoped<IVehicleClassRepository, VehicleClassInMemoryRepository>();
        services.AddScoped<IVehicleRepository, VehicleInMemoryRepository>();
        services.AddScoped<INestingBarRepository, NestingBarInMemoryRepository>();
        services.AddScoped<IPlateOffcutRepository, PlateOffcutInMemoryRepository>();
        services.AddScoped<ISupplierRepository, SupplierInMemoryRepository>();
        services.AddScoped<ISupplierAddressRepository, SupplierAddressInMemoryRepository>();
        services.AddScoped<ISupplierCompanyRepository, SupplierCompanyInMemoryRepository>();
        services.AddScoped<ISupplierToolingRepository, SupplierToolingInMemoryRepository>();
        services.AddAutoMapper(typeof(ProfileEntityMapper).Assembly);
        services.TryAddSingleton(typeof(IApplicationParameterService<DataParameters>), typeof(DataInMemoryParameterService<DataParameters>));

        services.AddDataService<DbProfileService, ProfileLink, ProfileEntity>();
        services.AddDataService<DbAddressTypeService, AddressTypeLink, AddressTypeEntity>();
        services.AddDataService<DbFunctionalFamilyService, FunctionalFamilyLink, FunctionalFamilyEntity>();
        services.AddDataService<DbCompanyService, CompanyLink, CompanyEntity>();
        services.AddDataService<DbLocationService, LocationLink, LocationEntity>();
        services.AddDataService<DbCountryService, CountryLink, CountryEntity>();
        services.AddDataService<DbAddressService, AddressLink, AddressEntity>();
        services.AddDataService<DbContactService, ContactLink, ContactEntity>();
        services.AddDataService<DbMaterialTypeService, MaterialTypeLink, MaterialTypeEntity>();
        services.AddDataService<DbMaterialService, MaterialLink, MaterialEntity>();
        services.AddDataService<DbMaterialCodService, MaterialCodeLink, MaterialCodeEntity>();
        services.AddDataService<DbMaterialCodeMatService, MaterialCodeMatLink, MaterialCodeMatEntity>();
        services.AddDataService<DbProductService, ProductLink, ProductEntity>();
        services.AddDataService<DbUnitService, UnitLink, UnitEntity>();
        services.AddDataService<DbStorageService, StorageLink, StorageEntity>();
        services.AddDataService<DbToolingService, ToolingLink, ToolingEntity>();
        services.AddDataService<DbTreatmentService, TreatmentLink, TreatmentEntity>();
        services.AddDataService<DbTreatmentToolingService, TreatmentToolingLink, TreatmentToolingEntity>();
        services.AddDataService<DbPaintingService, PaintingLink, PaintingEntity>();
        services.AddDataService<DbPaintingToolingService, PaintingToolingLink, PaintingToolingEntity>();
        services.AddDataService<DbVehicleClassService, VehicleClassLink, VehicleClassEntity>();
        services.AddDataService<DbVehicleService, VehicleLink, VehicleEntity>();
        services.AddDataService<DbSupplierService, SupplierLink, SupplierEntity>();
        services.AddDataService<DbSupplierAddressService, SupplierAddressLink, SupplierAddressEntity>();
        services.AddDataService<DbSupplierCompanyService, SupplierCompanyLink, SupplierCompanyEntity>();
        services.AddDataService<DbSupplierToolingService, SupplierToolingLink, SupplierToolingEntity>();
        // The user service is of 154's id-service kind, not a domain service: registered under its interface.
        services.AddScoped<IDbUserService, DbUserService>();
        return services;
    }
}
