using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// Provides functionality for managing Solrozo cam nesting operations, including file export, transformation,
    /// snapshot creation, and nesting restoration.
    /// </summary>
    /// <remarks>The <see cref="SolrozoCamNestingManager"/> class extends <see cref="SolrozoCamBase"/> and
    /// implements the <see cref="ISolrozoCamNestingManager"/> interface. It includes methods for renaming, saving,  and
    /// exporting nesting operations, as well as handling snapshots and restoring nesting  configurations. Additionally,
    /// the class exposes events for monitoring optimization and nesting  processes. This class is designed to integrate
    /// with workshop managers and handle file operations  efficiently.</remarks>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        internal bool RestoreSequencedNesting(string agiRootName, IActcutWorkshopManager workshopManager,
                                              ref IErrorMessageList errorMessageList)
        {
            var agiNestingEngine = default(INestingEngine);
            var nestings = CreateNestingList(ref agiNestingEngine, ActcutConstantsHelper.AGI_NESTING_NEST_BLOCKNAME,
                                          agiRootName, out var byNestMaterial);

            // With no nestings, this returns false before any offcut file is deleted or any
            // transaction is created.
            if (nestings == null || nestings.Count == 0)
                return false;
            var context = solrozoCamContext.Context.ToContext();
            var nestingEntities = nestings.Select(nest => nest.NestingEntity).ToList();

            // Offcut cleanup runs only when the folder exists, since Directory.GetFiles throws
            // DirectoryNotFoundException for a missing path.
            if (Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath()) == true)
            {
                List<string> files = new List<string>();
                foreach (var entity in nestingEntities)
                {
                    // Strips the literal "SADFW_n" text from the nesting's default name and
                    // appends "*.met", so a name like "SADFW_nA12" matches offcut files
                    // "A12*.met". A name without that text is used unchanged as the prefix. Files of
                    // a longer name such as "A120" belong to another nesting and are kept.
                    string name = entity.DefaultValue.Replace("SADFW_n", "");
                    string filter = name + "*.met";
                    files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), filter).Where(file => IsOwnOffcutFile(file, name)));
                }
                // Matching files are collected for every nesting before any are deleted.
                // Overlapping prefixes can list the same file more than once.
                files.ForEach(
                        file => { SolrozoHelper.TryDeleteFile(file); });
            }


            // The transaction is saved even when no restore call was made on it, so Save always
            // runs once nestings were found.
            var transaction = context.CreateTransaction();
            if (nestingEntities != null && nestingEntities.Count > 0)
                workshopManager.RestoreSequencedNesting(transaction, nestingEntities, ref errorMessageList);

            transaction.Save();
            // The result comes from GetNestingData and does not depend on whether the restore
            // succeeded.
            return byNestMaterial;
        }

        private static bool IsOwnOffcutFile(string file, string name)
        {
            string fileName = Path.GetFileNameWithoutExtension(file);
            return fileName.Length == name.Length || (fileName.Length > name.Length && !char.IsDigit(fileName[name.Length]));
        }

        /// <summary>
        /// Restores the operation order of nesting entities based on the specified nesting design steel.
        /// </summary>
        /// <remarks>This method deletes the existing nesting entities and removes the related programs
        /// that have no sequence number. Ensure that the provided nesting design steel is
        /// valid before calling this method.</remarks>
        /// <param name="nestingDesignSteel">The name of the nesting design steel to be restored.</param>
        /// <param name="nestingManager">The nesting manager responsible for handling nesting operations.</param>
        /// <returns><see langword="false"/> if no nestings were found; otherwise, whether the nestings are
        /// grouped by material.</returns>
        private bool RestoreOrderOperationNesting(string nestingDesignSteel, IActcutNestingManager nestingManager)
        {
            bool byNestMaterial;
            var nestings = GetNestingEngineListFromName(nestingDesignSteel, out byNestMaterial);
            
            // With no nestings, this returns false and nothing is deleted.
            if (nestings == null || nestings.Count == 0)
                return false;

            var context = solrozoCamContext.Context.ToContext();
            var readyForDeleteNesting = new List<long>();
            var nestingEntities = new List<IEntity>();

            // Starts as null and is passed by ref, so DeleteNesting may assign it. It is not
            // returned to the caller.
            var errorMessageList = default(IErrorMessageList);

            foreach (var item in nestings)
            {
                nestingEntities.Add(item.NestingEntity);
                // The program ids are captured before the deletion, because the nesting entities
                // are removed by the transaction below.
                readyForDeleteNesting.Add(item.Format.Id);
            }

            // The nesting deletion is saved first, so the program lookups that follow see the
            // committed state.
            var transaction = context.CreateTransaction();
            nestingManager.DeleteNesting(transaction, nestingEntities, false, ref errorMessageList);
            transaction.Save();

            foreach (var id in readyForDeleteNesting)
            {
                // This can return null when the program no longer exists after the nesting
                // deletion, and such ids are skipped.
                var nested = context.EntityManager.GetEntity(id, ActcutConstantsHelper.ENT_CAM_PROGRAM);

                // Only programs whose sequence number is 0 are removed with their dependents.
                // Sequenced programs are kept.
                if (nested != null && nested.GetFieldValueAsLong(ActcutConstantsHelper.FLD_CAM_PRGM_SEQ_NBR) == 0L && nested != null)
                  nested.DeleteCascaded();
            }
            return byNestMaterial;
        }

        /// <summary>
        /// Builds a nesting name from the base name and the current index, then increments the index.
        /// </summary>
        /// <param name="agiName">The base name of the nesting.</param>
        /// <param name="index">The number appended to the base name; incremented after use.</param>
        /// <returns>The composed nesting name.</returns>
        private static string BuildNestingName(string agiName, ref int index)
        {
            // This uses post-increment. With index 1 it returns "Base_1" and leaves index at 2, so
            // consecutive calls never repeat a number.
            return string.Format("{0}_{1}", agiName, index++);
        }

        /// <summary>
        /// Renames and saves a list of nestings based on the specified IDs and assigns a unique name to each.
        /// </summary>
        /// <remarks>Each nesting is assigned a unique name by appending an incremental number to the base
        /// name.  If a name already exists in the list of existing nestings, the number is incremented until a unique
        /// name is found.  The method also sets the "Nesting Table Name" field for each nesting entity to the base
        /// name.</remarks>
        /// <param name="idNestings">An enumerable collection of nesting IDs to be renamed and saved. Each ID corresponds to a specific nesting.</param>
        /// <param name="agiName">The base name to be used for renaming the nestings. A unique name is generated by appending a number to this base
        /// name.  If the same name already exists in the nesting list, the number is incremented to ensure
        /// uniqueness.</param>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {
            // Count() enumerates the sequence, and the foreach enumerates it again.
            if (idNestings != null && idNestings.Count() > 0)
            {
                var existingNestings = GetNestingEntities(agiName).ToEntityEnumerable()?.Select(item => item.DefaultValue).ToList();

                // The counter is shared by all ids, so numbering continues across the loop. With
                // "A_1" and "A_2" already present, the first nesting gets "A_3" and the next
                // "A_4".
                var i = 1;
                foreach (var id in idNestings)
                {
                    var nestingEntity = solrozoCamContext.Context.ToContext().EntityManager.GetEntity(id, ActcutConstantsHelper.ENT_CAM_PRGM_GROUP);

                    if (nestingEntity != null)
                    {
                        string metName = null;
                        // checking the existence of a unique name
                        do
                        {
                            metName = BuildNestingName(agiName, ref i);
                        }
                        while (existingNestings?.Exists(n => n == metName) == true);

                        nestingEntity.SetFieldValue(ActcutConstantsHelper.FLD_CAM_PRGM_NBR, metName);
                        // The group/file-name field gets the base name, not the numbered one, so
                        // all renamed nestings share it.
                        nestingEntity.SetFieldValue(ActcutConstantsHelper.FLD_CAM_GRP_OR_FILE_NAME, agiName);
                        nestingEntity.Save();

                        // The preview EMF is written to this path. The temporary SVG goes to the
                        // same path with ".svg" appended.
                        var destFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + ActcutModelConstants.INITIAL_PROGRAM_POSTFIX);

                        CreateStencilCopy(nestingEntity, destFile);
                    }
                }
            }

        }

        /// <summary>
        /// Exports a preview of the specified nesting list to a designated file format.
        /// </summary>
        /// <remarks>This method iterates over the provided nesting IDs, retrieves the corresponding
        /// nesting entities,  and exports their previews to files in the result directory.  The files are
        /// named based on the "NOMESTAMPA" field value. Any errors during the export process are silently
        /// ignored.</remarks>
        /// <param name="idNestings">An enumerable collection of nesting IDs for which the preview should be generated. Each ID corresponds to a
        /// specific nesting entity.</param>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            if (idNestings != null && idNestings.Count() > 0)
            {
                foreach (var id in idNestings)
                {
                    var nestingEntity = solrozoCamContext.Context.ToContext().EntityManager.GetEntity(id, ActcutConstantsHelper.ENT_CAM_PRGM_GROUP);

                    if (nestingEntity == null)
                        continue;

                    var metName = nestingEntity.GetFieldValueAsString(ActcutConstantsHelper.FLD_CAM_GRP_NOMESTAMPA);

                    // The EMF output is written to a path ending in ".svg", so the temporary file
                    // is named "<name>.svg.svg".
                    var destFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + ".svg");

                    CreateStencilCopy(nestingEntity, destFile);
                }
            }

        }

        /// <summary>
        /// Saves an SVG representation of the specified entity to a file in EMF format.
        /// </summary>
        /// <remarks>This method attempts to retrieve the SVG content from the specified entity, write it
        /// to a temporary file,  and convert the SVG file to an EMF file at the specified location. If any exceptions
        /// occur during the operation, they are silently ignored.</remarks>
        /// <param name="entity">The entity containing the SVG data to be converted and saved. The entity must have a field containing valid
        /// SVG content.</param>
        /// <param name="emfFile">The file path where the resulting EMF file will be saved. Must be a valid, non-null file path.</param>
        private static void CreateStencilCopy(IEntity entity, string emfFile)
        {
            // Every exception is swallowed, so callers cannot tell a missing or failed preview
            // from a successful one.
            try
            {
                // The temporary SVG sits beside the target. It is passed by ref because the field
                // API may return a different path, and the existence check uses whatever path
                // comes back.
                var svgFile = string.Concat(emfFile, ".svg");

                entity.GetFieldValueInFile(ActcutConstantsHelper.FLD_CAM_GRP_IMG, ref svgFile);

                if (File.Exists(svgFile))
                {
                    // Convert SVG into EMF
                    SolrozoCamWrapperHelper.SvgToEmf(svgFile, emfFile);

                    // The temporary file is removed only after a conversion that did not throw. On
                    // an exception it stays on disk.
                    File.Delete(svgFile);
                }
            }
            catch { }
        }

        /// <summary>
        /// Raises the <see cref="OptimizeSheetEvent"/> event if there are any subscribed event handlers.
        /// </summary>
        /// <remarks>This method is typically called to notify subscribers that an AGI file is about to
        /// undergo optimization.  If no event handlers are registered, the method returns without performing any
        /// action.</remarks>
        /// <param name="agiFilePath">The file path of the AGI file to be processed.</param>
        /// <param name="materialData">The material data associated with the AGI file.</param>
        protected void RaiseBeforeOptimizeEvent(
                                    string agiFilePath, MaterialData materialData)

        {
            // The delegate is copied to a local so a handler unsubscribing between the null check
            // and the call cannot cause a NullReferenceException.
            var _optimizeFile = BeforeOptimize;

            if (_optimizeFile == null) return;

            _optimizeFile(agiFilePath, materialData);
        }

        /// <summary>
        /// Raises the <see cref="OptimizeSheetCompletedEvent"/> event if there are any subscribed event handlers.
        /// </summary>
        /// <remarks>This method is typically called internally to notify subscribers that the optimization
        /// of the specified  AGI file has completed. If no event handlers are registered, the method performs no
        /// action.</remarks>
        /// <param name="agiFilePath">The file path of the AGI file that has completed optimization.</param>
        /// <param name="materialData">The material data associated with the optimized AGI file.</param>
        protected void RaiseOptimizeCompletedEvent(
                                    string agiFilePath, MaterialData materialData)

        {
            // The local copy guards against a handler being removed between the check and the
            // invocation.
            var _optimizeCompeleted = OptimizeCompleted;

            if (_optimizeCompeleted == null) return;

            _optimizeCompeleted(agiFilePath, materialData);
        }

        /// <summary>
        /// Raises the <see cref="DocViewerComleted"/> event if there are any subscribed event handlers.
        /// </summary>
        /// <remarks>This method is typically called internally to notify subscribers that a particular
        /// operation or process has been completed. If no event handlers are registered, the method performs no
        /// action.</remarks>
        /// <param name="message">The message to be passed to the event handlers. This message typically provides additional information about the
        /// completion of the event.</param>
        protected void RaiseDocViewerCompletedEvent(
                                    string message)

        {
            // The local copy keeps the null check and the call on the same delegate instance.
            var _docCompleted = DocViewerCompleted;

            if (_docCompleted == null) return;

            _docCompleted(message);
        }
    }
}
