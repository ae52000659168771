/*
 * Adds a per-language query to the generic SQL repository for translation entities, built on the
 * base GetAll.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.UserTranslation;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.SqlData.Entities.Common.UserTranslation;

public class UserTranslationRepository(IDbContext db) : SqlRepository<UserTranslationEntity>(db), IUserTranslationRepository
{
     public async Task<IReadOnlyList<UserTranslationEntity>> GetByLanguage(Language language, bool tracked = false, CancellationToken cancellationToken = default)
     {
          // Compares the numeric enum values, and passes tracked and the cancellation token
          // straight through to GetAll.
          var translations = await GetAll(tracked, t => (int)t.Language == (int)language, cancellationToken: cancellationToken);
          return translations;
     }
}
