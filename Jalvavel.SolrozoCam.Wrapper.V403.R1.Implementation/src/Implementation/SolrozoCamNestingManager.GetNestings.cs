/*
 * Collects nestings from the nesting engine for one or more AGD resource names and applies
 * workshop operations to them: restoring to a cut or transfer-to-machine step, restoring sequenced
 * nestings, and deleting nestings along with unlinked toolpaths. The ref overload of GetNestings
 * creates the engine on first use or adds to the one passed in, so successive calls accumulate
 * nestings and each call returns the engine's whole list. Its output flag is true when a call's
 * entities did not yield exactly one new nesting each. Each restore or delete operation writes
 * through one context transaction and returns that flag rather than a success value.
 */
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Cad;
using Solrozo.BaseUI.ErrorMessage;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Properties

     
        #endregion

        #region Construction & Destruction

   
        #endregion

        #region Methods

        /// <summary>
        /// Looks up the AGD entities for agdName and adds one nesting per entity to the engine.
        /// nestingName is used only in the log text, so the returned nestings depend entirely on
        /// agdName and on what the engine already held. When no entities are found, the engine
        /// stays as passed (possibly null), the flag is false and an empty list is returned.
        /// </summary>
        private List<Actcut.NestingManager.INesting> GetNestings(ref Actcut.NestingManager.INestingEngine nestingEngine, string agdName, string nestingName, out bool nestingLinkEnabled)
        {
            string nestingId = null;

            var nestingList = new List<Actcut.NestingManager.INesting>();

            // Clears any previous message before this import round.
            RaiseSolrozoMessageEvent("");

            var agdEntities = SolrozoCamRscEditor.FindNestingAspIDs(agdName);

            nestingLinkEnabled = false;

            if (agdEntities != null && agdEntities.Count > 0)
            {
                // The engine is initialized against the first entity only; later calls reuse it
                // unchanged.
                if (nestingEngine == null)
                {
                    nestingEngine = Actcut.NestingManager.NestingEngine.Create();
                    nestingEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), agdEntities.First());

                }

                int countBefore = nestingEngine.NestingList.Count();
                foreach (var agdEntity in agdEntities)
                {
                    try
                    {
                        // nestingId is passed by ref across all iterations, so each call sees the
                        // value left by the previous one.
                        nestingEngine.AddNesting(agdEntity, ref nestingId);
                    }
                    catch (Exception ex)
                    {
                        // A failing entity is logged and reported but does not stop the rest; it
                        // lowers the added count and so sets the flag below.
                        Log.WriteLog(ex, "Nesting " + nestingName + " konnte nicht importiert werden ", "", false);
                        RaiseSolrozoMessageEvent("Nesting " + agdEntity.DefaultValue + " konnte nicht importiert werden ");

                    }
                }

                // The engine is shared across calls, so only the nestings this stage added are
                // compared with its entity count.
                nestingLinkEnabled = (nestingEngine.NestingList.Count() - countBefore != agdEntities.Count);

                // This includes nestings added by earlier calls that shared this engine.
                nestingList = nestingEngine.NestingList.ToList();
            }

            return nestingList;
        }

        /// <summary>
        /// Imports four AGD resources in turn into one shared engine and ORs their flags, so a
        /// mismatch in any stage sets the result. Returns null, not an empty list, when none of the
        /// four had entities and the engine was never created.
        /// </summary>
        private List<Actcut.NestingManager.INesting> GetNestings(string nestingName, out bool nestingLinkEnabled)
        {
            Actcut.NestingManager.INestingEngine nestingEngine = null;

            bool linkEnabled;

            GetNestings(ref nestingEngine, SolrozoCamRscEditor.sRSC_NESTINGAGD_CAM2NC, nestingName, out linkEnabled);
            nestingLinkEnabled = linkEnabled;

            GetNestings(ref nestingEngine, SolrozoCamRscEditor.sRSC_NESTINGAGD_ARCCAM, nestingName, out linkEnabled);
            nestingLinkEnabled |= linkEnabled;

            GetNestings(ref nestingEngine, SolrozoCamRscEditor.sRSC_NESTINGAGD_ARCNEST, nestingName, out linkEnabled);
            nestingLinkEnabled |= linkEnabled;

            GetNestings(ref nestingEngine, SolrozoCamRscEditor.sRSC_NESTINGAGD_ARCNC40, nestingName, out linkEnabled);
            nestingLinkEnabled |= linkEnabled;

            if (nestingEngine == null) return null;

            var nestings = nestingEngine.NestingList;

            if (nestings == null) return null;

            return nestings.ToList();
        }

        internal bool RestoreToCutNesting(string agiRootName, Actcut.ActcutModelManager.IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {

            string rootNestingName;

            Actcut.NestingManager.INestingEngine nestingEngine;

            bool nestingLinkEnabled;

            // The root is the text before the first delimiter; a name without the delimiter is its
            // own root, which later selects restoring every nesting.
            rootNestingName = agiRootName;

            if (agiRootName.Contains(NESTINGS_SUBAGI_DELIMITER))
                rootNestingName = agiRootName.Substring(0, agiRootName.IndexOf(NESTINGS_SUBAGI_DELIMITER));

            nestingEngine = null;

            // Only the ARCCUT resource is imported; the root name reaches only the log text.
            var nestingList = GetNestings(ref nestingEngine, SolrozoCamRscEditor.sRSC_NESTINGAGD_ARCCUT, rootNestingName, out nestingLinkEnabled);

            if (nestingList == null || nestingList.Count == 0) return false;

            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            IEnumerable<Wpm.Implement.Manager.IEntity> nestingEntities = null;

            // A root name restores every imported nesting, while a sub name restores only the
            // entity whose DefaultValue equals the full name.
            if (agiRootName == rootNestingName)
            {
                nestingEntities = nestingList.Select(nest => nest.NestingEntity).ToList();
            }
            else
            {
                nestingEntities = nestingList.Select(nest => nest.NestingEntity).Where(nestingEntity => nestingEntity.DefaultValue == agiRootName).ToList();
            }

            var transaction = context.CreateTransaction();

            foreach (var nest in nestingEntities)
            {
                // Sub names go back to the Cutting step and root names to TransferToMachine.
                if (agiRootName != rootNestingName)
                {
                    workshopManager.RestoreToCutNesting(transaction, nest, Actcut.ActcutModelManager.RestoreNestingStep.Cutting, null, ref errorMessageList);
                }
                else
                {
                    workshopManager.RestoreToCutNesting(transaction, nest, Actcut.ActcutModelManager.RestoreNestingStep.TransferToMachine, null, ref errorMessageList);
                }
            }

            // All restores share one transaction that is saved once; the returned value is the
            // import flag, not whether the restores succeeded.
            transaction.Save();
            return nestingLinkEnabled;

        }

        internal bool RestoreSequencedNesting(string agiRootName, Actcut.ActcutModelManager.IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            Actcut.NestingManager.INestingEngine nestingEngine = null;

            bool nestingLinkEnabled;

            // Imports from the ARCSHOT resource with a fresh engine.
            var nestingList = GetNestings(ref nestingEngine, SolrozoCamRscEditor.sRSC_NESTINGAGD_ARCSHOT, agiRootName, out nestingLinkEnabled);

            if (nestingList == null || nestingList.Count == 0) return false;

            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            var nestingEntities = nestingList.Select(nest => nest.NestingEntity).ToList();

            // The nestings' offcut files are removed before restoring, but only when the offcut
            // folder exists.
            if (System.IO.Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath()))
            {
                List<string> offcutMetFileList = new List<string>();

                foreach (var nestingEntity in nestingEntities)
                {
                    // The search pattern is the DefaultValue with the nesting prefix removed,
                    // followed by an underscore.
                    var offcutMetFileName = nestingEntity.DefaultValue.Replace(CoreEntityDefgroup.ASP_DEFAULTVALUE_NESTING_PREFIX, "") + "_";

                    offcutMetFileList.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), offcutMetFileName));
                }

                // Each collected path is deleted through TryDeleteFile.
                offcutMetFileList.ForEach(file => SolrozoHelper.TryDeleteFile(file));

            }

            var transaction = context.CreateTransaction();

            // The transaction is saved even when no restore call is made.
            if (nestingEntities != null && nestingEntities.Count > 0 )
            {
                workshopManager.RestoreSequencedNesting(transaction, nestingEntities, ref errorMessageList);
            }
            transaction.Save();

            return nestingLinkEnabled;

        }

        private bool DeleteNesting(string nestingName, Actcut.ActcutModelManager.IActcutNestingManager nestingConroller)
        {
            bool nestingLinkEnabled;

            // Uses the four-resource overload, so the nestings to delete are whatever those
            // resources yield.
            var nestingList = GetNestings(nestingName, out nestingLinkEnabled);

            if (nestingList == null || nestingList.Count == 0) return false;

            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            var nestingEntities = new List<Wpm.Implement.Manager.IEntity>();

            var idList = new List<long>();

            IErrorMessageList errorMessageList = null;

            // Format ids are captured before deletion so the matching toolpaths can be looked up
            // afterwards.
            foreach (var nest in nestingList)
            {
                nestingEntities.Add(nest.NestingEntity);
                idList.Add(nest.Format.Id);
            }

            var transaction = context.CreateTransaction();

            // The error list starts null and is not checked after the call.
            nestingConroller.DeleteNesting(transaction, nestingEntities, false, ref errorMessageList);

            transaction.Save();

            // Runs after the transaction is saved; a toolpath sharing the nesting's format id is
            // deleted with its dependents only when its WSMMASTERENTITYLINK field is 0.
            foreach (var nestingId in idList)
            {
                var toolpath = context.EntityManager.GetEntity(nestingId, "Toolpath");

                if (toolpath != null)
                {
                    if (toolpath.GetFieldValueAsLong("WSMMASTERENTITYLINK") == 0)
                    {
                        toolpath?.DeleteCascaded();
                    }

                }

            }
            
            return nestingLinkEnabled;

        }

        private static string GetMetFileName(string nestingName, ref int loops)
        {
            // Post-increments the caller's counter: name "A" with loops 3 gives "A_3.met" and
            // leaves loops at 4.
            return string.Format("{0}_{1}.met", nestingName, loops++);
        }

        #endregion

    }
}
