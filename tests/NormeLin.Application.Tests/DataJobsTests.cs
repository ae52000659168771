using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using AutoMapper;
using FluentValidation;
using NormeLin.HttpServices.AddressTypes.Endpoints.GetAll;
using NormeLin.HttpServices.Companies.Endpoints.GetAll;
using NormeLin.HttpServices.FunctionalFamilies.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetById;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.Add;
using NormeLin.HttpServices.Profiles.Endpoints.Delete;
using NormeLin.HttpServices.Profiles.Endpoints.GetAll;
using NormeLin.HttpServices.Profiles.Endpoints.GetById;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.HttpServices.Profiles.Endpoints.Update;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.Services;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.SqlData;
using Xunit;

namespace NormeLin.Application.Tests
{
    /// <summary>
    /// The master-data jobs sent through MediatR as GarteVia.Data.API's Main joins them with --useDb
    /// (AddDataSqlInMemoryMocking, AddDataApplicationLayer): validation behavior, handlers, DTO mappers and the
    /// database services over the in-memory DataDbContext. The store is shared, so each test writes its own rows.
    /// </summary>
    public class DataJobsTests
    {
        private sealed class DataBackend : SqlBackendBase
        {
            public DataBackend() : base(new BackendRunArgs(new[] { "--useDb" })) { }

            public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Data;
        }

        /// <summary>The in-memory store as a signed-in user (id 3) sees it: the contexts stamp that user on what they write.</summary>
        private sealed class SignedInStore : ZalneBex.Core.SqlData.IDbInfo
        {
            public string DatabaseServer => string.Empty;
            public string DatabaseName => "Data";
            public string DatabaseUser => string.Empty;
            public string DatabasePassword => string.Empty;
            public int? UserId => 3;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => string.Empty;
        }

        private readonly ServiceProvider program;

        public DataJobsTests()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddScoped<ZalneBex.Core.SqlData.IDbInfo, SignedInStore>();
            services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
            // The settings that the program's host (AddBackend) registers and the profile service takes.
            services.AddSingleton(new GarteVia.Core.Settings.ApplicationsSettings());
            services.AddDataSqlInMemoryMocking().AddDataApplicationLayer(new DataBackend());
            program = services.BuildServiceProvider();
        }

        private ISender Sender() => program.CreateScope().ServiceProvider.GetRequiredService<ISender>();

        private static DataProfileDto Profile(string name, UnitSystemDto unit = UnitSystemDto.Metric)
            => new(name, ProfileCategoryDto.StandardIBeam, unit, new(), "", 0, LinearWeight: 6.0, Section: 764);

        private async Task<ProfileDto> Added(string name, UnitSystemDto unit = UnitSystemDto.Metric)
        {
            var result = await Sender().Send(new AddProfileCommandDto(Profile(name, unit)));
            Assert.True(result.IsSuccess, result.Error?.Message);
            return result.Value;
        }

        [Fact]
        public async Task AddProfile_StoresItAndAnswersItWithItsId()
        {
            var result = await Sender().Send(new AddProfileCommandDto(Profile("IPE 80")));

            Assert.True(result.IsSuccess, result.Error?.Message);
            Assert.True(result.Value.Id > 0);
            Assert.Equal(("IPE 80", 6.0, 764.0), (result.Value.Name, result.Value.LinearWeight, result.Value.Section));
        }

        [Fact]
        public async Task GetProfile_GivesTheProfileOfTheId()
        {
            var added = await Added("IPE 100");

            var result = await Sender().Send(new GetProfileByIdQueryDto(added.Id, null));

            Assert.Equal(("IPE 100", ProfileCategoryDto.StandardIBeam), (result.Value.Name, result.Value.Category));
        }

        [Fact]
        public async Task ListProfiles_GivesTheProfilesAsDtos()
        {
            var added = await Added("IPE 120");

            var result = await Sender().Send(new GetAllProfileQueryDto(ProfileCategoryDto.StandardIBeam, null));

            Assert.Contains(result.Value.Items, profile => profile.Id == added.Id && profile.Name == "IPE 120");
        }

