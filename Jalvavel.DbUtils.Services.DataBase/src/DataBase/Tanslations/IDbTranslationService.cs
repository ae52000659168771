/*
 * Declares an asynchronous translation database service that also acts as a work-unit service: it
 * provides a string-to-ComposedFEKey converter map, all translations for one Language, and
 * IWorkUnitBuilder instances that import keys from one or several cached uploaded files.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.WorkUnit;
using GarteVia.Core.SqlData.Services.Database;
using GarteVia.Core.Utils;
using Jalvavel.DbUtils.Translations;
using ObvaTec.Process;
using ZalneBex.Default.Enums;

namespace Jalvavel.DbUtils.Services.DataBase.Tanslations;

public interface IDbTranslationService : IDbService, IService, IWorkUnitService
{
    Task<Result<Dictionary<string, ComposedFEKey>>> GetKeyConverter(CancellationToken cancellationToken = default);

    /// <summary>
    /// userTranslation defaults to true, so callers must pass false explicitly to change it.
    /// </summary>
    Task<Result<TranslationKeyValue>> GetAllByLanguage(Language language, bool userTranslation = true, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the read methods, both import overloads return the builder directly, not wrapped in a
    /// Result.
    /// </summary>
    Task<IWorkUnitBuilder> GetImportKeysWorkUnit(IReadOnlyList<CachedUploadedFile> files, CancellationToken cancellationToken = default);
    Task<IWorkUnitBuilder> GetImportKeysWorkUnit(CachedUploadedFile file, CancellationToken cancellationToken = default);
}
