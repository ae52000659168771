/*
 * Restores and deletes nestings that a caller picks by a root name, using a nesting engine and one
 * model context. FindNesting looks up the matching entities in one category and loads them into an
 * engine. FindCutNesting runs FindNesting over four categories with one shared engine, so its
 * result gathers all of them. The restore methods hand the found entities to the workshop manager
 * inside one transaction each and then save it. DeleteCutNesting removes the nestings through the
 * nesting manager and afterwards deletes their linked records by id; each of these three methods
 * returns the mismatch flag FindNesting reports, or false when nothing was found.
 */
using Directory = System.IO.Directory;
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using Actcut.NestingManager;
using Wpm.Implement.Manager;
using Actcut.ResourceModel;
using Actcut.ActcutModelManager;


namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Restore

        /// <summary>
        /// ê≤âúâˆÇèúãéÇµÅAç¸çÏÇµíºÇ∑
        /// </summary>
        internal bool RestoreToCutNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList)
        {
            // The search name is the root name cut at the first "_mInfo_", so "A12_mInfo_1"
            // becomes "A12"; a name without the marker is used unchanged.
            string srchName;
            //äÄñºÇÃíﬂí«èoó¡íËå^ñºÇìÕÇ®ÇË /**/SouNam_mInfo_1
            if (agiRootName.Contains("_mInfo_"))
            {
                srchName = agiRootName.Substring(0, agiRootName.IndexOf("_mInfo_"));
            }
            else
            {
                srchName = agiRootName;
            }

            bool isUseSrchName;

            // The engine starts null so that FindNesting creates and initializes a fresh one for
            // this call.
            INestingEngine nestingEngine = null;
            List<INesting> nestings = FindNesting(ref nestingEngine, SolrozoCamCndDefine.ROOT, srchName, out isUseSrchName);

            // When nothing is found under the root category, the method returns false before any
            // transaction is opened.
            if (nestings == null || nestings.Count == 0) return false;

            IContext context = solrozoCamContext.Context.ToContext();

            List<IEntity> nestingEntities = null;

            // Without the marker, every found nesting is restored; with it, only those whose
            // DefaultValue equals the full name, such as "A12_mInfo_1", are kept out of everything
            // found under "A12".
            if (agiRootName == srchName) nestingEntities = nestings.Select(nest => nest.NestingEntity).ToList();
            else
                nestingEntities = nestings.Select(nest => nest.NestingEntity).Where(nest => nest.DefaultValue == agiRootName).ToList();

            ITransaction transaction = context.CreateTransaction();

            // All restores share one transaction that is saved once after the loop; marked names
            // restore at the sub-material step, plain names at the material step.
            foreach (IEntity nestingEntity in nestingEntities)
            {
                if (agiRootName != srchName)
                {
                    workshopManager.RestoreToCutNesting(transaction, nestingEntity, RestoreNestingStep.SubMaterialNestingRoot, null, ref errorMessageList);
                }
                else
                {
                    workshopManager.RestoreToCutNesting(transaction, nestingEntity, RestoreNestingStep.MaterialNestingRoot, null, ref errorMessageList);
                }
            }

            transaction.Save();

            return isUseSrchName;
        }

        /// <summary>
        /// ç≈å„Ç…ë}ì¸Ç≥ÇÍÇΩê ê‘ÝVÉãÅ[ÉgÇÃèáî‘ÇïœçXÇ∑ÇÈ
        /// </summary>
        internal bool RestoreSequencedNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList)
        {
            INestingEngine cutNestingNesitngEngine = null;
            bool isUseSrchName;

            // Unlike RestoreToCutNesting, the name is searched exactly as given, and in the
            // CUTNESTING category.
            List<INesting> nestings = FindNesting(ref cutNestingNesitngEngine, SolrozoCamCndDefine.CUTNESTING, agiRootName, out isUseSrchName);

            if (nestings == null || nestings.Count == 0) return false;

            IContext context = solrozoCamContext.Context.ToContext();
            List<IEntity> nestingEntities = nestings.Select(nest => nest.NestingEntity).ToList();

            //çÌèúëŒè€ÉGÉìÉeÉBÉeÉBÇí«â¡
            //êÿîpå√ÉtÉ@ÉCÉãå¸ÇØÉGÉìÉeÉBÉeÉBÇìoò^Ç∑ÇÈ
            if (Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath()))
            {
                List<string> targetFiles = new List<string>();

                foreach (IEntity nestEntity in nestingEntities)
                {
                    // For an entity named "N1_newinfo" the pattern is "N1*.xml", and
                    // IsOwnOffcutFile then drops matches such as "N12.xml" that belong to a
                    // different name.
                    string tagetName = nestEntity.DefaultValue.Replace("_newinfo", "");
                    string tagetFilePattern = tagetName + "*.xml";
                    targetFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), tagetFilePattern).Where(file => IsOwnOffcutFile(file, tagetName)));
                }
                // The files are deleted before the transaction is created, so this step is not
                // part of what Save commits.
                targetFiles.ForEach(file => SolrozoHelper.TryDeleteFile(file));
            }
            ITransaction transaction = context.CreateTransaction();

            //ç≈å„Ç…ë}ì¸Ç≥ÇÍÇΩê ê‘ÝVÉãÅ[ÉgÇÃèáî‘ÇïœçXÇ∑ÇÈ
            if (nestingEntities != null && nestingEntities.Count > 0)
            {
                // All entities go to the workshop manager in a single call within the one
                // transaction.
                workshopManager.RestoreSequencedNesting(transaction, nestingEntities, ref errorMessageList);
            }
            transaction.Save();

            return isUseSrchName;
        }

        /// <summary>
        /// ê ê‘CAMÇÃê ê‘Ớdéÿîpühç~Ç∑ÇÈ
        /// </summary>
        private bool DeleteCutNesting(string agiRootName, IActcutNestingManager cutNestingManager)
        {
            List<long> entityIdList;
            List<IEntity> entityList;
            global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList error = null;
            IContext context;

            List<INesting> nestings;
            bool isExtraName = false;

            // FindCutNesting can return null when no category matched, so the next check covers
            // both null and an empty list.
            nestings = FindCutNesting(agiRootName, out isExtraName);

            if (nestings == null || nestings.Count == 0) return false;

            context = solrozoCamContext.Context.ToContext();

            entityIdList = new List<long>();
            entityList = new List<IEntity>();

            // Format ids are copied before DeleteNesting runs, so the cleanup loop below works
            // only from these ids.
            foreach (INesting nesting in nestings)
            {
                entityList.Add(nesting.NestingEntity);
                entityIdList.Add(nesting.Format.Id);
            }

            ITransaction transaction = context.CreateTransaction();

            cutNestingManager.DeleteNesting(transaction, entityList, false, ref error);

            transaction.Save();

            // ê ê‘ÕñÕﬂÇÃèúãé é¿åsï™íSìñÇÃï èåÉvÉçÉPÉXÉ{ÉcÉÉÇÕèúãéÇµÇ»Ç¢

            foreach (long entityId in entityIdList)
            {
                // Each shared record is reloaded by id from ALMO_PPRS_NESTING_DORLAFEN. An id with no
                // row is skipped.
                IEntity entity = context.EntityManager.GetEntity(entityId, "ALMO_PPRS_NESTING_DORLAFEN");
                if (entity != null)
                {
                    // Only records whose NST_SHR_TYP is 0 are deleted with cascade; any other
                    // value leaves the record, and this runs after Save.
                    if (entity.GetFieldValueAsLong("NST_SHR_TYP") == 0)
                    {
                        if (entity != null)
                        {
                            entity.DeleteCascaded();
                        }
                    }
                }
            }

            return isExtraName;
        }
        #endregion

        #region Find Nesting

        /// <summary>
        /// ä◊ë´ÇÊÇËê ê‘ÞÉIÉuÉWÉFÉNÉgÇåüçıÇ∑ÇÈ
        /// </summary>
        private List<INesting> FindNesting(ref INestingEngine nestingEngine, string nestingTop, string findName, out bool isUseSrchName)
        {
            string errorMessage = null;
            List<INesting> cutNestingList = new List<INesting>();

            IEntityList nestingEntities = findNestingWorkshop(nestingTop, findName);
            isUseSrchName = false;

            // When nothing matches, the engine is left as it was passed, possibly still null, and
            // the flag stays false.
            if (nestingEntities == null || nestingEntities.Count == 0) return cutNestingList;

            // A null engine is created and initialized with the first found entity; an engine
            // passed in from an earlier call is reused, so its nestings accumulate.
            if (nestingEngine == null)
            {
                nestingEngine = NestingEngine.Create();
                nestingEngine.Init(solrozoCamContext.Context.ToContext(), nestingEntities.First());
            }

            int countBefore = nestingEngine.NestingList.Count();
            foreach (IEntity nestingEntity in nestingEntities)
            {
                // A failure on one entity is logged and reported, and the loop continues with the
                // remaining entities.
                try
                {
                    nestingEngine.AddNesting(nestingEntity, ref errorMessage);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "FindNesting(" + findName + ")", "", false);
                    RaiseSolrozoMessageEvent("Nesting " + nestingEntity.DefaultValue + " could not be loaded.");
                }
            }

            // The flag is true when the nestings this call added differ in number from the entities
            // it found. The engine's list also includes nestings added in earlier calls.
            isUseSrchName = nestingEngine.NestingList.Count() - countBefore != nestingEntities.Count;
            // The whole engine list is returned, not only the nestings added by this call.
            cutNestingList = nestingEngine.NestingList.ToList();

            return cutNestingList;
        }

        /// <summary>
        /// ä◊ë´ÇÊÇËê ê‘ÞÉIÉuÉWÉFÉNÉgÇåüçıÇ∑ÇÈ
        /// </summary>
        private List<INesting> FindCutNesting(string findName, out bool isUseSrchName)
        {
            bool isExtraName = false;
            // One engine is shared by the four calls so that each adds to it, and the flag ends
            // true if any call reported a mismatch.
            INestingEngine cutNestingNesitngEngine = null;

            FindNesting(ref cutNestingNesitngEngine, SolrozoCamCndDefine.SEQUENCEDNESTING, findName, out isExtraName);
            isUseSrchName = isExtraName;

            FindNesting(ref cutNestingNesitngEngine, SolrozoCamCndDefine.TOCUTNESTING, findName, out isExtraName);
            isUseSrchName |= isExtraName;

            FindNesting(ref cutNestingNesitngEngine, SolrozoCamCndDefine.CLOSEDNESTING, findName, out isExtraName);
            isUseSrchName |= isExtraName;

            FindNesting(ref cutNestingNesitngEngine, SolrozoCamCndDefine.TOPRODUCENESTING, findName, out isExtraName);
            isUseSrchName |= isExtraName;

            // The engine stays null only when none of the four categories matched, and the result
            // is then null rather than an empty list.
            if (cutNestingNesitngEngine == null) return null;

            IEnumerable<INesting> nests = cutNestingNesitngEngine.NestingList;

            if (nests == null) return null;

            return nests.ToList();
        }

        /// <summary>
        /// The prefix itself is matched by the caller's file pattern; this accepts the exact name
        /// or a longer name whose next character is not a digit, so for "N1" both "N1" and "N1_a"
        /// pass while "N12" fails.
        /// </summary>
        private static bool IsOwnOffcutFile(string file, string name)
        {
            string fileName = Path.GetFileNameWithoutExtension(file);
            return fileName.Length == name.Length || (fileName.Length > name.Length && !char.IsDigit(fileName[name.Length]));
        }

        /// <summary>
        /// Joins name and number with an underscore and then increments number, so "Part" with 3
        /// gives "Part_3" and leaves number at 4.
        /// </summary>
        private static string GetNumberedName(string name, ref int number)
        {
            return string.Format("{0}_{1}", name, number++);
        }
        #endregion
    }
}
