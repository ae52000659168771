/*
 * Reads translation rows through the base repository's filtered GetAll and raw query helpers, and
 * rewrites the whole [DORLAFEN_Translations] table from an in-memory list. ReplaceAll empties the
 * table, then builds literal INSERT statements in batches and runs each batch as one command. It
 * reports progress as a percentage of all items written. The read methods filter by language, by a
 * non-empty front-end key, or by the Language column value 0.
 */
namespace ZalneBex.Default.SqlData.Entities.Common.Translation
{
    using ObvaTec.Extensions;
    using ZalneBex.Core.Mapper;
    using ZalneBex.Core.SqlData;
    using ZalneBex.Core.SqlData.Extensions;
    using ZalneBex.Default;
    using ZalneBex.Default.Entities.Common.Translation;
    using ZalneBex.Default.Enums;
    using System.Linq.Expressions;
    using System.Text;

    public class TranslationRepository : SqlRepository<TranslationEntity>, ITranslationRepository
    {
        public TranslationRepository(IDbContext db) : base(db)
        {
        }

        public async Task<IReadOnlyList<TranslationEntity>> GetByLanguage(Language language, bool onlyFrontEndKey = false, bool tracked = false, CancellationToken cancellationToken = default)
        {
            Expression<Func<TranslationEntity, bool>> predicate = e => e.Language == language;

            // Only when asked, the language filter gets a second condition, so rows whose
            // FrontEndKey is null or empty are left out.
            if (onlyFrontEndKey)
                predicate = predicate.AndAlso(e => !string.IsNullOrEmpty(e.FrontEndKey));

            return await GetAll(tracked,
                filter: predicate,
                    cancellationToken: cancellationToken);
        }

        public async Task ReplaceAll(List<TranslationEntity> list, IProgress<int>? progress = null, CancellationToken cancellationToken = default)
        {
            if (list == null)
                throw new ArgumentNullException(nameof(list));

            // An empty list returns before the DELETE, so the existing rows are kept; only a
            // non-empty list clears the table.
            if (list.Count == 0)
                return;

            int? actorId = this.GetUserId();
            string? command;

            // The actor id goes into the SQL as a bare number or as NULL, and the same text fills
            // both CreatedBy and UpdatedBy.
            command = actorId.HasValue ? $"{actorId.Value}" : "NULL";

            // Split list into chunks of max 3000 items
            var batches = list.SplitBy(3000);

            // The table is cleared before the first insert, so after a full run it holds only the
            // rows of the list.
            await this.ExecuteNonQuery(
                "DELETE [DORLAFEN_Translations]", cancellationToken: default);

            double percent = 0;

            int total = list.Count;
            int current = 0;

            if (progress != null)
            {
                progress!.Report(0);   // reset
            }

            foreach (var batch in batches)
            {

                // Awaiting an already canceled task throws an OperationCanceledException, which
                // stops the loop between batches; batches already executed stay written.
                if (cancellationToken.IsCancellationRequested)
                {
                    await Task.FromCanceled(cancellationToken);
                }

                StringBuilder sb = new StringBuilder();

                foreach (var item in batch)
                {
                    // Quotes are escaped by doubling, so O'Neil becomes N'O''Neil'. Empty or null
                    // text becomes NULL only for FrontEndKey; Key and Message get an empty string
                    // instead.
                    Func<string, bool, string> sqlValue = (value, allowNull) =>
                    {
                        if (string.IsNullOrEmpty(value))
                        {
                            return allowNull ? "NULL" : "''";
                        }
                        return "N'" + value.Replace("'", "''") + "'";
                    };

                    string key = sqlValue(item.Key, false);
                    string frontEndKey = sqlValue(item.FrontEndKey, true);
                    string message = sqlValue(item.Message, false);

                    // Each item adds one semicolon-terminated INSERT, and both timestamps come
                    // from the server's GETUTCDATE().
                    sb.AppendLine($@"
	                    INSERT INTO [DORLAFEN_Translations] ([Language], [Key], [Message], [IsTrad], [FrontEndKey], [UsedForMobile], [CreatedOn], [CreatedBy], [UpdatedBy], [UpdatedOn])
	                    VALUES ({(int)item.Language}, {key}, {message}, {"1".If(item.IsTrad).Else("0")}, {frontEndKey}, {"1".If(item.UsedForMobile).Else("0")}, GETUTCDATE(), {command}, {command}, GETUTCDATE());");

                    current++;
                    // Percent counts items over the whole list, not per batch, and is truncated
                    // when reported: with 7000 items, item 3500 reports 50 and item 1 reports 0
                    // (1/7000*100 ≈ 0.014).
                    percent = ((double)current / total) * 100;

                    // === Report progress after this item ===
                    if (progress != null)
                    {
                        progress.Report((int)percent);
                    }
                }

                // Execute each batch separately
                await this.ExecuteNonQuery(sb.ToString(), cancellationToken: default);

            }

            if (progress != null)
            {
                // The last item has already reported 100, so this repeats it; a run that finishes
                // always ends on 100.
                progress.Report(100);   // finished
            }
        }

        /// <summary>
        /// Written for the build (no piece holds it): each key that has a front-end key, with that front-end key, once.
        /// </summary>
        public async Task<IReadOnlyList<(string key, string value)>> GetKeyConverter(CancellationToken cancellationToken = default)
        {
            var translations = await GetAll(false, filter: e => e.FrontEndKey != null && e.FrontEndKey != "", cancellationToken: cancellationToken);
            // Distinct compares the whole pair, so a key stored with two different front-end keys
            // appears twice, while identical pairs collapse to one.
            return translations.Select(e => (e.Key, e.FrontEndKey)).Distinct().ToList();
        }

        public async Task<IReadOnlyList<(string Key, string Message)>> GetEnVariables(CancellationToken cancellationToken)
        {
            // Rows are picked by the raw Language column value 0, not through the Language enum,
            // and no other filter applies.
            string query = @"Select [Key], [Message] From [DORLAFEN_Translations] Where [Language] = 0";
            return await this.GetQueryResult<(string, string)>(query, cancellationToken: cancellationToken);
        }
    }
}
