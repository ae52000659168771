using System.Linq.Expressions;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.DbUtils.API;
using Jalvavel.DbUtils.Application.Translations.Dto;
using Jalvavel.DbUtils.Application.Translations.Endpoints.GetAllByLanguage;
using Jalvavel.DbUtils.Application.Translations.Endpoints.ImportKeys;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetAll;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetByDomain;
using Jalvavel.DbUtils.Services.DataBase.Enums;
using Jalvavel.DbUtils.Services.DataBase.Tanslations;
using Jalvavel.DbUtils.Translations;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using ObvaTec.Enums;
using Xunit;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Parameter;
using ZalneBex.Default.Enums;
using Calls = System.Collections.Generic.Dictionary<string, System.Func<object?[], object?>>;

namespace Jalvavel.DbUtils.Application.Tests;

public class DbUtilsTests
{
    private static readonly List<ParameterEntity> Parameters =
    [
        new() { CompanyId = 0, Name = "Tolerance", Category = "CUTTING", DisplayOrder = 1, Visible = true, Domain = BackendApplication.DbUtils, Type = ParameterType.Double, NumericValue = 2.5 },
        new() { CompanyId = 0, Name = "Prefix", Category = "CUTTING", DisplayOrder = 2, Visible = true, Domain = BackendApplication.DbUtils, Type = ParameterType.Text, TextValue = "PL" },
        new() { CompanyId = 3, Name = "Prefix", Category = "CUTTING", DisplayOrder = 2, Visible = true, Domain = BackendApplication.DbUtils, Type = ParameterType.Text, TextValue = "AC" },
        new() { CompanyId = 0, Name = "Gauge", Category = "STOCK", DisplayOrder = 3, Visible = true, Domain = BackendApplication.Stock, Type = ParameterType.Integer, NumericValue = 4 },
    ];

    /// <summary>
    /// The services as the program joins them (BackendDbUtils.AddLibraries, without a database), over repositories
    /// that read the list above and a translation service that gives what the test asks.
    /// </summary>
    private static IServiceProvider Program(IDbTranslationService? translations = null)
    {
        var builder = WebApplication.CreateBuilder();
        var backend = new BackendDbUtils(new BackendRunArgs(["--useDb"]));
        backend.AddLibraries(builder);
        builder.Services.AddLogging();
        builder.Services.AddSingleton(Fake<IParameterRepository>.With(new Calls
        {
            ["GetAll"] = a => Task.FromResult<IReadOnlyList<ParameterEntity>>(Parameters.Where(((Expression<Func<ParameterEntity, bool>>)a[1]!).Compile()).ToList()),
        }));
        builder.Services.AddSingleton(Fake<ICompanyRepository>.With(new Calls
        {
            ["GetAllDescriptionData"] = _ => Task.FromResult<IDictionary<int, (string?, string?)>>(new Dictionary<int, (string?, string?)> { [3] = ("ACME", null) }),
        }));
        builder.Services.AddSingleton(Fake<IUnitOfWork>.With(new Calls()));
        builder.Services.AddSingleton(Fake<IDbEnumService>.With(new Calls()));
        builder.Services.AddSingleton(translations ?? Fake<IDbTranslationService>.With(new Calls
        {
            ["GetKeyConverter"] = _ => Task.FromResult(GarteVia.Core.Messaging.Result.Success(new Dictionary<string, ComposedFEKey>())),
        }));
        return builder.Build().Services.CreateScope().ServiceProvider;
    }

    [Fact]
    public async Task ParametersByDomain_GiveTheDomainsValues_TheCompanyOnesOverTheGlobalOnes()
    {
        var sender = Program().GetRequiredService<ISender>();

        var result = await sender.Send(new GetByDomainQueryDto("dbutils", 3));

        Assert.True(result.IsSuccess);
        Assert.Equal(["Prefix", "Tolerance"], result.Value.Keys.Order());
        Assert.Equal(2.5, Assert.IsType<DataBaseNumericParameterDto>(result.Value["Tolerance"]).Value);
        Assert.Equal("AC", Assert.IsType<DataBaseTextParameterDto>(result.Value["Prefix"]).Value);
    }