        [Fact]
        public async Task UpdateProfile_ChangesTheStoredProfile()
        {
            var added = await Added("IPE 140");

            var result = await Sender().Send(new UpdateProfileCommandDto(added.Id, Profile("IPE 140 S355")));
            var read = await Sender().Send(new GetProfileByIdQueryDto(added.Id, null));

            Assert.True(result.IsSuccess, result.Error?.Message);
            Assert.Equal("IPE 140 S355", read.Value.Name);
        }

        [Fact]
        public async Task DeleteProfile_RemovesIt()
        {
            var added = await Added("IPE 160");

            var result = await Sender().Send(new DeleteProfileCommandDto() with { Id = added.Id });
            var read = await Sender().Send(new GetProfileByIdQueryDto(added.Id, null));

            Assert.Equal(1, result.Value.Count);
            Assert.True(read.IsFailure);
        }

        [Fact]
        public async Task AddProfile_WithoutItsDimensions_IsRefusedByItsValidator()
        {
            var profile = Profile("IPE 180");
            profile.ProfileDescription = null!;

            var result = await Sender().Send(new AddProfileCommandDto(profile));

            var refusal = Assert.IsAssignableFrom<IValidationResult>(result);
            Assert.Contains(refusal.Errors, error => error.Message.Contains("must be provided"));
        }

        [Fact]
        public async Task ProfileIdForStock_IsTheProfileInTheStockUnitSystem_AndNoneForTheOther()
        {
            var metric = await Added("HEA 100");
            var imperial = await Added("W 4X13", UnitSystemDto.Imperial);

            var result = await Sender().Send(new GetProfileIdForStockQueryDto(new[] { metric.Id, imperial.Id }));

            Assert.Equal(metric.Id, result.Value.ProfileIdDictionary[metric.Id]);
            Assert.Null(result.Value.ProfileIdDictionary[imperial.Id]);
        }

        private async Task Stored(params object[] rows)
        {
            using var scope = program.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<DataDbContext>();
            db.AddRange(rows);
            await db.SaveChangesAsync();
        }

        [Fact]
        public async Task ListAddressTypes_GivesTheStoredTypesAsDtos()
        {
            await Stored(new ZalneBex.Default.Entities.Common.AddressType.AddressTypeEntity { Name = "Invoicing" });

            var result = await Sender().Send(new GetAllAddressTypeQueryDto());

            Assert.Contains(result.Value.Items, type => type.Name == "Invoicing" && type.Id > 0 && type.CreationUserId == 3);
        }

        [Fact]
        public async Task ListCompanies_GivesTheStoredCompaniesAsDtos()
        {
            await Stored(new ZalneBex.Default.Entities.Common.Company.CompanyEntity { Name = "North works", Description = "Plant 2", ColorCode = "" });

            var result = await Sender().Send(new GetAllCompanyQueryDto());

            Assert.Contains(result.Value.Items, company => company.Name == "North works" && company.Description == "Plant 2" && company.Id > 0);
        }

        [Fact]
        public async Task CompanyDescriptionData_StopsAtItsHandlersHiddenLogText()
        {
            var company = new ZalneBex.Default.Entities.Common.Company.CompanyEntity { Name = "South works", Description = "Plant 3", ColorCode = "" };
            await Stored(company);

            var error = await Record.ExceptionAsync(() => Sender().Send(
                new NormeLin.HttpServices.Companies.Endpoints.GetAllDescriptionData.GetAllDescriptionDataQueryDto([company.Id])));

            // 154's description-data handler logs a hidden text (PropertyRulesDto.aam) before it asks for the items.
            Assert.NotNull(error);
            Assert.Contains("PropertyRulesDto.aam", error.StackTrace);
        }

        [Fact]
        public void FunctionalFamilyDto_IsRefusedOverTheNameColumn_AndMapsToItsLinkOtherwise()
        {
            var scope = program.CreateScope().ServiceProvider;
            var validator = scope.GetRequiredService<IValidator<DataFunctionalFamilyDto>>();
            var family = new DataFunctionalFamilyDto { Name = "BOLTS", Description = "M12", FamilyType = FunctionalFamilyTypeDto.Bolt };

            var link = scope.GetRequiredService<IMapper>().Map<FunctionalFamilyLink>(family);

            Assert.True(validator.Validate(family).IsValid);
            Assert.False(validator.Validate(family with { Name = new string('B', 32) }).IsValid);
            Assert.Equal(("BOLTS", NormeLin.Lib.Enums.FunctionalFamilyType.Bolt), (link.Data.Name, link.Data.FamilyType));
        }

