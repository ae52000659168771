/*
 * Builds front-end translation maps from the translation repositories and wraps key imports into
 * work units. GetAllByLanguage loads one language's translations and can overlay non-blank user
 * overrides by key. It keys the output by composed front-end key, and turns a null or empty list
 * into a NotFound result built by TranslationNotFound. GetKeyConverter maps trimmed translation
 * keys to parsed front-end keys. The two GetImportKeysWorkUnit overloads only package files into
 * import-job arguments and do not run the job.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Logs;
using GarteVia.Core.Messaging;
using GarteVia.Core.Utils;
using Jalvavel.DbUtils.Services.DataBase.Translations.WorkUnit.ImportKeys;
using Jalvavel.DbUtils.Translations;
using ObvaTec.Enums;
using ObvaTec.Errors;
using ObvaTec.Process;

using ZalneBex.Default.Entities.Common;
using ZalneBex.Default.Entities.Common.Translation;
using ZalneBex.Default.Entities.Common.UserTranslation;
using ZalneBex.Default.Enums;

namespace Jalvavel.DbUtils.Services.DataBase.Tanslations;

public class DbTranslationService : IDbTranslationService
{

	private readonly ILogger<DbTranslationService> logger;
	private readonly IServiceProvider serviceProvider;

	private readonly ITranslationRepository tradRepository;
	private readonly IUserTranslationRepository tradUserRepository;

	public DbTranslationService(ILogger<DbTranslationService> logger, IServiceProvider serviceProvider, ITranslationRepository tradRepository, IUserTranslationRepository tradUserRepository)
	{
		ArgumentNullException.ThrowIfNull(logger);
		this.logger = logger;

		ArgumentNullException.ThrowIfNull(serviceProvider);
		this.serviceProvider = serviceProvider;

		ArgumentNullException.ThrowIfNull(tradRepository);
		this.tradRepository = tradRepository;

		ArgumentNullException.ThrowIfNull(tradUserRepository);
		this.tradUserRepository = tradUserRepository;
	}

	public async Task<Result<TranslationKeyValue>> GetAllByLanguage(Language language, bool userTranslation, CancellationToken cancellationToken)
	{
		IReadOnlyList<TranslationEntity>? translationEntities = await this.tradRepository.GetByLanguage(language, true, false, cancellationToken);
		// The null-conditional Count makes a null list compare as false, so both a null list and
		// an empty list fall through to the NotFound result.
		if (translationEntities?.Count > 0)
		{
			IReadOnlyList<UserTranslationEntity>? userTranslationEntity = userTranslation ? await this.tradUserRepository.GetByLanguage(language, false, cancellationToken) : null;
			// Blank user messages are filtered out so they never hide the base message; two user
			// entries sharing a key would make ToDictionary throw ArgumentException.
			Dictionary<string, string>? tranlationsUsersByKey = userTranslationEntity?.Where(i => !string.IsNullOrWhiteSpace(i.Message)).ToDictionary(ut => ut.Key, ut => ut.Message);

			TranslationKeyValue translationKeyValue = new TranslationKeyValue();
			foreach (TranslationEntity item in translationEntities)
			{
				// Cancellation is checked for each entry, and awaiting the canceled task throws,
				// so the caller gets a cancellation instead of a partial map.
				if (cancellationToken.IsCancellationRequested)
				{
					this.logger.LogWarning(LogMessage.FunctionWasAborted());
					return await Task.FromCanceled<Result<TranslationKeyValue>>(cancellationToken);
				}

				// Entries with no front-end key, or whose key converts to ComposedFEKey.Empty, are
				// left out of the result.
				if (!string.IsNullOrWhiteSpace(item.FrontEndKey))
				{
					ComposedFEKey feKey = (ComposedFEKey)item.FrontEndKey;
					if (feKey != ComposedFEKey.Empty)
					{
						// An override wins only when the user map holds a non-empty message for
						// the same Key; for example, key "K1" with base "Save" and user "Store" is
						// added under its front-end key as "Store".
						if (tranlationsUsersByKey != null && tranlationsUsersByKey.ContainsKey(item.Key) && !string.IsNullOrEmpty(tranlationsUsersByKey[item.Key]))
						{
							string newMessage = tranlationsUsersByKey[item.Key] ?? string.Empty;
							translationKeyValue.Add(feKey, newMessage);
						}
						else
						{
							translationKeyValue.Add(feKey, item.Message ?? string.Empty);
						}
					}
				}
			}
			return await Task.FromResult(translationKeyValue);
		}

		return await Task.FromResult(Result.NotFound<TranslationKeyValue>(TranslationNotFound()));
	}

	public async Task<Result<Dictionary<string, ComposedFEKey>>> GetKeyConverter(CancellationToken cancellationToken)
	{
		IReadOnlyList<(string key, string feKey)> keys = await this.tradRepository.GetKeyConverter(cancellationToken);
		// Keys lose trailing whitespace, so "K1  " and "K1" collide and ToDictionary throws
		// ArgumentException.
		return keys.ToDictionary(t => t.key.TrimEnd(), t => ComposedFEKey.Parse(t.feKey));
	}

	public async Task<IWorkUnitBuilder> GetImportKeysWorkUnit(CachedUploadedFile file, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;
		// The single file is wrapped in a one-element collection so both overloads build the same
		// argument type.
		return new WorkUnitBuilder<ImportKeysWorkUnit, ImportKeysWorkUnitArgs>(new ImportKeysWorkUnitArgs([file]));
	}

	public async Task<IWorkUnitBuilder> GetImportKeysWorkUnit(IReadOnlyList<CachedUploadedFile> files, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;
		// Written for the build (the interface names this overload): the uploaded files go to the import job together.
		return new WorkUnitBuilder<ImportKeysWorkUnit, ImportKeysWorkUnitArgs>(new ImportKeysWorkUnitArgs(files));
	}


	/// <summary>
	/// GetAllByLanguage uses this error for its NotFound result; the third constructor argument is
	/// passed as null.
	/// </summary>
	public static Error TranslationNotFound()
	{
		return new Error(ServiceErrors.NotFound, "Translation not found", null);
	}
}
