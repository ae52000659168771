/*
 * Looks up entities by a filter value and field, feeds them into a nesting engine, and uses the
 * resulting nestings to restore cut nestings, restore sequenced nestings or delete nestings. The
 * engine is passed by reference, created on the first lookup that finds entities and then reused,
 * so later lookups add to the nestings it already holds. Each restore or delete opens one
 * transaction on the context, hands the nesting entities to an Actcut manager and saves the
 * transaction once at the end. Before a sequenced restore, offcut files that belong to the
 * nestings are deleted.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Constants;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Directory = System.IO.Directory;

#endregion

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamNestingManager: SolrozoCamBase, ISolrozoCamNestingManager
                                            
    {
        private List<INesting> GetNestingList(ref INestingEngine nestEngine, string filterValue, string filterField,
            out bool allNestingsAreValid)
        {
            List<INesting> nestList = new List<INesting>();
            // The same variable is passed by reference to every AddNesting call, so any value one
            // call leaves in it is seen by the next.
            string nestingId = null;

            IEntityList sheetModelEntityList = GetEntityList(filterValue, filterField);
            // The flag stays false when the lookup returns null or no entities.
            allNestingsAreValid = false;
            if (sheetModelEntityList == null)
            {
                return nestList;
            }

            if (sheetModelEntityList.Count > 0)
            {
                // The engine is created and initialised with the first entity only when there is
                // at least one entity. A caller's existing engine is kept, so nestings from its
                // earlier lookups remain in it.
                if (nestEngine == null)
                {
                    nestEngine = NestingEngine.Create();
                    nestEngine.Init(solrozoCamContext.Context.ToContext(), sheetModelEntityList.First());
                }

                // The count is taken before adding so that the check below can count only the
                // nestings this call adds.
                int countBefore = nestEngine.NestingList.Count();
                foreach (IEntity entity in sheetModelEntityList)
                {
                    // An entity that fails to add is logged and reported to listeners, and the
                    // loop carries on with the remaining entities.
                    try
                    {
                        // Add Entity to the nesting structure.
                        nestEngine.AddNesting(entity, ref nestingId);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "DesignType " + filterField + " could not be restored due to", "", false);
                        RaiseSolrozoMessageEvent("A Nesting of Entity with the DefaultValue " + entity.DefaultValue + " contains errors. This entity will not be imported");
                    }
                }

                // check if ever nesting is valid; the engine may hold nestings of earlier lookups
                allNestingsAreValid = !(nestEngine.NestingList.Count() - countBefore == sheetModelEntityList.Count);

                // Returns every nesting the engine holds, including those from earlier lookups on
                // the same engine.
                nestList = nestEngine.NestingList.ToList();
            }

            return nestList;
        }

        /// <summary>
        /// Runs four lookups on one shared engine, one for each of four design-type values. The
        /// combined flag is true if any single lookup reported true.
        /// </summary>
        private List<INesting> GetNestingList(string designType, out bool allNestingsAreValid)
        {
            allNestingsAreValid = false;
            INestingEngine nestEngine = null;

            GetNestingList(ref nestEngine, SolrozoConst.DesignTypeValue.SHEETMETALMODEL, designType, out var allNestingsAreValidSheet);

            allNestingsAreValid = allNestingsAreValidSheet;

            GetNestingList(ref nestEngine, SolrozoConst.DesignTypeValue.TUBEMODEL, designType, out var allNestingsAreValidTube);

            allNestingsAreValid = allNestingsAreValid | allNestingsAreValidTube;

            GetNestingList(ref nestEngine, ActcutDesignType.CuttingDesignType, designType, out var allNestingsAreValidCut);

            allNestingsAreValid = allNestingsAreValid | allNestingsAreValidCut;

            GetNestingList(ref nestEngine, SolrozoConst.DesignTypeValue.NCDESIGN, designType, out var allNestingsAreValidSequenced);

            allNestingsAreValid = allNestingsAreValid | allNestingsAreValidSequenced;

            // Returns null when none of the four lookups found an entity, because the engine is
            // then never created.
            return nestEngine?.NestingList?.ToList();
        }

        internal bool RestoreToCutNesting(string agiRootName, IActcutWorkshopManager workshopManager,
            ref IErrorMessageList errorMessageList)
        {
            string stripNrObid = agiRootName;

            // Cuts the name at its first "_NR": "A_NR2" becomes "A". A name without "_NR" stays
            // unchanged, and all its nestings are restored.
            if (agiRootName.Contains("_NR"))
            {
                stripNrObid = agiRootName.Substring(0, agiRootName.IndexOf("_NR"));
            }

            INestingEngine nestEngine = null;
            var nestList = GetNestingList(ref nestEngine, ActcutDesignType.CuttingDesignType, stripNrObid, out var allNestingsAreValid);

            // Callers get false both when no nesting is found and when the lookup's flag is false.
            if (nestList == null || nestList.Count == 0)
            {
                return false;
            }

            IContext context = solrozoCamContext.Context.ToContext();
            List<IEntity> cuttingDesignTypeEntityList = null;

            if (agiRootName == stripNrObid)
            {
                cuttingDesignTypeEntityList = nestList.Select(nest => nest.NestingEntity).ToList();
            }
            else
            {
                // With an "_NR" suffix, the lookup uses the shortened name, so this keeps only the
                // nesting whose DefaultValue equals the full name.
                cuttingDesignTypeEntityList = nestList.Select(nest => nest.NestingEntity).Where(nest => nest.DefaultValue == agiRootName).ToList();
            }

            // A single transaction covers every restore call and is saved once after the loop.
            ITransaction trans = context.CreateTransaction();
            foreach (IEntity nestEntity in cuttingDesignTypeEntityList)
            {
                if (agiRootName == stripNrObid)
                {
                    workshopManager.RestoreToCutNesting(trans, nestEntity, RestoreNestingStep.RestorePart, null, ref errorMessageList);
                }
                else
                {
                    // Only replace nesting specified by agiName
                    workshopManager.RestoreToCutNesting(trans, nestEntity, RestoreNestingStep.RestoreFromPart, null, ref errorMessageList);
                }
            }

            trans.Save();

            return allNestingsAreValid;
        }

        internal bool RestoreSequencedNesting(string agiRootName, IActcutWorkshopManager workshopManager,
            ref IErrorMessageList errorMessageList)
        {
            INestingEngine nestEngine = null;
            var nestList = GetNestingList(ref nestEngine, SolrozoConst.DesignTypeValue.NCDESIGN, agiRootName, out var allNestingsAreValid);

            if (nestList == null || nestList.Count == 0)
            {
                return false;
            }

            IContext context = solrozoCamContext.Context.ToContext();
            List<IEntity> cuttingDesignTypeEntityList = nestList.Select(nest => nest.NestingEntity).ToList();

            // Directory.GetFiles throws on a missing directory, so the offcut search runs only
            // when the directory exists.
            if (Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath()))
            {
                List<string> allFiles = new List<string>();
                foreach (var entity in cuttingDesignTypeEntityList)
                {
                    // Offcut files are matched by the entity name without its "SequencedNesting_"
                    // prefix, so "SequencedNesting_X" matches "X*.om3", but not "X1*.om3".
                    var offcutName = entity.DefaultValue.Replace("SequencedNesting_", "");
                    var filter = offcutName + "*.om3";
                    allFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), filter).Where(file => IsOwnOffcutFile(file, offcutName)));
                }

                // Files are deleted only after all names have been searched. A failed delete is
                // left to TryDeleteFile.
                allFiles.ForEach(file =>
                {
                    SolrozoHelper.TryDeleteFile(file);
                });
            }

            ITransaction trans = context.CreateTransaction();
            if (cuttingDesignTypeEntityList != null && cuttingDesignTypeEntityList.Count > 0)
            {
                // All entities go to the workshop manager in one call within the transaction.
                workshopManager.RestoreSequencedNesting(trans, cuttingDesignTypeEntityList, ref errorMessageList);
            }

            trans.Save();

            return allNestingsAreValid;
        }

        private bool DeleteAllNestings(string agiRootName, IActcutNestingManager actcutNestingManager)
        {
            // Uses the four-design-type lookup, so nestings of every design type matching the name
            // are deleted.
            var nestList = GetNestingList(agiRootName, out var allNestingsAreValid);

            if (nestList == null || nestList.Count == 0)
            {
                return false;
            }

            IContext context = solrozoCamContext.Context.ToContext();
            List<long> cuttingOffset = new List<long>();
            List<IEntity> entityListToDelete = new List<IEntity>();

            foreach (var nest in nestList)
            {
                entityListToDelete.Add(nest.NestingEntity);
                // The format ids are collected before deletion, because they are needed after the
                // nesting entities are gone.
                cuttingOffset.Add(nest.Format.Id);
            }

            ITransaction trans = context.CreateTransaction();
            IErrorMessageList errorMsgList = null;
            actcutNestingManager.DeleteNesting(trans, entityListToDelete, false, ref errorMsgList);
            trans.Save();

            // Once the deletion is saved, each format entity is removed with its dependants, but
            // only when its RequiredBy field is 0.
            foreach (long nestingFormatId in cuttingOffset)
            {
                var entityModel = context.EntityManager.GetEntity(nestingFormatId, "");

                if (entityModel != null && entityModel.GetFieldValueAsLong("RequiredBy") == 0)
                {
                    if (entityModel != null)
                    {
                        entityModel.DeleteCascaded();
                    }
                }
            }

            return allNestingsAreValid;
        }

        private static string IncrementEntityDefaultValue(string defaultValue, ref int offCutIncrementor)
        {
            // Builds "name(n)" and then advances the counter: "Part" with a counter of 2 gives
            // "Part(2)" and leaves 3.
            return string.Format("{0}({1})", defaultValue, offCutIncrementor++);
        }

        /// <summary>
        /// A file found by the name's pattern belongs to that nesting unless the name goes on with
        /// a digit, as "N10" does after "N1".
        /// </summary>
        private static bool IsOwnOffcutFile(string file, string name)
        {
            string fileName = Path.GetFileNameWithoutExtension(file);
            // For the name "N1": "N1" matches by equal length, "N1_b" matches because '_' is not a
            // digit, and "N10" fails. The length test keeps the character index in range, and a
            // shorter file name gives false.
            return fileName.Length == name.Length || (fileName.Length > name.Length && !char.IsDigit(fileName[name.Length]));
        }


    }
}