        [Fact]
        public async Task AddCountry_ThenUpdateIt_ChangesTheStoredCountry()
        {
            var added = await Sender().Send(new NormeLin.HttpServices.Countries.Endpoints.Add.AddCountryCommandDto(new("BELGIA")));
            Assert.True(added.IsSuccess, added.Error?.Message);

            var updated = await Sender().Send(new NormeLin.HttpServices.Countries.Endpoints.Update.UpdateCountryCommandDto(added.Value.Id, new("BELGIUM")));
            var read = await Sender().Send(new NormeLin.HttpServices.Countries.Endpoints.GetById.GetCountryByIdQueryDto(added.Value.Id));

            Assert.True(added.Value.Id > 0);
            Assert.True(updated.IsSuccess, updated.Error?.Message);
            Assert.Equal(("BELGIUM", 3), (read.Value.Name, read.Value.CreationUserId));
        }

        [Fact]
        public async Task ListAddresses_GivesTheStoredAddressesAsDtos()
        {
            await Stored(new ZalneBex.Default.Entities.Common.Address.AddressEntity { AddressLine1 = "12 QUAY ROAD", City = "GHENT", CountryId = 4, Type = ZalneBex.Default.Enums.AddressTypeValueEntity.Supplier });

            var result = await Sender().Send(new NormeLin.HttpServices.Addresses.Endpoints.GetAll.GetAllAddressQueryDto());

            Assert.Contains(result.Value.Items, address => address.AddressLine1 == "12 QUAY ROAD" && address.City == "GHENT" && address.CountryId == 4
                && address.Type == NormeLin.HttpServices.Addresses.Dto.AddressTypeValueDto.Supplier && address.Id > 0);
        }

        [Fact]
        public async Task ListContacts_GivesTheStoredContactsAsDtos()
        {
            await Stored(new ZalneBex.Default.Entities.Common.Contact.ContactEntity { Name = "VAN DAM", FirstName = "Eva", SupplierId = 8, ContactTitle = ZalneBex.Default.Enums.ContactTitleEntity.Mrs });

            var result = await Sender().Send(new NormeLin.HttpServices.Contacts.Endpoints.GetAll.GetAllContactQueryDto());

            Assert.Contains(result.Value.Items, contact => contact.Name == "VAN DAM" && contact.FirstName == "Eva" && contact.SupplierId == 8
                && contact.ContactTitle == NormeLin.HttpServices.Contacts.Dto.ContactTitleDto.Mrs && contact.Id > 0);
        }

        [Fact]
        public async Task GetLocation_OfNoId_IsRefusedByItsRequestValidator()
        {
            var result = await Sender().Send(new GetLocationByIdQueryDto(0));

            Assert.IsAssignableFrom<IValidationResult>(result);
        }

        [Fact]
        public async Task AddStorage_OfAStoredCompany_ThenUpdateIt_AnswersItWithItsLocations_AndOneOfNoCompanyIsRefused()
        {
            var company = new ZalneBex.Default.Entities.Common.Company.CompanyEntity { Name = "Yard works", Description = "", ColorCode = "" };
            await Stored(company);

            var added = await Sender().Send(new NormeLin.HttpServices.Storages.Endpoints.Add.AddStorageCommandDto(new("RACK A", company.Id, 6000d, null)));
            Assert.True(added.IsSuccess, added.Error?.Message);
            await Stored(new ZalneBex.Default.Entities.Common.Location.LocationEntity { Name = "A1", StorageId = added.Value.Id });

            var updated = await Sender().Send(new NormeLin.HttpServices.Storages.Endpoints.Update.UpdateStorageCommandDto(added.Value.Id, new("RACK A2", company.Id, 12000d, null)));
            var refused = await Sender().Send(new NormeLin.HttpServices.Storages.Endpoints.Add.AddStorageCommandDto(new("RACK B", company.Id + 1000, 0d, null)));

            Assert.True(updated.IsSuccess, updated.Error?.Message);
            Assert.Equal(("RACK A2", 12000d, company.Id, "A1"), (updated.Value.Name, updated.Value.MaxLength!.Value, updated.Value.CompanyId, updated.Value.Locations!.Single().Name));
            Assert.True(refused.IsFailure);
        }

