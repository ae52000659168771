/*
 * Builds the nestings linked to a named agi from its stored nesting entities and returns them as
 * wrapper objects. FindNestingList reads the entities, initialises a fresh nesting engine with the
 * first one, adds every entity to it, then wraps each engine nesting in the wrapper Nesting type.
 * Errors from single entities and exceptions are passed on through RaiseSolrozoCAMError rather
 * than thrown. The context must be set by the constructor or the property before any lookup, since
 * the engine is initialised from it.
 */
using Nesting = Actcut.NestingManager.Nesting;
using IEntity = Wpm.Implement.Manager.IEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.SolrozoCAMConstants;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using INesting = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        internal const string EntityNestingTable = "_NESTING";

        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING";

        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING";

        private const string EntityClosedNestingTable = "_CLOSED_NESTING";

        private const string EntityNestingReference = "_REFERENCE";

        private const string EntityNestingName = "_NAME";

        private const string EntityNestingSheet = "_SHEET";

        private const string EntityNestingFilePath = "_CN_FILE";

        private const string EntityNestingFolder = "_DIRECTORY";

        /// <summary>
        /// FindNestingList dereferences this context; if it is null, the resulting exception is
        /// caught, logged and reported, and an empty list is returned.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;

        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return solrozoCamContext;
            }
            set
            {
                solrozoCamContext = value;
            }
        }

        public event AgiFileEventHandler BeforeOptimize;

        public event AgiFileEventHandler OptimizeCompleted;

        public event SolrozoMessageEventHandler DocViewerCompleted;

        public SolrozoCamNestingManager()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the context that FindNestingList
        /// needs.
        /// </summary>
        public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            this.solrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Never returns null: the result is empty when no entities exist, when the engine yields
        /// no nestings, or when an exception is caught.
        /// </summary>
        public List<INesting> FindNestingList(string agiName)
        {
            IEnumerable<IEntity> enumerable = GetNestingEntities(agiName).ToEntityEnumerable();
            // Count() walks the whole sequence only to test for emptiness; with no entities the
            // engine is never created.
            if (enumerable != null && enumerable.Count() > 0)
            {
                INestingEngine nestingEngine = NestingEngine.Create();
                try
                {
                    // The engine is initialised from the first entity, and the loop below still
                    // adds that same entity along with all the others.
                    nestingEngine.Init(solrozoCamContext.Context.ToContext(), enumerable.First());
                    string errorString = null;
                    foreach (IEntity item in enumerable)
                    {
                        // A non-empty error is reported and the loop moves on, so one failing
                        // entity does not stop the rest from being added.
                        nestingEngine.AddNesting(item, ref errorString);
                        if (string.IsNullOrEmpty(errorString))
                        {
                            continue;
                        }
                        RaiseSolrozoCAMError(errorString);
                    }

                    List<Actcut.NestingManager.INesting> list = nestingEngine.NestingList.ToList();
                    if (list != null && list.Any())
                    {
                        List<INesting> list2 = new List<INesting>();
                        foreach (Actcut.NestingManager.INesting item2 in list)
                        {
                            // Each engine nesting is wrapped one to one, keeping the engine's
                            // order.
                            list2.Add(new ImplementationSolrozoCam.Nesting(item2));
                        }

                        return list2;
                    }
                }
                catch (Exception ex)
                {
                    // After logging and reporting, control falls through to the empty-list return.
                    Log.WriteLog(ex, "FindNestingList AgiName: " + agiName + ": ", "", false);
                    RaiseSolrozoCAMError(ex.Message);
                }
            }

            return new List<INesting>();
        }
    }
}
