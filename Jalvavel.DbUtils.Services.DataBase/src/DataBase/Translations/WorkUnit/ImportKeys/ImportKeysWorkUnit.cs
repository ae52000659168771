/*
 * Imports translation keys and per-language message files, uploaded together as one batch, into
 * the translation store. OnRun first sorts the uploaded files by name: a file whose name ends in
 * ".<code>.json" for a known language code is that language's file, and any other file is the
 * single keys file. If a keys file is present, every stored translation is replaced with one
 * entity per key and language value. If only language files are given, messages on existing
 * entities are updated instead, matched by language and by key trimmed and upper-cased, with a
 * save after each language. Each validation or parse problem ends the run with a failed result
 * built by one of the static error factories.
 */
using Microsoft.Extensions.DependencyInjection;

using GarteVia.Core.Utils;
using ZalneBex.Default.Enums;

using Jalvavel.DbUtils.Translations;

using ObvaTec.Errors;
using ObvaTec.Process;

using ZalneBex.Core;
using ZalneBex.Default;
using ZalneBex.Default.Entities.Common.Translation;

namespace Jalvavel.DbUtils.Services.DataBase.Translations.WorkUnit.ImportKeys
{
    [WorkUnitInfo("5DE03BEE-C9D9-4249-8C7A-DA26E32480CD", "ImportTranslationKeys", true, true, true, false, true)]
    public class ImportKeysWorkUnit: BaseWorkUnit<ImportKeysWorkUnitArgs>
    {
        /// <summary>
        /// Failure codes; each one is paired with a static factory below that adds the
        /// human-readable message.
        /// </summary>
        public enum ImportKeysWorkUnitErros
        {
            FileNull,
            MultipleKeyFiles,
            MultipleLanguageFiles,
            TranslationKeysFile,
            TranslationLanguageFile,
            UnknownKeyInLanguageFile,
        }
        /// <summary>
        /// Set from the constructor's unitOfWork; the update path calls SaveChangesAsync on it once
        /// per language file.
        /// </summary>
        private readonly IUnitOfWork bl;
        /// <summary>
        /// Set from the constructor's translationRepository; it supplies ReplaceAll for the
        /// keys-file path and GetAll for the update path.
        /// </summary>
        private readonly ITranslationRepository bm;
        public static Error NullFileError()
        {
            return new Error(ImportKeysWorkUnitErros.FileNull, "There is no file to process for ImportKeysWorkUnit");
        }

        public static Error MultipleKeyFilesError()
        {
            return new Error(
                ImportKeysWorkUnitErros.MultipleKeyFiles,
                "ImportKeysWorkUnit only accepts one translationkeys.json and multiple language files");
        }

        public static Error MultipleLanguageFilesError(Language language)
        {
            return new Error(
                ImportKeysWorkUnitErros.MultipleLanguageFiles,
                $"There are two language files given for the language code {language}");
        }

        public static Error TranslationKeysFileError(string details)
        {
            return new Error(
                ImportKeysWorkUnitErros.TranslationKeysFile,
                "The translation keys file is invalid: " + details);
        }

        public static Error TranslationLanguageFileError(Language language, string details)
        {
            return new Error(
                ImportKeysWorkUnitErros.TranslationLanguageFile,
                $"The translation language file for language {language} is invalid: {details}");
        }


        /// <summary>
        /// The update path passes the trimmed, upper-cased key, so the message shows that
        /// normalised form, not the key as written in the file.
        /// </summary>
        public static Error UnknownKeyInLanguageFileError(string key, Language language)
        {
            return new Error(
                ImportKeysWorkUnitErros.UnknownKeyInLanguageFile,
                $"The language file contains a message for a key which doesn't exist in the translationkeys file or is defined in another language file (key: {key} language: {language})");
        }