        [Fact]
        public async Task HasToolingForCorrelation_IsTrueOnlyForACorrelationTheCompanyHasAToolingOf()
        {
            await Stored(new ZalneBex.Default.Entities.Common.Tooling.ToolingEntity { CompanyId = 77, Name = "PRIMER", ToolingCorrelation = ZalneBex.Default.Enums.ToolingCorrelationEntity.Painting });

            var painting = await Sender().Send(new NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation.GetHasToolingForCorrelationQueryDto(77, NormeLin.HttpServices.Toolings.Dto.ToolingCorrelationDto.Painting));
            var treatment = await Sender().Send(new NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation.GetHasToolingForCorrelationQueryDto(77, NormeLin.HttpServices.Toolings.Dto.ToolingCorrelationDto.Treatment));

            Assert.True(painting.IsSuccess, painting.Error?.Message);
            Assert.Equal((true, false), (painting.Value.HasToolingForCorrelation, treatment.Value.HasToolingForCorrelation));
        }

        [Fact]
        public async Task AddTreatment_LinksItsTreatmentToolings_OneNamingAPaintingToolingIsRefused_AndDeleteTakesItsLinks()
        {
            var galvanizing = new ZalneBex.Default.Entities.Common.Tooling.ToolingEntity { CompanyId = 78, Name = "ZINC BATH", ToolingCorrelation = ZalneBex.Default.Enums.ToolingCorrelationEntity.Treatment };
            var primer = new ZalneBex.Default.Entities.Common.Tooling.ToolingEntity { CompanyId = 78, Name = "PRIMER 2", ToolingCorrelation = ZalneBex.Default.Enums.ToolingCorrelationEntity.Painting };
            await Stored(galvanizing, primer);
            NormeLin.HttpServices.Treatments.Dto.DataTreatmentDto Treatment(string name, int toolingId) => new(name, "", NormeLin.HttpServices.Treatments.Dto.TreatmentScopeDto.UsableInProduction,
                NormeLin.HttpServices.Toolings.Dto.ToolingPartTypeDto.AllParts, NormeLin.HttpServices.Toolings.Dto.ToolingStatusDto.AllowMachining, [toolingId]);

            var added = await Sender().Send(new NormeLin.HttpServices.Treatments.Endpoints.Add.AddTreatmentCommandDto(Treatment("GALVANIZED", galvanizing.Id), 78));
            var refused = await Sender().Send(new NormeLin.HttpServices.Treatments.Endpoints.Add.AddTreatmentCommandDto(Treatment("PAINTED", primer.Id), 78));

            Assert.True(added.IsSuccess, added.Error?.Message);
            Assert.Equal(("GALVANIZED", galvanizing.Id), (added.Value.Name, Assert.Single(added.Value.TreatmentToolings!).ToolingId));
            Assert.Equal(NormeLin.Services.DataBase.Materials.MaterialValidationErrorMessages.TooMuchTreatmentToolingIndirect, refused.Error.Message);

            var deleted = await Sender().Send(new NormeLin.HttpServices.Treatments.Endpoints.Delete.DeleteTreatmentCommandDto(added.Value.Id));
            using var scope = program.CreateScope();
            Assert.True(deleted.IsSuccess, deleted.Error?.Message);
            Assert.DoesNotContain(scope.ServiceProvider.GetRequiredService<DataDbContext>().TreatmentToolings, link => link.TreatmentId == added.Value.Id);
        }

