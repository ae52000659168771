/*
 * Loads nesting entities of given support types into a nesting engine, then uses the resulting
 * nestings to restore to-cut or sequenced nestings through the workshop manager, or to delete them
 * together with their unused formats. GetNestingListFromEntity is the common step: it creates the
 * engine on the first support type that has entities, adds each entity and reports whether any
 * entity failed to load. Callers pass the engine by reference, so GetNestingFromEntity gathers
 * four support types into one engine, while each restore method starts from a fresh engine. Each
 * of the three operations returns that flag, or false when no nesting was found.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceModel;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter.SolrozoCamDrafter;
using ValvoNia.Base;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Returns every nesting the engine holds after the call, including those added by earlier
        /// calls on the same engine. When the support type has no entities, it returns an empty
        /// list, leaves the engine as passed (possibly null) and sets resultModify to false.
        /// </summary>
        private List<INesting> GetNestingListFromEntity(ref INestingEngine nestingEngine, string supportArray, string depr, out bool resultModify)
        {
            List<INesting> nestings = new List<INesting>();
            string nestingId = null;
            resultModify = false;

            IEntityList nestingsEntity = GetNestingEntities(supportArray, depr);

            if (nestingsEntity != null && nestingsEntity.Count > 0)
            {
                if (nestingEngine == null)
                {
                    nestingEngine = NestingEngine.Create();
                    // The engine is initialised with the first entity found. Later calls that
                    // reuse the engine skip this, so that entity comes from whichever support type
                    // first had entities.
                    nestingEngine.Init(_solrozoCamContext.Context.ToContext(), nestingsEntity.First());
                }
                int countBefore = nestingEngine.NestingList.Count();
                foreach (IEntity nestingEntity in nestingsEntity)
                {
                    try
                    {
                        // nestingId is passed by reference to every AddNesting call in this loop,
                        // starting from null, so its value carries from one call to the next.
                        nestingEngine.AddNesting(nestingEntity, ref nestingId);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, $"Exception when processing nesting from {depr}.", string.Empty, false);
                        // The failure is logged and reported, then the loop goes on with the next
                        // entity; the missing nesting shows up only through resultModify.
                        RaiseSolrozoMessageEvent($"Exception when processing nesting (ID:{nestingEntity.DefaultValue}). Please check the log file.");
                    }
                }
                // The engine can hold nestings from earlier calls on the same engine, so only the
                // nestings added here are compared with this support type's entity count; a failed
                // AddNesting reports the list as modified.
                resultModify = nestingEngine.NestingList.Count() - countBefore != nestingsEntity.Count;

                nestings = nestingEngine.NestingList.ToList();
            }

            return nestings;
        }

        private List<INesting> GetNestingFromEntity(string depr, out bool resultModify)
        {
            bool nestsModified;
            INestingEngine nestingEngine = null;
            // The four calls share one engine, so it ends up holding nestings of all four support
            // types, and the flag is true if any type lost an entity. The lists these calls return
            // are not used; the engine's list is read at the end instead.
            GetNestingListFromEntity(ref nestingEngine, SolrozoCamConsts.depr_entity_DefaultSupportTypeLaser, depr, out nestsModified);
            resultModify = nestsModified;
            GetNestingListFromEntity(ref nestingEngine, SolrozoCamConsts.depr_entity_SupportType2, depr, out nestsModified);
            resultModify |= nestsModified;
            GetNestingListFromEntity(ref nestingEngine, SolrozoCamConsts.depr_entity_SupportType3, depr, out nestsModified);
            resultModify |= nestsModified;
            GetNestingListFromEntity(ref nestingEngine, SolrozoCamConsts.depr_entity_SupportType4, depr, out nestsModified);
            resultModify |= nestsModified;
            // The engine stays null only when none of the four support types had entities, so
            // callers get null rather than an empty list.
            if (nestingEngine == null)
                return null;

            var nests = nestingEngine.NestingList;
            if (nests == null)
                return null;

            return nests.ToList();
        }

        internal bool RestoreToCutNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            var expandedAgiPath = agiRootName;

            string savedAgiRootName = expandedAgiPath;

            // Cuts the name at the first ".agi", so "Job.agi" becomes "Job". Afterwards
            // agiRootName and savedAgiRootName differ only when the name contained that text.
            if (expandedAgiPath.Contains(".agi"))
            {
                savedAgiRootName =
                    expandedAgiPath.Substring(0, expandedAgiPath.IndexOf(".agi"));
            }

            INestingEngine nestingEngine = null;
            List<INesting> nestListTmp = GetNestingListFromEntity(ref nestingEngine, SolrozoCamConsts.depr_entity_ToCutNestingSupportType, savedAgiRootName, out var isNestListModified);
            if (nestListTmp == null || nestListTmp.Count == 0)
                return false;

            var context = _solrozoCamContext.Context.ToContext();
            List<IEntity> nestingEntities;
            if (agiRootName != savedAgiRootName)
            {
                // For a name with ".agi", nestings whose main part name equals the fifth item
                // extracted from the file name are left out. The extraction runs again for each
                // entity.
                nestingEntities = (from nest in nestListTmp select nest.NestingEntity)
                    .Where(e => GetValueOfMainPartName(e.DefaultValue) != SolrozoHelper.ExtractSolrozoObjectInfosFromFileName(agiRootName).Item5).ToList();
            }
            else
            {
                nestingEntities = (from nest in nestListTmp
                                   select nest.NestingEntity).ToList();
            }

            // All restores go into one transaction, which is saved once after the loop.
            ITransaction nestLoadCloneTransaction = context.CreateTransaction();
            foreach (var nestingEntity in nestingEntities)
            {
                // The restore step follows the same ".agi" test: the SW step for a plain name, the
                // MDX step otherwise.
                if (agiRootName == savedAgiRootName)
                    workshopManager.RestoreToCutNesting(nestLoadCloneTransaction, nestingEntity, RestoreNestingStep.restoreRecallNestingSWFast, null, ref errorMessageList);
                else
                    workshopManager.RestoreToCutNesting(nestLoadCloneTransaction, nestingEntity, RestoreNestingStep.restoreRecallNestingMDXFast, null, ref errorMessageList);
            }
            nestLoadCloneTransaction.Save();

            return isNestListModified;
        }

        internal bool RestoreSequencedNesting(string agiRootName, IActcutWorkshopManager workshopManager,
            ref IErrorMessageList errorMessageList)
        {
            INestingEngine nestingEngine = null;
            List<INesting> nestListTmp = GetNestingListFromEntity(ref nestingEngine, SolrozoCamConsts.depr_entity_SequencedNestingSupportType, agiRootName, out var isNestListModified);
            if (nestListTmp == null || nestListTmp.Count == 0)
                return false;

            var context = _solrozoCamContext.Context.ToContext();
            List<IEntity> nestingEntities = nestListTmp.Select(n => n.NestingEntity).ToList();

            // Before restoring, offcut files matching each nesting's name are deleted, and only
            // when the offcut folder exists.
            if (System.IO.Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath(-1)))
            {
                var offcutFiles = new List<string>();
                foreach (var nestingEntity in nestingEntities)
                {
                    // The configured text is removed from the entity name to get the offcut name.
                    // Files are matched by that name plus the search pattern, and IsOwnOffcutFile
                    // drops matches whose name goes on with a digit.
                    string offcutName = nestingEntity.DefaultValue.Replace(SolrozoCamConsts.cstr_nesting_OffcutNameToRemove, "");
                    string searchPattern = offcutName + SolrozoCamConsts.cstr_offcut_FileSearchPattern;
                    offcutFiles.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), searchPattern).Where(file => IsOwnOffcutFile(file, offcutName)));
                }
                // Files are collected for all nestings first, then deleted through TryDeleteFile.
                offcutFiles.ForEach(file => SolrozoHelper.TryDeleteFile(file));
            }

            ITransaction t = context.CreateTransaction();
            if (nestingEntities != null && nestingEntities.Count > 0)
                workshopManager.RestoreSequencedNesting(t, nestingEntities, ref errorMessageList);
            t.Save();

            return isNestListModified;
        }

        private bool SaveToCatInThreadTask(string agiRootName, IActcutNestingManager tcNestingManager)
        {
            // Collects the nestings of all four support types through one shared engine.
            var nestListTmp = GetNestingFromEntity(agiRootName, out var isNestListModified);

            if (nestListTmp == null || nestListTmp.Count == 0)
                return false;

            var context = _solrozoCamContext.Context.ToContext();
            var savedNestingIds = new List<long>();
            var nestingEntitiesList = new List<IEntity>();
            IErrorMessageList errorMessageList = null;

            foreach (var nesting in nestListTmp)
            {
                nestingEntitiesList.Add(nesting.NestingEntity);
                // Format ids are taken before the nestings are deleted, so the formats can still
                // be looked up afterwards.
                savedNestingIds.Add(nesting.Format.Id);
            }

            var t1 = context.CreateTransaction();

            //Delete previous nesting
            tcNestingManager.DeleteNesting(t1, nestingEntitiesList, false, ref errorMessageList);

            t1.Save();

            foreach (long formatId in savedNestingIds)
            {
                // A format is deleted with its dependants only when its usage field reads 0 after
                // the nesting deletion, so formats still in use are kept.
                IEntity formatEntity = context.EntityManager.GetEntity(formatId, SolrozoCamConsts.depr_entity_Format);
                if (formatEntity != null && formatEntity.GetFieldValueAsLong(SolrozoCamConsts.depr_format_UsageField) == 0)
                    formatEntity.DeleteCascaded();
            }

            return isNestListModified;
        }

        /// <summary>
        /// Formats the name, an underscore and the count, then raises the count. With count 3,
        /// "Plate" gives "Plate_3" and count becomes 4.
        /// </summary>
        private static string ReturnSuffix(string toReturn, ref int count) => string.Format("{0}_{1}", toReturn, count++);

        /// <summary>
        /// A file found by the name's pattern belongs to that nesting unless the name goes on with
        /// a digit, as "N10" does after "N1".
        /// </summary>
        private static bool IsOwnOffcutFile(string file, string name)
        {
            string fileName = System.IO.Path.GetFileNameWithoutExtension(file);
            // A file name shorter than the name gives false, and the leading text is not compared
            // here. With name "N1", "N1" and "N1_a" pass but "N10" fails.
            return fileName.Length == name.Length || (fileName.Length > name.Length && !char.IsDigit(fileName[name.Length]));
        }
    }
}