        public ImportKeysWorkUnit(
            IUnitOfWork unitOfWork,
            ITranslationRepository translationRepository)
        {
            // Both dependencies are required; a null argument throws here rather than failing
            // later inside OnRun.
            ArgumentNullException.ThrowIfNull(unitOfWork, nameof(unitOfWork));
            ArgumentNullException.ThrowIfNull(translationRepository, nameof(translationRepository));
            bl = unitOfWork;
            bm = translationRepository;
        }
        protected override async Task<IWorkUnitResult> OnRun(
            ImportKeysWorkUnitArgs args,
            ProgressReporter progressReporter,
            CancellationToken cancellationToken)
        {
            progressReporter.Report(new ProgressStatus(0));
            // A null or empty list fails before any file is read or parsed.
            if ((args.Files == null) ||
                (args.Files.Count == 0))
            {
                return await WorkUnitResult.Failed(NullFileError());
            }

            CachedUploadedFile translationKeysFile = null;
            var languageFilesNameAndFilePair = new Dictionary<Language, CachedUploadedFile>();

            foreach (var file in args.Files)
            {
                Language? language = null;

                // Names are matched against the codes of DbUtils.Lib.Enums.Language, ignoring
                // case, and the first match is converted to the ZalneBex Language; a name ending
                // in ".<code>.json" maps to the language whose GetCode returns that code.
                foreach (var languageCode in Enum.GetValues<DbUtils.Lib.Enums.Language>())
                {
                    if (file.FileName.EndsWith($".{languageCode.GetCode()}.json", StringComparison.OrdinalIgnoreCase))
                    {
                        language = languageCode.AsEnum<Language>();
                        break;
                    }
                }

                // Any file with no language suffix, whatever its extension, counts as the keys
                // file, so a second such file fails the run.
                if (!language.HasValue)
                {
                    if (translationKeysFile != null)
                    {
                        return await WorkUnitResult.Failed(MultipleKeyFilesError());
                    }
                    translationKeysFile = file;
                    continue;
                }

                // Two files for the same language fail instead of one silently replacing the
                // other.
                if (languageFilesNameAndFilePair.ContainsKey(language.Value))
                {
                    return await WorkUnitResult.Failed(MultipleLanguageFilesError(language.Value));
                }
                languageFilesNameAndFilePair.Add(language.Value, file);
            }

            // Stays null when no keys file was uploaded, which selects the update-only branch
            // further down.
            TranslationKeysFile translationKeys = null;

            if (translationKeysFile != null)
            {
                try
                {
                    // Read and parse errors are caught together, and the exception message becomes
                    // the details text; cancellation thrown while reading is also caught here and
                    // reported as an invalid file.
                    var translationKeyFileContent = await translationKeysFile.ReadAsStringAsync(cancellationToken: cancellationToken);
                    translationKeys = TranslationKeysFile.Read(translationKeyFileContent);
                }
                catch (Exception ex)
                {
                    return await WorkUnitResult.Failed(TranslationKeysFileError(ex.Message));
                }
            }

            var translationLanguages =  new Dictionary<Language, TranslationLanguageFile>();

            // Every language file is parsed before anything is written, so a malformed one fails
            // the run with no database change.
            foreach (var (language, file) in languageFilesNameAndFilePair)
            {
                try
                {
                    var translationKeyFileContent = await file.ReadAsStringAsync(cancellationToken: cancellationToken);
                    var languageFile = TranslationLanguageFile.Parse(translationKeyFileContent);
                    translationLanguages.Add(language, languageFile);
                }
                catch (Exception ex)
                {
                    return await WorkUnitResult.Failed(TranslationLanguageFileError(language, ex.Message));
                }
            }

            if (translationKeys != null)
            {
                var translations = new List<TranslationEntity>();

                foreach (var translation in translationKeys)
                {
                    // Each key gets an entity for every Language value, including languages that
                    // had no uploaded file.
                    foreach (var languageCode in Enum.GetValues<Language>())
                    {
                        var translationEntity = new TranslationEntity();

                        translationEntity.Language = languageCode;
                        translationEntity.Key = translation.Key;
                        translationEntity.UsedForMobile = translation.Value.Mobile;
                        translationEntity.FrontEndKey = translation.Value.FrontEndKey;

                        if ((translationLanguages != null) && translationLanguages.ContainsKey(languageCode))
                        {
                            var translationsForLanguage = translationLanguages[languageCode];
                            // A key missing from a language's file falls back to the key text but
                            // is still flagged IsTrad; for example, key "Title" absent from
                            // language A's file gives Message "Title", IsTrad true, while a
                            // language with no file gets Message "Title", IsTrad false.
                            translationEntity.Message = translationsForLanguage.GetValueOrDefault(
                                translation.Key,
                                translation.Key);
                            translationEntity.IsTrad = true;
                        }
                        else
                        {
                            translationEntity.Message = translation.Key;
                            translationEntity.IsTrad = false;
                        }

                        translations.Add(translationEntity);
                    }
                }

                var progress = new Progress<int>(percent => progressReporter.Report(new ProgressStatus(percent)));
                // ReplaceAll receives the complete list and reports its own percentages through
                // the progress wrapper.
                await bm.ReplaceAll(translations, progress, cancellationToken);
            }
            else if (translationLanguages.Count > 0)
            {
                var translationEntityList = await bm.GetAll(cancellationToken: cancellationToken);

                if (translationEntityList != null)
                {
                    // Keys are trimmed and upper-cased, so " title" in a file matches a stored
                    // "Title"; two stored entities that normalise to the same language and key
                    // make ToDictionary throw.
                    var entitiesByLanguageAndKey = translationEntityList.ToDictionary(
                        t => (t.Language, t.Key.Trim().ToUpper()), 
                        t => t);

                    progressReporter.Report(new ProgressStatus(0));
                    int processedLanguages = 0;

                    foreach (var (language, translationsForLanguage) in translationLanguages)
                    {
                        foreach (var (key, message) in translationsForLanguage)
                        {
                            (var l, var k) = (language, ((string)key).Trim().ToUpper());
                            // A key that has no stored entity fails the run, but languages already
                            // handled in earlier iterations stay saved, because each one is saved
                            // at the end of its own pass.
                            if (entitiesByLanguageAndKey.ContainsKey((l, k)))
                            {
                                var t = entitiesByLanguageAndKey[(l, k)];
                                t.Message = message;
                                t.IsTrad = true;
                            }
                            else
                            {
                                return await WorkUnitResult.Failed(UnknownKeyInLanguageFileError(k, l));
                            }
                        }

                        // Saving per language commits only that language's message changes before
                        // the next file is processed.
                        await bl.SaveChangesAsync(cancellationToken);

                        processedLanguages++;
                        // The percentage is the share of language files finished so far; with 3
                        // files the reported values are 33, 66 and 100 after truncation to int.
                        var progressValue = ((double)processedLanguages / (double)translationLanguages.Count) * 100;
                        progressReporter.Report(new ProgressStatus((int)progressValue));
                    }

                    progressReporter.Report(new ProgressStatus(100));
                }
            }

            // Also reached when GetAll returns null, in which case nothing is changed.
            return await WorkUnitResult.Completed();
        }
    }
}
