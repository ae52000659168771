/*
 * Builds the list of nestings for a named .agi item. Entities from GetNestingEntities are fed one
 * by one into a newly created Actcut nesting engine set up with the wrapper context, and each
 * resulting engine nesting is wrapped in the wrapper's own Nesting type. SolrozoCamContext must be
 * set, either directly or through the constructor, before FindNestingList runs, because its
 * Context is read there. Errors inside the engine work are logged and raised through
 * RaiseSolrozoCAMError instead of being thrown.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Wpm.Implement.Manager;
    using Wpm.Schema.Kernel;
    using ValvoNia.Base;
    using IEntity = Wpm.Implement.Manager.IEntity;

    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {
        /// <summary>
        /// The three internal table names are visible across the assembly; the other names stay
        /// private to this class.
        /// </summary>
        internal const string EntityNestingTable = "_NESTING";
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING";
        private const string ClosedNestingTable = "_CLOSED_NESTING";
        private const string ReferenceField = "_REFERENCE";
        private const string NameField = "_NAME";
        private const string SheetField = "_SHEET";
        private const string CnFileField = "_CN_FILE";
        private const string DirectoryField = "_DIRECTORY";
        private ISolrozoCamContext solrozoCamContext;
        public event AgiFileEventHandler BeforeOptimize;
        public event AgiFileEventHandler OptimizeCompleted;
        public event SolrozoMessageEventHandler DocViewerCompleted;
        
        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return this.solrozoCamContext;
            }
            set
            {
                this.solrozoCamContext = value;
            }
        }

        public SolrozoCamNestingManager()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the context that FindNestingList
        /// reads later.
        /// </summary>
        public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Returns a new empty list, not null, when there are no entities, when the engine yields
        /// no nestings, or when the engine work throws.
        /// </summary>
        public List<INesting> FindNestingList(string agiName)
        {
            IEnumerable<IEntity> entities = SolrozoCamHelper.ToEntityEnumerable(this.GetNestingEntities(agiName));
            // The null and empty check protects First() below, which would throw on an empty
            // sequence.
            if ((entities != null) && (entities.Count<IEntity>() > 0))
            {
                Actcut.NestingManager.INestingEngine engine = Actcut.NestingManager.NestingEngine.Create();
                try
                {
                    List<Actcut.NestingManager.INesting> source;
                    // The engine is initialized with the first entity, and then every entity, the
                    // first one included, is added in order.
                    engine.Init(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), entities.First<IEntity>());
                    string msg = null;
                    foreach (IEntity entity in entities)
                    {
                        // A non-empty msg after AddNesting is raised as an error, and the loop
                        // continues with the next entity instead of stopping.
                        engine.AddNesting(entity, ref msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            this.RaiseSolrozoCAMError(msg);
                        }
                    }
                    if (((source = engine.NestingList.ToList<Actcut.NestingManager.INesting>()) != null) && source.Any<Actcut.NestingManager.INesting>())
                    {
                        List<INesting> list2 = new List<INesting>();
                        foreach (Actcut.NestingManager.INesting nesting in source)
                        {
                            // Each engine nesting is wrapped one-for-one, so the result keeps the
                            // engine's order and count.
                            list2.Add(new V401.R1.ImplementationSolrozoCam.Nesting(nesting));
                        }
                        return list2;
                    }
                }
                catch (Exception exception)
                {
                    // The exception is logged together with the .agi name and its message is
                    // raised; control then falls through to the empty-list return.
                    Log.WriteLog(exception, "FindNestingList - Errore in rintracciamento disposizioni di gruppo del .agi: " + agiName, string.Empty, false);
                    this.RaiseSolrozoCAMError(exception.Message);
                }
            }
            return new List<INesting>();
        }
    }
}
