using System.Collections.Generic;
using GarteVia.Core.Utils;

namespace Jalvavel.DbUtils.Services.DataBase.Translations.WorkUnit.ImportKeys;

/// <summary>
/// Argument object for the key-import background job; the primary constructor parameter only seeds
/// the settable Files property.
/// </summary>
public class ImportKeysWorkUnitArgs(IReadOnlyList<CachedUploadedFile> files)
{
    /// <summary>
    /// Uploaded structure files (keys and descriptions as language specific properties)
    /// </summary>
    public IReadOnlyList<CachedUploadedFile> Files { get; set; } = files;
}