        [Fact]
        public async Task AddPainting_LinksItsPaintingToolings_OneNamingATreatmentToolingIsRefused_AndDeleteTakesItsLinks()
        {
            var primer = new ZalneBex.Default.Entities.Common.Tooling.ToolingEntity { CompanyId = 79, Name = "PRIMER 3", ToolingCorrelation = ZalneBex.Default.Enums.ToolingCorrelationEntity.Painting };
            var zincBath = new ZalneBex.Default.Entities.Common.Tooling.ToolingEntity { CompanyId = 79, Name = "ZINC BATH 2", ToolingCorrelation = ZalneBex.Default.Enums.ToolingCorrelationEntity.Treatment };
            await Stored(primer, zincBath);
            NormeLin.HttpServices.Paintings.Dto.DataPaintingDto Painting(string name, int toolingId) => new(name, 80, NormeLin.HttpServices.Toolings.Dto.ToolingPartTypeDto.AllParts,
                NormeLin.HttpServices.Toolings.Dto.ToolingStatusDto.AllowMachining, false, true, true, true, [toolingId]);

            var added = await Sender().Send(new NormeLin.HttpServices.Paintings.Endpoints.Add.AddPaintingCommandDto(Painting("RAL 7035", primer.Id), 79));
            var refused = await Sender().Send(new NormeLin.HttpServices.Paintings.Endpoints.Add.AddPaintingCommandDto(Painting("RAL 9005", zincBath.Id), 79));

            Assert.True(added.IsSuccess, added.Error?.Message);
            Assert.Equal(("RAL 7035", 80d, primer.Id), (added.Value.Name, added.Value.Thickness!.Value, Assert.Single(added.Value.PaintingToolings!).ToolingId));
            Assert.Equal("No existen herramientas para mecanizado.", refused.Error.Message);

            var deleted = await Sender().Send(new NormeLin.HttpServices.Paintings.Endpoints.Delete.DeletePaintingCommandDto(added.Value.Id));
            using var scope = program.CreateScope();
            Assert.True(deleted.IsSuccess, deleted.Error?.Message);
            Assert.DoesNotContain(scope.ServiceProvider.GetRequiredService<DataDbContext>().PaintingToolings, link => link.PaintingId == added.Value.Id);
        }

        [Fact]
        public async Task UpdateVehicleClass_ChangesTheStoredOne_AndAnUnknownIdIsRefused()
        {
            NormeLin.HttpServices.VehicleClasses.Dto.DataVehicleClassDto Truck(string name, double weight) => new(name, NormeLin.HttpServices.VehicleClasses.Dto.CarriageModeDto.Road, weight, 13600, 90);
            using (var scope = program.CreateScope())
            {
                var service = scope.ServiceProvider.GetRequiredService<NormeLin.Services.DataBase.VehicleClasses.IDbVehicleClassService>();
                var added = await service.Add([new NormeLin.Services.DataBase.VehicleClasses.VehicleClassLink { Data = new() { Name = "TRUCK 24T", MaximumWeight = 24000 } }]);
                Assert.True(added.IsSuccess, added.Error?.Message);
            }
            var id = program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().VehicleClasses.Single(v => v.Name == "TRUCK 24T").Id;

            var updated = await Sender().Send(new NormeLin.HttpServices.VehicleClasses.Endpoints.Update.UpdateVehicleClassCommandDto(id, Truck("TRUCK 26T", 26000)));
            var unknown = await Sender().Send(new NormeLin.HttpServices.VehicleClasses.Endpoints.Update.UpdateVehicleClassCommandDto(id + 100, Truck("TRUCK 40T", 40000)));

            Assert.True(updated.IsSuccess, updated.Error?.Message);
            Assert.Equal(("TRUCK 26T", 26000d), (updated.Value.Name, updated.Value.MaximumWeight));
            Assert.Equal("TRUCK 26T", program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().VehicleClasses.Single(v => v.Id == id).Name);
            Assert.True(unknown.IsFailure);
        }

        [Fact]
        public async Task AddMaterialType_ThenReadUpdateAndDeleteIt_AndAnUpdateOfAnUnknownIdIsRefused()
        {
            NormeLin.HttpServices.MaterialTypes.Dto.DataMaterialTypeDto Type(string name) => new(name, "stainless", NormeLin.HttpServices.MaterialCodes.Dto.MaterialCodeValueDto.Inox);

            var added = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.Add.AddMaterialTypeCommandDto(Type("INOX 304")));
            Assert.True(added.IsSuccess, added.Error?.Message);
            var id = program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().MaterialTypes.Single(t => t.Name == "INOX 304").Id;

