/*
 * Restores a job's nestings to an earlier workshop step, deletes a job's nestings and the sheet
 * formats they leave unused, and gives nestings indexed titles with a preview file exported for
 * each. The restore and delete methods each build one transaction from solrozoCamContext, make all
 * manager calls inside it and save it once. Renaming and preview export share ExportEntityImage,
 * which writes the nesting view to a temporary SVG and converts it to the target path. The last
 * three methods invoke the before-optimize, optimize-completed and document-viewer handlers when
 * any are attached.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Linq;

using global::Actcut.ActcutModelManager;
using global::Actcut.SolrozoCAMConstants.CadProperties;
using global::Actcut.NestingManager;
using global::Solrozo.BaseUI.ErrorMessage;
using global::Jalvavel.Solrozo.Base;
using global::Jalvavel.Solrozo.Base.Helpers;
using global::Jalvavel.Solrozo.Base.Interfaces;
using global::Jalvavel.Solrozo.Base.Model;
using global::Jalvavel.Solrozo.Base.Properties;
using global::Jalvavel.SolrozoCam.Wrapper.Interface;
using global::Jalvavel.SolrozoCam.Wrapper.Model;
using global::ValvoNia.Cad;
using global::Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Methods

#region CutRestore Override

        /// <summary>
        /// Restores every nesting of a job to the toolpath step when given a bare name, or only the
        /// nestings whose DefaultValue equals the given ".agi" name to the nesting step. The result
        /// is the browser-view flag from CreateNestings, not a per-nesting success; errors collect
        /// in errorMessageList.
        /// </summary>
        internal bool RestoreToCutNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            string rootAgiName;
            // Cuts the name at the first ".agi", so both "JOB12.agi" and "JOB12.agi.bak" give the
            // root "JOB12".
            if (!agiRootName.Contains(".agi"))
            {
                rootAgiName = agiRootName;
            }
            else
            {
                rootAgiName = agiRootName.Substring(0, agiRootName.IndexOf(".agi"));
            }


            INestingEngine engine = null;
            IList<INesting> nestings = CreateNestings(ref engine, FiledDefinition.Workshop, rootAgiName, out bool isCompleteBrowserView);
            if (nestings == null || nestings.Count == 0)
            {
                return false;
            }

            IContext context = solrozoCamContext.Context.ToContext();
            List<IEntity> nestingEntities = null;

            // The two names are equal only when no ".agi" was found, so this test picks between
            // the bare-name and the file-name case.
            if (rootAgiName == agiRootName)
            {
                nestingEntities = nestings.Select(nest => nest.NestingEntity).ToList();
            }
            else
            {
                nestingEntities = nestings.Select(nest => nest.NestingEntity).Where(x => x.DefaultValue == agiRootName).ToList();
            }
            // One transaction covers all restores and is saved once after the loop.
            ITransaction transaction = context.CreateTransaction();
            foreach (IEntity nestingEntity in nestingEntities)
            {
                if (rootAgiName == agiRootName)
                {
                    workshopManager.RestoreToCutNesting(transaction, nestingEntity, RestoreNestingStep.Toolpath, null, ref errorMessageList);
                }
                else
                {
                    workshopManager.RestoreToCutNesting(transaction, nestingEntity, RestoreNestingStep.Nesting, null, ref errorMessageList);
                }
            }
            transaction.Save();

            return isCompleteBrowserView;
        }

        /// <summary>
        /// Deletes the offcut files of every nesting of the job, then restores all of those
        /// nestings as sequenced in one call and one saved transaction.
        /// </summary>
        internal bool RestoreSequencedNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            INestingEngine engine = null;
            IList<INesting> nestings = CreateNestings(ref engine, FiledDefinition.Workshop, agiRootName, out bool isCompleteBrowserView);
            if (nestings == null || nestings.Count == 0)
            {
                return false;
            }

            IList<IEntity> nestingEntities = nestings.Select(nest => nest.NestingEntity).ToList();

            // Matches are collected for all nestings before any file is deleted, so a deletion
            // cannot change a later GetFiles result.
            if (Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath()))
            {
                List<string> filesToDelete = new List<string>();
                foreach (IEntity item in nestingEntities)
                {
                    // Builds a prefix wildcard, e.g. "JOB12-001.agi" gives "JOB12-001*". Files of a
                    // longer name such as "JOB12-0010" belong to another nesting and are kept.
                    string defaultName = item.DefaultValue.Replace(".agi", "");
                    string defaultValue = defaultName + "*";
                    filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), defaultValue).Where(file => IsOwnOffcutFile(file, defaultName)));
                }
                filesToDelete.ForEach(file => SolrozoHelper.TryDeleteFile(file));
            
            }

            IContext context = solrozoCamContext.Context.ToContext();
            ITransaction transaction = context.CreateTransaction();
            if (nestingEntities != null && nestingEntities.Count > 0)
            {
                workshopManager.RestoreSequencedNesting(transaction, nestingEntities, ref errorMessageList);
            }
            transaction.Save();

            return isCompleteBrowserView;
        }

        /// <summary>
        /// Accepts a file when its name without extension is exactly name, or continues after name
        /// with a non-digit.
        /// </summary>
        private static bool IsOwnOffcutFile(string file, string name)
        {
            string fileName = Path.GetFileNameWithoutExtension(file);
            // For "JOB12-001", "JOB12-001" matches by length and "JOB12-001_A" matches because '_'
            // is not a digit.
            return fileName.Length == name.Length || (fileName.Length > name.Length && !char.IsDigit(fileName[name.Length]));
        }
        #endregion
        #region DeleteNestingsForAgi

        /// <summary>
        /// Deletes a job's nestings in one saved transaction, then deletes each sheet format they
        /// used whose used number has dropped to zero.
        /// </summary>
        private bool DeleteNestingsForAgi(string agiName, IActcutNestingManager craftNestingManager)
        {
            IList<INesting> nestings = NestAndCollect(agiName, out bool isCompleteBrowserView);
            if (nestings == null || nestings.Count == 0)
            {
                return false;
            }

            IContext context = solrozoCamContext.Context.ToContext();
            List<IEntity> toDelete = new List<IEntity>();
            List<long> EntityOffcut = new List<long>();
            foreach (INesting nesting in nestings)
            {
                toDelete.Add(nesting.NestingEntity);
                // A format shared by several nestings is listed once per nesting; after a cascaded
                // delete, a repeated id that is no longer found is skipped by the null check.
                EntityOffcut.Add(nesting.Format.Id);
            }

            ITransaction transaction = context.CreateTransaction();
            IErrorMessageList errorMessageList = null;

            craftNestingManager.DeleteNesting(transaction, toDelete, false, ref errorMessageList);
            transaction.Save();

            if (EntityOffcut != null && EntityOffcut.Count > 0)
            {
                foreach (var identite in EntityOffcut)
                {
                    // Formats are read only after the delete is saved, so the used-number check
                    // sees the state the deletion left.
                    IEntity offcut = context.EntityManager.GetEntity(identite, EntityTypeDefinition.SheetMetalFormatName);
                    if (offcut != null)
                    {
                        if (offcut.GetFieldValueAsLong(CadPropertyDefinition.SheetMetalFormatUsedNumber) == 0)
                        {
                            if (offcut != null)
                            {
                                offcut.DeleteCascaded();
                            }
                        }
                    }
                }
            }

            return isCompleteBrowserView;
        }
        #endregion

        #region RenameNesting
        /// <summary>
        /// Post-increments the shared counter and pads it to at least three digits: "JOB12" with 7
        /// gives "JOB12-007" and leaves 8; 1000 gives "JOB12-1000".
        /// </summary>
        private static string FormatIndexedName(string agiName, ref int iterator)
        {
            return string.Format("{0}-{1:D3}", agiName, iterator++);
        }

        /// <summary>
        /// Titles each given nesting "agiName-NNN" with the lowest index above those already used
        /// in this call that is not an existing title, saves it and exports its preview as
        /// metName.pdf in the result folder.
        /// </summary>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {
            if (idNestings != null && idNestings.Count() > 0)
            {
                // Existing titles are read once and not updated in the loop; the counter only
                // rises, so names given in this call never repeat.
                List<string> metNames = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName))?.Select(item => item.DefaultValue).ToList();
                int nameIterator = 1;
                foreach (long entityId in idNestings)
                {
                    IEntity nestingEntity = solrozoCamContext.Context.ToContext().EntityManager.GetEntity(entityId, CadEntityDefinition.Nesting.ToString());
                    if (nestingEntity != null)
                    {
                        string metName = default;
                        nestingEntity.SetFieldValue(CadPropertyDefinition.SheetMetalFormatUsedNumber, agiName);
                        metName = FormatIndexedName(agiName, ref nameIterator);

                        
                        // With "JOB12-001" and "JOB12-002" taken, the first nesting tries 001 and
                        // 002 and gets 003, and the next starts at 004.
                        while (metNames != null && metNames.Exists(name => name == metName))
                        {
                            metName = FormatIndexedName(agiName, ref nameIterator);
                        }
                        nestingEntity.SetFieldValue(CadPropertyDefinition.NestingTitle, metName);
                        
                        nestingEntity.Save();
                        // Written after the save, so the preview file name matches the stored
                        // title.
                        string pdfPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + ".pdf");
                        ExportEntityImage(nestingEntity, pdfPath);
                    }
                }
            }
        }

        /// <summary>
        /// Re-exports previews under each nesting's current title. An id with no nesting gives a
        /// null entity here, which this loop skips.
        /// </summary>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            if (idNestings != null && idNestings.Count() > 0)
            {
                foreach (long entityId in idNestings)
                {
                    IEntity nestingEntity = solrozoCamContext.Context.ToContext().EntityManager.GetEntity(entityId, CadEntityDefinition.Nesting.ToString());
                    if (nestingEntity == null)
                    {
                        continue;
                    }
                    // The stored title names the file, so after a rename this rewrites the same
                    // PDF path RenameNestingList used.
                    string metName = nestingEntity.GetFieldValueAsString(CadPropertyDefinition.NestingTitle);
                    string pdfPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + ".pdf");
                    ExportEntityImage(nestingEntity, pdfPath);
                }
            }
        }


        /// <summary>
        /// Writes the nesting view to pdfPath plus ".svg", converts it to pdfPath and removes the
        /// SVG.
        /// </summary>
        private static void ExportEntityImage(IEntity nestingEntity, string pdfPath)
        {
            // Every exception is swallowed, so one failed preview does not stop the callers' loops
            // over nestings.
            try
            {
                string svgPath = pdfPath + ".svg";
                // The path is passed by ref, so the deleted file is the path left by this call.
                nestingEntity.GetFieldValueInFile(CadPropertyDefinition.NestingView, ref svgPath);
                SolrozoCamWrapperHelper.SvgToEmf(svgPath, pdfPath);
                if (File.Exists(svgPath))
                {
                    File.Delete(svgPath);
                }
            }

            catch
            {
            }
        }
        #endregion

        #region LoadCompleted
        protected void RaiseBeforeOptimizeEvent(String agiFilePath, MaterialData materialData)
        {
            // The handler is copied to a local before the null test, so a removal between test and
            // call cannot leave a null delegate to invoke.
            AgiFileEventHandler eventHandler = beforeOptimizeHandler;
            if (eventHandler == null)
                return;
            eventHandler(agiFilePath, materialData);
        }

        protected void RaiseOptimizeCompletedEvent(String agiFilePath, MaterialData materialData)
        {
            AgiFileEventHandler eventHandler = optimizeCompletedHandler;
            if (eventHandler == null)
                return;
            eventHandler(agiFilePath, materialData);
        }

        protected void RaiseDocViewerCompletedEvent(string message)
        {
            SolrozoMessageEventHandler eventHandler = docViewerCompletedHandler;
            if (eventHandler == null)
                return;
            eventHandler(message);
        }
        #endregion
        #endregion
    }
}
