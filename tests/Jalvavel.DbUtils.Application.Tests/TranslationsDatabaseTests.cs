using System.Net;
using System.Text.Json;
using Jalvavel.DbUtils.Services.SqlData;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Translation;
using ZalneBex.Default.Enums;

namespace Jalvavel.DbUtils.Application.Tests;

/// <summary>
/// The anonymous translation route of GarteVia.DbUtils.API as its Main registers it (handler, translation service,
/// repositories, context and unit of work), with SQL Server, which this machine lacks, replaced by EF Core's in-memory
/// provider holding the translation tables.
/// </summary>
public class TranslationsDatabaseTests
{
    /// <summary>The in-memory store keeps the two translation tables of the context, without the others of the default database.</summary>
    private sealed class TranslationTables(ModelCustomizerDependencies dependencies) : ModelCustomizer(dependencies)
    {
        public override void Customize(ModelBuilder modelBuilder, DbContext context)
        {
            base.Customize(modelBuilder, context);
            foreach (var entityType in modelBuilder.Model.GetEntityTypes().Select(e => e.ClrType).Distinct().ToList())
                if (entityType != typeof(TranslationEntity) && entityType != typeof(ZalneBex.Default.Entities.Common.UserTranslation.UserTranslationEntity))
                    modelBuilder.Ignore(entityType);
        }
    }

    [Fact]
    public async Task TranslationsByLanguage_GiveTheStoredFrontEndTextsOfTheLanguage()
    {
        var store = Guid.NewGuid().ToString();
        // Development, so the host checks on build that every registered service can be made.
        await using var factory = new WebApplicationFactory<GarteVia.DbUtils.API.Program>().WithWebHostBuilder(b => b
            .UseEnvironment("Development")
            .ConfigureTestServices(s => s.AddDbContext<DbUtilsDbContext>(o => o.UseInMemoryDatabase(store)
                .ReplaceService<IModelCustomizer, TranslationTables>())));
        using (var scope = factory.Services.CreateScope())
        {
            var translations = scope.ServiceProvider.GetRequiredService<ITranslationRepository>();
            await translations.Add(new[]
            {
                new TranslationEntity { Id = 1, Language = Language.French, Key = "SAVE", Message = "Enregistrer", FrontEndKey = "BUTTONS.SAVE" },
                new TranslationEntity { Id = 2, Language = Language.Dutch, Key = "SAVE", Message = "Opslaan", FrontEndKey = "BUTTONS.SAVE" },
            });
            await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync();
        }
        using var client = factory.CreateClient();

        var response = await client.GetAsync("/api/Translations/TranslationsGetAllByLanguage/French");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var texts = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        Assert.Equal("Enregistrer", texts.GetProperty("BUTTONS").GetProperty("SAVE").GetString());
    }
}
