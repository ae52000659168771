/*
 * Declares one UserTranslationEntity query on the plain IRepository, filtered by Language, where
 * tracked defaults to false and comes before the optional token.
 */
using ZalneBex.Core;
using ZalneBex.Default.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.UserTranslation;

public interface IUserTranslationRepository : IRepository<UserTranslationEntity>
{
  Task<IReadOnlyList<UserTranslationEntity>> GetByLanguage(
    Language language,
    bool tracked = false,
    CancellationToken cancellationToken = default (CancellationToken));
}