    [Fact]
    public async Task ParametersByDomain_OfAnUnknownDomain_GiveParameterNotFound()
    {
        var sender = Program().GetRequiredService<ISender>();

        var result = await sender.Send(new GetByDomainQueryDto("NoSuchDomain", null));

        Assert.True(result.IsFailure);
        Assert.True(result.Error.IsCode(ServiceErrors.NotFound));
    }

    [Fact]
    public async Task AllParameters_GiveTheGlobalListAndOneListPerCompany_ByCategory()
    {
        var sender = Program().GetRequiredService<ISender>();

        var result = await sender.Send(new GetAllParametersQueryDto(true, 3));

        Assert.True(result.IsSuccess);
        var tolerance = result.Value.Global.Categories["CUTTING"]["Tolerance"];
        Assert.Equal(ParameterTypeDto.Double, tolerance.Type);
        Assert.Equal(2.5, tolerance.Value);
        Assert.IsType<DoubleParameterOptionsDto>(tolerance.Options);
        Assert.Equal("Gauge", Assert.Single(result.Value.Global.Categories["STOCK"]).Key);
        var acme = result.Value.Companies["3"];
        Assert.Equal("ACME", acme.Name);
        Assert.Equal("AC", acme.Categories["CUTTING"]["Prefix"].Value);
    }

    [Fact]
    public async Task TranslationsByLanguage_GiveTheFrontEndKeysAsNestedTexts()
    {
        Language? asked = null;
        var translations = Fake<IDbTranslationService>.With(new Calls
        {
            ["GetAllByLanguage"] = a =>
            {
                asked = (Language)a[0]!;
                var texts = new TranslationKeyValue();
                texts.Add(ComposedFEKey.Parse("BUTTONS.SAVE"), "Opslaan");
                texts.Add(ComposedFEKey.Parse("BUTTONS.CANCEL"), "Annuleren");
                texts.Add(ComposedFEKey.Parse("TITLE"), "Onderdelen");
                return Task.FromResult(GarteVia.Core.Messaging.Result.Success(texts));
            },
        });
        var sender = Program(translations).GetRequiredService<ISender>();

        var result = await sender.Send(new GetAllTranslationsByLanguageQueryDto(LanguageDto.Dutch, null));

        Assert.True(result.IsSuccess);
        Assert.Equal(Language.Dutch, asked);
        Assert.Equal("Onderdelen", result.Value["TITLE"]);
        TranslationsDto buttons = result.Value["BUTTONS"];
        Assert.Equal("Opslaan", buttons["SAVE"]);
        Assert.Equal("Annuleren", buttons["CANCEL"]);
    }

    [Fact]
    public async Task KeyImport_OfAFileThatIsNoWorkbook_IsRefusedByItsValidator()
    {
        var sender = Program().GetRequiredService<ISender>();
        var file = new FormFile(new MemoryStream([1]), 0, 1, "File1", "keys.json");

        var result = await sender.Send(new ImportKeysCommandDto { File1 = file });

        Assert.True(result.IsFailure);
        var error = Assert.Single(Assert.IsAssignableFrom<IValidationResult>(result).Errors);
        Assert.Contains("(keys.json) has an invalid extension", error.Message);
    }

    [Fact]
    public void KeyImportFiles_AreRead_AndEveryLanguageHasACodeToNameItsFile()
    {
        var keys = TranslationKeysFile.Read("""{ "SAVE": { "FEKey": "BUTTONS.SAVE", "Mobile": true } }""");
        var texts = TranslationLanguageFile.Parse("""{ "SAVE": "Opslaan" }""");

        var entry = Assert.Single(keys);
        Assert.Equal("SAVE", (string)entry.Key);
        Assert.Equal("BUTTONS.SAVE", entry.Value.FrontEndKey.ToString());
        Assert.True(entry.Value.Mobile);
        Assert.Equal("Opslaan", texts[Key.Parse("SAVE")]);
        // The import names a language file "<name>.<code>.json" and asks every language for its code.
        Assert.All(Enum.GetValues<Jalvavel.DbUtils.Lib.Enums.Language>(), l => l.GetCode());
    }
}