            var read = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.GetByIds.GetMaterialTypeByIdsQueryDto([id]));
            var updated = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.Update.UpdateMaterialTypeCommandDto(id, Type("INOX 316")));
            var unknown = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.Update.UpdateMaterialTypeCommandDto(id + 100, Type("INOX 430")));
            var readAgain = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.GetById.GetMaterialTypeByIdQueryDto(id));
            var deleted = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.Delete.DeleteMaterialTypeCommandDto() with { Id = id });

            Assert.Equal(("INOX 304", NormeLin.HttpServices.MaterialCodes.Dto.MaterialCodeValueDto.Inox), (Assert.Single(read.Value.Items).Name, read.Value.Items.Single().Code));
            Assert.True(updated.IsSuccess, updated.Error?.Message);
            Assert.Equal("INOX 316", readAgain.Value.Name);
            Assert.True(unknown.IsFailure);
            Assert.True(deleted.IsSuccess, deleted.Error?.Message);
            Assert.Empty(program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().MaterialTypes.Where(t => t.Id == id));
        }

        private async Task<NormeLin.HttpServices.Materials.Dto.MaterialDto> AddMaterial(string name)
        {
            await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.Add.AddMaterialTypeCommandDto(new("STEEL " + name, "", NormeLin.HttpServices.MaterialCodes.Dto.MaterialCodeValueDto.MidSteel)));
            var typeId = program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().MaterialTypes.Single(t => t.Name == "STEEL " + name).Id;
            var added = await Sender().Send(new NormeLin.HttpServices.Materials.Endpoints.Add.AddMaterialCommandDto(Material(name, typeId)));
            Assert.True(added.IsSuccess, added.Error?.Message);
            return added.Value;
        }

        private static NormeLin.HttpServices.Materials.Dto.DataMaterialDto Material(string name, int? typeId)
            => new(name, "mild steel", 7.85, NormeLin.HttpServices.Materials.Dto.MaterialScopeDto.UsableInProduction, "S", typeId, null);

        [Fact]
        public async Task AddMaterial_StoresItWithItsType_AndGetByIdReadsIt()
        {
            var added = await AddMaterial("S235JR");
            var read = await Sender().Send(new NormeLin.HttpServices.Materials.Endpoints.GetById.GetMaterialByIdQueryDto(added.Id, null, null));

            Assert.Equal("STEEL S235JR", added.MaterialType?.Name);
            Assert.Equal(("S235JR", added.MaterialTypeId), (read.Value.Name, read.Value.MaterialTypeId));
        }

        [Fact]
        public async Task UpdateMaterial_ChangesTheStoredMaterial_AndAnUnknownIdIsRefused()
        {
            var added = await AddMaterial("S275JR");
            var updated = await Sender().Send(new NormeLin.HttpServices.Materials.Endpoints.Update.UpdateMaterialCommandDto(added.Id, Material("S275J2", added.MaterialTypeId)));
            var unknown = await Sender().Send(new NormeLin.HttpServices.Materials.Endpoints.Update.UpdateMaterialCommandDto(added.Id + 100, Material("S275J0", added.MaterialTypeId)));

            Assert.True(updated.IsSuccess, updated.Error?.Message);
            Assert.Equal("S275J2", program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().Materials.Single(m => m.Id == added.Id).Name);
            Assert.True(unknown.IsFailure);
        }

        [Fact]
        public async Task DeleteMaterial_RemovesIt()
        {
            var added = await AddMaterial("S355JR");
            var deleted = await Sender().Send(new NormeLin.HttpServices.Materials.Endpoints.Delete.DeleteMaterialCommandDto() with { Id = added.Id });

            Assert.Equal(1, deleted.Value.Count);
            Assert.Empty(program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().Materials.Where(m => m.Id == added.Id));
        }

        [Fact]
        public async Task AddMaterial_WithoutAName_IsRefusedByItsValidator()
        {
            var result = await Sender().Send(new NormeLin.HttpServices.Materials.Endpoints.Add.AddMaterialCommandDto(Material("", null)));

            Assert.True(result.IsFailure);
            Assert.Empty(program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().Materials.Where(m => m.Name == ""));
        }

        [Fact]
        public async Task SaveMaterialTypes_AddsTheNewOnes_AndUpdatesTheStoredOnes_ThenDeleteItemsRemovesBoth()
        {
            NormeLin.HttpServices.MaterialTypes.Dto.DataMaterialTypeDto Type(string name) => new(name, "", NormeLin.HttpServices.MaterialCodes.Dto.MaterialCodeValueDto.Aluminum);
            await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.Add.AddMaterialTypeCommandDto(Type("ALU 5083")));
            var id = program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().MaterialTypes.Single(t => t.Name == "ALU 5083").Id;

            GarteVia.Core.SqlData.Dto.SaveIdDto<NormeLin.HttpServices.MaterialTypes.Dto.DataMaterialTypeDto>[] list =
                [new(GarteVia.Core.SqlData.Dto.SaveIdActionDto.Add, null, Type("ALU 6061")), new(GarteVia.Core.SqlData.Dto.SaveIdActionDto.Update, id, Type("ALU 5754"))];
            var saved = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.SaveItems.SaveMaterialTypesCommandDto(list) { MaterialTypeList = list });

            Assert.True(saved.IsSuccess, saved.Error?.Message);
            var newId = program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().MaterialTypes.Single(t => t.Name == "ALU 6061").Id;
            Assert.Equal("ALU 5754", program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().MaterialTypes.Single(t => t.Id == id).Name);

            var deleted = await Sender().Send(new NormeLin.HttpServices.MaterialTypes.Endpoints.DeleteItems.DeleteMaterialTypesCommandDto([id, newId]));
            Assert.Equal(2, deleted.Value.Count);
            Assert.Empty(program.CreateScope().ServiceProvider.GetRequiredService<DataDbContext>().MaterialTypes.Where(t => t.Id == id || t.Id == newId));
        }
            [Fact]
        public async Task AddSupplier_WithItsAddressContactAndCompany_ThenReadUpdateAndDeleteIt()
        {
            var company = new ZalneBex.Default.Entities.Common.Company.CompanyEntity { Name = "Depot works", Description = "", ColorCode = "" };
            await Stored(company);
            var address = new GarteVia.Core.SqlData.Dto.SaveIdDto<NormeLin.HttpServices.Suppliers.Dto.DataSupplierAddressDto>(GarteVia.Core.SqlData.Dto.SaveIdActionDto.Add, null,
                new("YARD", "", new(GarteVia.Core.SqlData.Dto.SaveIdActionDto.Add, null, new NormeLin.HttpServices.Addresses.Dto.DataAddressDto("3 MILL LANE", City: "LYON"))));
            var contact = new GarteVia.Core.SqlData.Dto.SaveIdDto<NormeLin.HttpServices.Contacts.Dto.DataContactDto>(GarteVia.Core.SqlData.Dto.SaveIdActionDto.Add, null,
                new("MOREAU", "Luc", "", "", "", "", "", "", "", "", NormeLin.HttpServices.Contacts.Dto.ContactTitleDto.Mr, null, null, null));
            NormeLin.HttpServices.Suppliers.Dto.DataSupplierDto Supplier(string name) => new(name, "steel", "", "", "FR-1", UnitSystemDto.Metric, "S1", [address], [contact], [company.Id]);

            var added = await Sender().Send(new NormeLin.HttpServices.Suppliers.Endpoints.Add.AddSupplierCommandDto(Supplier("ACME STEEL"), null));
            Assert.True(added.IsSuccess, added.Error?.Message);
            Assert.Equal(company.Id, Assert.Single(added.Value.Companies!).CompanyId);
            Assert.Equal(("YARD", "LYON"), (Assert.Single(added.Value.Addresses!).SupplierAddressName, added.Value.Addresses![0].Address!.City));
            Assert.Equal("MOREAU", Assert.Single(added.Value.Contacts!).Name);

            var updated = await Sender().Send(new NormeLin.HttpServices.Suppliers.Endpoints.Update.UpdateSupplierCommandDto(added.Value.Id,
                Supplier("ACME METALS") with { Addresses = [], Contacts = null }, null));
            var read = await Sender().Send(new NormeLin.HttpServices.Suppliers.Endpoints.GetById.GetSupplierByIdQueryDto { Id = added.Value.Id });
            Assert.True(updated.IsSuccess, updated.Error?.Message);
            Assert.Equal(("ACME METALS", "FR-1", 1), (read.Value.Name, read.Value.ExternalReference, updated.Value.Contacts!.Count));
            Assert.Empty(updated.Value.Addresses!);

            var deleted = await Sender().Send(new NormeLin.HttpServices.Suppliers.Endpoints.Delete.DeleteSupplierCommandDto(added.Value.Id));
            using var scope = program.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<DataDbContext>();
            Assert.True(deleted.IsSuccess, deleted.Error?.Message);
            Assert.Empty(db.Set<ZalneBex.Default.Entities.Common.Supplier.SupplierEntity>().Where(s => s.Id == added.Value.Id));
            Assert.Empty(db.Set<ZalneBex.Default.Entities.Common.SupplierCompany.SupplierCompanyEntity>().Where(l => l.SupplierId == added.Value.Id));
            Assert.Empty(db.Set<ZalneBex.Default.Entities.Common.Contact.ContactEntity>().Where(c => c.SupplierId == added.Value.Id));
        }

        [Fact]
        public async Task AddSubcontractor_ThroughItsEndpoints_AndASupplierOfTheOtherTypeIsRefusedThere()
        {
            var tooling = new ZalneBex.Default.Entities.Common.Tooling.ToolingEntity { CompanyId = 81, Name = "GALVA 1", ToolingCorrelation = ZalneBex.Default.Enums.ToolingCorrelationEntity.Treatment };
            await Stored(tooling);
            var subcontractor = new NormeLin.HttpServices.Subcontractors.Dto.DataSubcontractorDto("GALVA SUD", "", "", "", null, true, false, "", UnitSystemDto.Metric, "G1", [], [], [tooling.Id], []);

            var added = await Sender().Send(new NormeLin.HttpServices.Subcontractors.Endpoints.Add.AddSubcontractorCommandDto(subcontractor, null));
            Assert.True(added.IsSuccess, added.Error?.Message);
            var read = await Sender().Send(new NormeLin.HttpServices.Subcontractors.Endpoints.GetById.GetSubcontractorByIdQueryDto(added.Value.Id,
                NormeLin.HttpServices.Subcontractors.Dto.SubcontractorExpandLinksDto.SupplierToolingList, null, null, null, null, null));
            Assert.Equal(("GALVA SUD", true, tooling.Id), (read.Value.Name, read.Value.DetailedFeedback, Assert.Single(read.Value.Toolings!).ToolingId));

            var supplier = await Sender().Send(new NormeLin.HttpServices.Suppliers.Endpoints.Add.AddSupplierCommandDto(
                new("PLAIN STEEL", "", "", "", "", UnitSystemDto.Metric, "P1", [], [], []), null));
            var readAsSubcontractor = await Sender().Send(new NormeLin.HttpServices.Subcontractors.Endpoints.GetById.GetSubcontractorByIdQueryDto { Id = supplier.Value.Id });
            var updatedAsSubcontractor = await Sender().Send(new NormeLin.HttpServices.Subcontractors.Endpoints.Update.UpdateSubcontractorCommandDto(supplier.Value.Id, subcontractor, null));
            var deletedAsSubcontractor = await Sender().Send(new NormeLin.HttpServices.Subcontractors.Endpoints.Delete.DeleteSubcontractorCommandDto(supplier.Value.Id));
            var wrongType = NormeLin.Services.DataBase.Suppliers.DbSupplierService.DbSupplierServiceErrors.WrongSupplierType;
            Assert.True(readAsSubcontractor.Error.IsCode(wrongType) && updatedAsSubcontractor.Error.IsCode(wrongType));
            Assert.True(deletedAsSubcontractor.IsFailure);
            using var scope = program.CreateScope();
            Assert.Equal("PLAIN STEEL", scope.ServiceProvider.GetRequiredService<DataDbContext>().Set<ZalneBex.Default.Entities.Common.Supplier.SupplierEntity>().Single(s => s.Id == supplier.Value.Id).Name);
        }
    }
}
