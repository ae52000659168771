/*
 * Loads nestings into an Actcut nesting engine from entities found by a keyword and a part or root
 * name, then restores them as cut or sequenced nestings in a workshop manager or deletes them.
 * Nesting is the shared loader: it creates the engine on first use, adds each found entity and
 * reports a partial load through bresult. GetNestingList runs it four times on one engine so the
 * results pile up. The restore and delete methods each open a transaction on the same context,
 * hand the entities on and then save it.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Solrozo.BaseUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Actcut.NestingManager;
using Actcut.ActcutModelManager;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// This is NestingManager function ale's implement.
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Create Actcut Nesting Manager.
        /// </summary>
        /// <param name="nestKeyword">Nesting Keyword</param>
        /// <param name="partName">partName</param>
        /// <returns>Actcut NestingList</returns>      
        private List<INesting> Nesting(ref INestingEngine nestEng, string nestKeyword, string partName,out bool bresult)
        {
            IEntityList entityList = null;
            bresult = false;
            List<INesting> nestingList = new List<INesting>();
            
            // When no entity list is found, an empty list comes back and bresult stays false; an
            // empty list skips the engine entirely and also returns empty.
            entityList = FindNestingEntities(nestKeyword, partName);
            if (entityList == null)
            {
                return nestingList;
            }
            
            else if (entityList.Count > 0)
            {             
                // The engine is created and initialised with the first entity only when the caller
                // passes null, so a reused engine keeps the nestings of earlier calls.
                if (nestEng == null)
                {
                     nestEng= NestingEngine.Create();
                    nestEng.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context),entityList.First());
                }
                // Counting before the loop lets the check below look only at nestings added by
                // this call. For example, with 3 already loaded and 4 entities of which one fails,
                // the count becomes 6, and 6 minus 3 is 3, not 4.
                int countBefore = nestEng.NestingList.Count();
                // The proposed name goes by ref to every AddNesting call, so whatever one call
                // leaves in it is passed into the next.
                string nestProposedName = null;
                foreach (IEntity entity in entityList)
                {
                   
                    try
                    {
                        nestEng.AddNesting(entity, ref nestProposedName);
                    }
                    catch (Exception e)
                    {
                        // The exception is swallowed so the remaining entities are still added.
                        Log.WriteLog(e, "Prepare Part Name" + "" + " '" + partName + "' " + "Add Nesting fail.", "", false);
                        RaiseSolrozoMessageEvent("Solrozo Prepare ." + entity.DefaultValue + "Nesting fail.");
                    }
                }
                // Each entity that AddNesting rejected is logged and skipped, so fewer nestings added
                // by this call than the entity list marks a partial load and sets bresult to true.
                if (nestEng.NestingList.Count() - countBefore != entityList.Count)
                {
                    bresult = true;
                }
                // This is the engine's whole list, including nestings from earlier calls on the
                // same engine, not just the ones added here.
                nestingList = nestEng.NestingList.ToList<INesting>();
            }

            return nestingList;
        }

        /// <summary>
        /// Get Nesting list with keyword
        /// </summary>
        private List<INesting> GetNestingList(string keyword, out bool bresult)
        {
            INestingEngine nestInstance = null;
            bool result;

            // All four keyword passes share nestInstance, and their partial-load flags are OR-ed
            // so any pass that lost an entity makes the result true.
            Nesting(ref nestInstance, "NWID", keyword, out result);
            bresult = result;

            Nesting(ref nestInstance, "NWSH", keyword, out result);
            bresult = bresult | result;

            Nesting(ref nestInstance, "WSH", keyword, out result);
            bresult = bresult | result;

            Nesting(ref nestInstance, "FOLDERINFO", keyword, out result);
            bresult = bresult | result;

            // The engine stays null only when no pass found a non-empty entity list.
            if (nestInstance == null)
            {
                return null;
            }

            var nestingList = nestInstance.NestingList;
            if (nestingList == null)
            {
                return null;
            }
            return nestingList.ToList();
        }

        internal bool RestoreToCutNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            string nestName = agiRootName;
            
            // The nest name is the part before the first underscore, so "AB_12" searches for "AB"
            // while "AB" is used as it is.
            if (agiRootName.Contains("_"))
            {
                nestName = agiRootName.Substring(0, agiRootName.IndexOf("_"));                
            }
            bool bresult = false;
            INestingEngine nestingEngine = null;
            var nestingList = Nesting(ref nestingEngine, "FOLDERNAME", nestName, out bresult);
            if (nestingList == null || nestingList.Count == 0)
            {
                return false;
            }
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            IEnumerable<IEntity> restoreNestingList= null ;
            // A root name without an underscore restores every nesting found to the
            // cutNestingToCnc step. With an underscore, only nestings whose DefaultValue contains
            // the full root name are restored, and to the cutNestingToNcPrg step.
            if(nestName== agiRootName)
            {
                restoreNestingList = nestingList.Select(nest => nest.NestingEntity).ToList<IEntity>();
            }
            else
            {
                restoreNestingList = nestingList.Select(nest => nest.NestingEntity).Where(l=> l.DefaultValue.Contains(agiRootName)).ToList<IEntity>();

            }
            
            ITransaction transaction = context.CreateTransaction();
            foreach (var entity in restoreNestingList)
            {
                if(nestName== agiRootName)
                {
                    workshopManager.RestoreToCutNesting(transaction, entity, RestoreNestingStep.cutNestingToCnc, null,ref errorMessageList);
                }
                else
                {
                    workshopManager.RestoreToCutNesting(transaction, entity, RestoreNestingStep.cutNestingToNcPrg, null, ref errorMessageList);
                }
               
            }
            transaction.Save();
            // The result is the partial-load flag from Nesting, not the outcome of the restores;
            // it is also false when nothing was found.
            return bresult;
        }

        internal bool RestoreSequencedNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            INestingEngine nestInstance = null;
            bool bresult = false;
            var nestingList = Nesting(ref nestInstance,"WORKSHOP",agiRootName, out bresult);
            if (nestingList == null || nestingList.Count == 0)
            {
                return false;
            }
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            var nestEnList = nestingList.Select(nest => nest.NestingEntity).ToList<IEntity>();

            // Before restoring, offcut files made from these nestings are deleted. A nesting named
            // "N12.nst" gives the pattern "N12_*.off" in the offcuts folder. Replace removes every
            // ".nst" in the name, not only a trailing one.
            if (Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath(-1)))
            {
                List<string> list = new List<string>();
                foreach (string text in nestEnList.Select(l => $"{l.DefaultValue.Replace(".nst", "")}_*.off"))
                {
                    list.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), text));
                }
                list.ForEach(delegate (string file)
                {
                    SolrozoHelper.TryDeleteFile(file);
                });
            }

            ITransaction transaction = context.CreateTransaction();
            if (nestEnList != null && nestEnList.Count > 0)
            {
                workshopManager.RestoreSequencedNesting(transaction, nestEnList.ToList(),ref errorMessageList);
            }
            transaction.Save();
            return bresult;
        }

        private bool DeleteNestList(string nestKeyword, IActcutNestingManager nestingManager)
        {
            bool bresult = false;

            // GetNestingList gathers nestings from all four keyword searches, so the delete covers
            // every one of them.
            var nestList = GetNestingList(nestKeyword, out bresult);
            if (nestList == null || nestList.Count == 0)
            {
                return false;
            }
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            // Format ids are collected before the deletion so the formats can be looked up again
            // once their nestings are gone.
            List<long> nestFormatIdList = new List<long>();
            List<IEntity> entityList = new List<IEntity>();
            IErrorMessageList errorMessageList = null;
            foreach (var nest in nestList)
            {
                entityList.Add(nest.NestingEntity);
                nestFormatIdList.Add(nest.Format.Id);
            }
            var nestingListTransaction = context.CreateTransaction();            
            nestingManager.DeleteNesting(nestingListTransaction, entityList, false, ref errorMessageList);
            nestingListTransaction.Save();
            foreach (var nestFormatId in nestFormatIdList)
            {

                var nestFormat = context.EntityManager.GetEntity(nestFormatId,
                    NestingFormatTransactScheme.TableName) as IEntity;
                // A format that can no longer be found, or whose NstIDName field is still
                // non-zero, is left alone. Only formats whose field reads zero after the deletion
                // are cascade-deleted.
                if (nestFormat == null || nestFormat.GetFieldValueAsLong(NestingFormatTransactScheme.NstIDName) != 0)
                {
                    continue;
                }
                else
                {
                    if (nestFormat != null)
                    {
                        nestFormat.DeleteCascaded();
                    }
                }
            }

            return bresult;
        }

        private static string GetProposedName(string baseName, ref int counter)
        {
            // The counter is read and then incremented, so with counter 5 and base "Nest" the
            // result is "Nest5" and the caller's counter becomes 6.
            return $"{baseName}{counter++}";
        }
    }
}
