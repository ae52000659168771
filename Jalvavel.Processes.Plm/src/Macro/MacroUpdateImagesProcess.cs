/*
 * Brings the on-disk macro image folder in line with the image column of the macro technology
 * table, writing each stored image to a file named after its row id. OnRun takes the MACRO lock,
 * loads all rows, lets Fix register numbered steps and runs them in index order through
 * ExecuteProcesses up to _maxP, releasing the lock in finally. The steps share _imageNamesInFolder
 * and _macroDatas: steps 0 and 2 decide per row whether its image must be written, step 1 reports
 * files that match no row, step 3 runs a child remover process and step 4 writes the marked images
 * in parallel. Test mode stops after step 2, so nothing is deleted or written.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.WsMacro;
using Jalvavel.Processes.Plm.Macro.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.Macro
{
    public class MacroUpdateImagesProcess : ApplicationProcess<MacroUpdateImagesArgs, bool>
    {
        #region Fields

        #region private
        /// <summary>
        /// Set only in OnRun's catch, so callers can read why a run returned false.
        /// </summary>
        private Exception _exception;

        /// <summary>
        /// Set by OnCancel; checked before every step in ExecuteProcesses and again in Delete.
        /// </summary>
        private bool _isStopped;
        private bool _extraLog;

        /// <summary>
        /// Holds the return value of the last step that ran, since each step overwrites it.
        /// </summary>
        private bool _result = false;

        /// <summary>
        /// Step index to (flag, step function); ExecuteProcesses calls only the function, looking
        /// steps up by _p.
        /// </summary>
        private Dictionary<int, (bool, Func<bool>)> _processes = new Dictionary<int, (bool, Func<bool>)>();

        /// <summary>
        /// Lazily filled by whichever of steps 1 and 2 runs first, so the folder is listed once per
        /// run.
        /// </summary>
        private HashSet<string> _imageNamesInFolder;
        /// <summary>
        /// Per row with an image: false means write its image to disk in Save, true means a file
        /// already exists, null means undecided.
        /// </summary>
        private Dictionary<WsMacroTechnology_Row, bool?> _macroDatas = new Dictionary<WsMacroTechnology_Row, bool?>();
        private WsMacroTechnology_Table _wsMacroTechnology_Table;

        /// <summary>
        /// Number of steps to run (3 in test mode, 5 otherwise); _p is the current step and both
        /// also scale the progress in SetPercent and Delete.
        /// </summary>
        private int _maxP;
        private int _p;

        private string _lockName;

        #endregion private

        #endregion private

        #region Public properties

        public override string Name => Language.MACRO_UPDATE_IMG;

        public Exception Exception => _exception;

        #endregion Public properties

        #region Constructors

        public MacroUpdateImagesProcess()
        {
        }

        #endregion Constructors

        #region Public methods
        protected override void OnRun(RunParam<MacroUpdateImagesArgs, bool> param)
        {
            try
            {
                _extraLog = param.Args.ExtraLogForDebug;

                OnProgressChanged(-1, String.Empty, null);

                // The lock name is kept so finally can release it; if locking throws, _lockName
                // stays null and no release is attempted.
                _lockName = MacroProcessHelper.AddLocks(new[] { "MACRO" }, null);

                LoadRows();

                // Fix must run after LoadRows only in the sense that the steps it registers read
                // _wsMacroTechnology_Table when executed.
                Fix(param.Args);

                ExecuteProcesses(param.Args);
                param.Result = _result;

                OnLog(LogEventType.Info, Language.MSG_PROCESS_ENDED + Name, false);
            }
            catch (Exception e)
            {

                OnLog(LogEventType.ERROR, Language.ERROR + Name, false);
                OnLog(LogEventType.ERROR, Language.MSG_ERROR + e.Message, false);
                _exception = e;
                // Any failure, including a cancel raised as UserCanceledOperationException, ends
                // the run with a false result.
                param.Result = false;

            }
            finally
            {
                if (_lockName != null)
                    MacroProcessHelper.ReleaseAllLocks(_lockName);
            }
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            _isStopped = true;
        }

        #endregion Public methods

        #region Private methods

        private void Fix(MacroUpdateImagesArgs a)
        {

            // If the folder has to be created here, folderAlreadyCreated becomes false and is
            // stored as the flag of steps 1 to 3.
            var imageFolderPath = MacroProcessHelper.BaseMacroImageFolderPath;
            var folderAlreadyCreated = true;
            if (!Directory.Exists(imageFolderPath))
            {
                Directory.CreateDirectory(imageFolderPath);
                folderAlreadyCreated = false;
            }

            // Step 0 uses Dictionary.Add for every image row, so it must be the first to fill
            // _macroDatas; step 2 later uses the indexer and only overwrites.
            _processes.Add(0, (true, () => GetProcesses(a.ForceDeletion)));

            _processes.Add(1, (folderAlreadyCreated, () => ProcessCheck()));

            _processes.Add(2, (folderAlreadyCreated, () => GetProcessesWithFolderAlreadyExisting(a.ForceDeletion)));

            _processes.Add(3, (folderAlreadyCreated, () => Delete(a)));

            _processes.Add(4, (false, () => Save()));

            // With _maxP at 3 the loop runs steps 0, 1 and 2 only, so Delete and Save are never
            // called in test mode.
            _maxP = a.TestMode ? 3 : 5;

            if (!a.TestMode)
            {
                _processes[3] = (true, () => Delete(a));
                _processes[4] = (true, () => Save());
            }
        }

        private void LoadRows()
        {
            _wsMacroTechnology_Table = WsMacroTechnology_Factory.GetAll((ConnectionMsSql)null);
        }

        private void ExecuteProcesses(MacroUpdateImagesArgs a)
        {
            _result = false;
            OnLog(LogEventType.DEBUG, Language.MSG_PROCESSES, false);

            // Steps run strictly in key order; a cancel is noticed only between steps, not inside
            // one (apart from Delete's own check).
            while (_p < _maxP)
            {
                // The step is looked up before the cancel check, so _p must always be a registered
                // key below _maxP.
                var p = _processes[_p];
                if (_isStopped)
                {
                    // Moving _p to _maxP makes any further SetPercent divide by the clamped value
                    // 1.
                    _p = _maxP;
                    OnProgressChanged(100, string.Empty, null);
                    throw new UserCanceledOperationException();
                }
                // Only the last step's result survives: step 2 in test mode, Save otherwise.
                _result = p.Item2();
                _p++;
            }
            OnProgressChanged(100, string.Empty, null);
        }

        private void OnLog(LogEventType type, String text, bool notShowOnScreen = false)
        {
            // Each entry gets a trailing newline; notShowOnScreen does not reach the base call.
            base.OnLog(type, text + Environment.NewLine, "");
        }

        /// <summary>
        /// Check images in folder that doesn't exit in repository any more
        /// </summary>
        /// <returns></returns>
        private bool ProcessCheck()
        {
            if (_imageNamesInFolder == null)
            {
                _imageNamesInFolder = GetFileNamesFromBaseImageFolder();
            }

            // Each file name is taken as a primary key value, so a file whose name matches no row
            // id is reported; the query is re-evaluated by Any, Count and the loop.
            var imagesMissedInDatabase = _imageNamesInFolder.Where(TechRowMissedInDatabase);
            var count = imagesMissedInDatabase.Any();
            var j = 0;
            var tot = imagesMissedInDatabase.Count();

            foreach (var macroId in imagesMissedInDatabase)
            {
                var partialPath = Path.Combine(MacroProcessHelper.BaseMacroImageFolderPath, macroId);
                OnLog(LogEventType.ERROR, partialPath + Language.IMAGE_NOT_IN_REPOSITORY);

                j++;
                SetPercent(j, tot);
            }
            // With no orphan files SetPercent(0, 0) reports the full step, since a zero total
            // leaves the percentage at 100.
            if (tot == 0)
            {
                SetPercent(tot, tot);
            }
            LogEnd(count, tot);
            // True only when every file in the folder matches a row.
            return !count;
        }

        private bool GetProcessesWithFolderAlreadyExisting(bool forceDeletion = false)
        {
            if (_imageNamesInFolder == null)
            {
                _imageNamesInFolder = GetFileNamesFromBaseImageFolder();
            }

            bool result = false;
            var count = 0;
            var j = 0;
            var tot = _wsMacroTechnology_Table.Count();
            var wsMacTechnologyBlueprintsWithImage = _wsMacroTechnology_Table.Where(wsMacTechRow => !wsMacTechRow.WSMACT_IMG.IsNullOrDbNull());
            var wsMacTechnologyBlueprintsMissingImage = _wsMacroTechnology_Table.Where(wsMacTechRow => wsMacTechRow.WSMACT_IMG.IsNullOrDbNull());
            foreach (var wsMacTechRow in wsMacTechnologyBlueprintsWithImage)
            {
                var id = wsMacTechRow.WSMACT_ID.ToString();
                // With forceDeletion every image row is marked for writing, whether or not its
                // file exists.
                if (forceDeletion)
                {
                    _macroDatas[wsMacTechRow] = false;
                }
                else
                {
                    if (!(_imageNamesInFolder.Contains(id)))
                    {
                        // result records that at least one image is missing on disk, which makes
                        // this step return false.
                        result = true;
                        _macroDatas[wsMacTechRow] = false;
                        count++;
                        OnLog(LogEventType.ERROR, Language.MSG_MACRO_IMAGE + id + Language.IMAGE_FOLDER_NOT_EXISTING + Path.Combine(MacroProcessHelper.BaseMacroImageFolderPath, id) + Language.SAVE_THIS_IMG_INTO_DISK);
                    }
                    else
                    {
                        _macroDatas[wsMacTechRow] = true;
                    }
                }
                j++;
                SetPercent(j, tot);
            }
            // Rows without an image are added to count only for the end log; they never enter
            // _macroDatas and do not affect result.
            if (wsMacTechnologyBlueprintsMissingImage.Count() > 0)
            {
                count += wsMacTechnologyBlueprintsMissingImage.Count();

                var ids = wsMacTechnologyBlueprintsMissingImage.Select(wsMacTechRow => wsMacTechRow.WSMACT_ID.ToInt32()).ToList();
                // Ids are grouped by position into lines of 20: 45 ids give lines of 20, 20 and 5,
                // each joined by commas.
                var idAsChuncksOf20 = ids.Select((id, index) => new { id, index }).GroupBy(x => x.index / 20).Select(g => g.Select(x => x.id.ToString()));
                string result2 = $"{Language.CHANGED_IDS}{Environment.NewLine}" + string.Join(Environment.NewLine, idAsChuncksOf20.Select(g => string.Join(",", g)));

                OnLog(LogEventType.ERROR, result2);
            }
            LogEnd(result, count);

            return !result;
        }

        /// <summary>
        /// Step 0: seeds _macroDatas with one entry per row that has an image and logs rows without
        /// one; it always returns true.
        /// </summary>
        private bool GetProcesses(bool forceDeletion = false)
        {
            OnLog(LogEventType.INFORMATION, Language.MSG_CHECKING_IMAGES);


            var j = 0;
            var tot = _wsMacroTechnology_Table.Count();


            var wsMacTechnologyBlueprintsWithImage = _wsMacroTechnology_Table.Where(wsMacTechRow => !wsMacTechRow.WSMACT_IMG.IsNullOrDbNull());
            var wsMacTechnologyBlueprintsMissingImage = _wsMacroTechnology_Table.Where(wsMacTechRow => wsMacTechRow.WSMACT_IMG.IsNullOrDbNull());
            foreach (var wsMacTechRow in wsMacTechnologyBlueprintsWithImage)
            {
                if (forceDeletion)
                {
                    _macroDatas.Add(wsMacTechRow, false);
                }
                else
                {
                    // Without forceDeletion the row stays undecided until step 2 compares it with
                    // the folder.
                    _macroDatas.Add(wsMacTechRow, null);
                }
                j++;
                SetPercent(j, tot);
            }
            if (wsMacTechnologyBlueprintsMissingImage.Count() > 0)
            {
                var ids = wsMacTechnologyBlueprintsMissingImage.Select(wsMacTechRow => wsMacTechRow.WSMACT_ID.ToInt32()).ToList();
                var idAsChuncksOf20 = ids.Select((id, index) => new { id, index }).GroupBy(x => x.index / 20).Select(g => g.Select(x => x.id.ToString()));
                string result2 = $"{Language.MSG_MISSING_IMG}{Environment.NewLine}" + string.Join(Environment.NewLine, idAsChuncksOf20.Select(g => string.Join(",", g)));
                j += wsMacTechnologyBlueprintsMissingImage.Count();

                OnLog(LogEventType.ERROR, result2);

            }

            return true;
        }

        private HashSet<string> GetFileNamesFromBaseImageFolder()
        {
            var baseFolder = new DirectoryInfo(MacroProcessHelper.BaseMacroImageFolderPath);
            FileInfo[] fileInfoArray = baseFolder.GetFiles();
            // Plain file names, extension included, are collected, to match the id strings that
            // Save uses as file names.
            return new HashSet<string>(fileInfoArray.Select(file => file.Name));
        }

        /// <summary>
        /// Reports the share of the current step divided by the number of steps left: with _maxP 5,
        /// _p 0, count 10 and tot 40 it gives 25 / 5 = 5.
        /// </summary>
        private void SetPercent(int count, int tot)
        {
            int percentInc = 100;
            int currProcesses = _maxP - _p;
            // A zero total counts as a finished step (100) instead of dividing by zero.
            if (tot != 0)
            {
                percentInc = (count * 100) / (tot);
            }
            // Reached once _p has caught up with _maxP, as in Save after its own increment, so the
            // division stays defined.
            if (currProcesses == 0)
            {
                currProcesses = 1;
            }

            OnProgressChanged(percentInc / currProcesses, string.Empty, null);
        }

        /// <summary>
        /// count is a flag, not a number: true logs the folder and j as an error, false logs that
        /// nothing changed.
        /// </summary>
        private void LogEnd(bool count, int j)
        {
            if (count)
            {
                OnLog(LogEventType.ERROR, string.Format(Language.MSG_END_LOG, MacroProcessHelper.BaseMacroImageFolderPath, j));
            }
            else
            {
                OnLog(LogEventType.Info, Language.MSG_NO_CHANGES + MacroProcessHelper.BaseMacroImageFolderPath);
            }
        }

        private bool TechRowMissedInDatabase(string macroId)
        {
            // FindPrimaryKey returns null when no row has this key, which marks the file as
            // orphaned.
            return _wsMacroTechnology_Table.FindPrimaryKey(new object[] { macroId }) == null;
        }

        private bool Delete(MacroUpdateImagesArgs a)
        {
            MacroImageBaseFolderRemoverProcessArgs args;
            var result = false;
            // Upsert mode, test mode or a pending cancel skip the remover, and the step then
            // returns false.
            if (!a.TestMode && !_isStopped && !a.UpsertMode)
            {
                result = true;
                args = new MacroImageBaseFolderRemoverProcessArgs() { ForceDeletion = a.ForceDeletion };
                using (var imageBaseFolder = new MacroImageBaseFolderRemoverProcess())
                {
                    // Child progress is scaled by the steps left plus one: at step 3 with _maxP 5,
                    // 60% from the child reports 60 / 3 = 20.
                    imageBaseFolder.ProgressChanged += (s, e) => OnProgressChanged(e.Percent / (_maxP + 1 - _p), string.Empty, null);
                    imageBaseFolder.Log += OnLog;
                    imageBaseFolder.Working += (s, e) => OnWorking(e.StatusText);
                    result = imageBaseFolder.Run(args);
                    // A failing child run is turned into this process's failure, caught and logged
                    // by OnRun.
                    if (!result)
                        throw imageBaseFolder.Exception;
                }
            }
            return result;
        }

        private bool Save()
        {
            // Advancing _p here makes _maxP - _p zero, so SetPercent inside the loop falls back to
            // a divisor of 1.
            _p++;
            var onError = false;
            int count = _macroDatas.Count();
            var j = 0;
            // The folder is created again if missing so that File.WriteAllBytes has a directory to
            // write into.
            if (!Directory.Exists(MacroProcessHelper.BaseMacroImageFolderPath))
            {
                Directory.CreateDirectory(MacroProcessHelper.BaseMacroImageFolderPath);
            }
            // Entries are handled in parallel, so j and onError are only changed under lock(this).
            Parallel.ForEach(_macroDatas, macroDataEntry =>
            {
                try
                {
                    var minimizeDb = macroDataEntry.Value;
                    // Only rows marked false are written; true and null entries still advance the
                    // progress count.
                    if (minimizeDb == false)
                    {
                        if (macroDataEntry.Key.WSMACT_IMG.IsNullOrDbNull()) return;
                        var id = macroDataEntry.Key.WSMACT_ID.ToString();
                        var filePath = Path.Combine(MacroProcessHelper.BaseMacroImageFolderPath, id);
                        // The stored column holds compressed bytes; a null result from unzipping
                        // is logged and the entry counts as failed.
                        byte[] bytes = ConversionFunctions.ByteUnzip((byte[])macroDataEntry.Key.WSMACT_IMG);
                        if (bytes != null)
                        {
                            File.WriteAllBytes(filePath, bytes);
                            OnWorking(Language.APPLY + filePath);
                        }
                        else
                        {
                            base.OnLog(LogEventType.ERROR, Language.ERROR_IMPORT_IMAGE_NULL + id, "");
                            lock (this)
                            {
                                onError = true;
                            }
                        }
                    }

                    // Progress is counted under the lock so concurrent entries do not lose
                    // increments of j.
                    lock (this)
                    {
                        int actualP = 0;
                        actualP = j + 1;
                        j = actualP;
                        SetPercent(actualP, count);
                    }
                }
                catch (Exception e)
                {
                    // An exception is logged at debug level only and marks the step as failed
                    // without stopping the other entries.
                    OnLog(LogEventType.DEBUG, e.Message);

                    lock (this)
                    {
                        onError = true;
                    }
                }

            });
            // False when any entry failed, which becomes the run result because Save is the last
            // step.
            return !onError;
        }


        #endregion Private methods
    }
}
