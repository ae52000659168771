/*
 * Declares TranslationEntity operations: reading key and value pairs, reading the entries for one
 * Language with an option to keep only front-end keys, and replacing the whole set while reporting
 * progress.
 */
using ZalneBex.Core;
using ZalneBex.Default.Enums;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Translation;

public interface ITranslationRepository : IRepository<TranslationEntity>
{
  Task<IReadOnlyList<(string key, string value)>> GetKeyConverter(
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<TranslationEntity>> GetByLanguage(
    Language language,
    bool onlyFrontEndKey = false,
    bool tracked = false,
    CancellationToken cancellationToken = default (CancellationToken));

  /// <summary>
  /// progress defaults to null, so callers that want no reports can leave it out.
  /// </summary>
  Task ReplaceAll(
    List<TranslationEntity> list,
    IProgress<int> progress = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
