/*
 * Gathers the nesting records linked to an AGI name and returns them as wrapper Nesting objects.
 * FindNestingList converts the nesting entities to IEntity form, loads them into an Actcut nesting
 * engine initialised from the wrapper context, and wraps each nesting the engine produces. The
 * context must be supplied through the constructor or the property before this call, because it is
 * read to initialise the engine. Problems are sent through RaiseSolrozoCAMError, and the caller
 * gets an empty list instead of null when nothing is found or an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// Class (version with parameter) : classe apportant les principales fonctionnalités pour traiter les données de nesting dans SolrozoCam
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager, IDisposable
    {
        #region Const

        /// <summary>
        /// Const for Nesting Table
        /// </summary>
        internal const String EntityNestingTable = "_NESTING";
        /// <summary>
        /// Const for Sequenced nesting table
        /// </summary>
        internal const String EntitySequencedNestingTable = "_SEQUENCED_NESTING";
        /// <summary>
        /// Const for TO Cut Nesting table
        /// </summary>
        internal const String EntityToCutNestingTable = "_TO_CUT_NESTING";
        private const String ClosedNestingTable = "_CLOSED_NESTING";
        private const String AGI_REFERENCE = "_REFERENCE";
        private const String AGI_NAME = "_NAME";
        private const String AGI_SHEET = "_SHEET";
        private const String AGI_CN_FILE = "_CN_FILE";
        private const String AGI_DIRECTORY = "_DIRECTORY";
        #endregion Const


        #region Private Fields

        /// <summary>
        /// Only stored here; FindNestingList reads its Context member inside the try, so a null
        /// context there throws, is logged and reported, and yields an empty list.
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;

        #endregion Private Fields

        #region Property

        /// <summary>
        /// Le context du wrapper
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            set { _solrozoCamContext = value; }
        }

        #endregion Property


        #region Event

        /// <summary>
        /// Event BeforeOptimize
        /// </summary>
        public event AgiFileEventHandler BeforeOptimize;
        /// <summary>
        /// Event OptimizeCompleted
        /// </summary>
        public event AgiFileEventHandler OptimizeCompleted;
        /// <summary>
        /// Event DocViewerCompleted
        /// </summary>
        public event SolrozoMessageEventHandler DocViewerCompleted;
        #endregion Event

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SolrozoCamNestingManager() : base() { }

        /// <summary>
        /// Constructor by Context
        /// </summary>
        /// <param name="solrozoCamContext"></param>        
        public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            // this() runs the base constructor first, then the context is stored.
            _solrozoCamContext = solrozoCamContext;

        }



        #endregion Constructor

        #region Methode public

        /// <summary>
        /// Find the list of Nesting for a specified Agi name
        /// </summary>
        /// <param name="agiName">Name of the AGI</param>
        /// <returns>The Nesting List</returns>
        public List<INesting> FindNestingList(string agiName)
        {
            // The null check and Count() below guard the engine setup; Count() walks the whole
            // sequence, and First() then reads it again.
            IEnumerable<Wpm.Implement.Manager.IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));

            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                // A nesting engine is only created when at least one entity exists, so an empty
                // lookup never touches the engine or the context.
                Actcut.NestingManager.INestingEngine nestingEngine = Actcut.NestingManager.NestingEngine.Create();

                try
                {
                    // The engine is initialised from the first entity, and that same entity is
                    // added again with the others in the loop.
                    nestingEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), nestingEntities.First());

                    string errMsg = string.Empty;
                    // A non-empty errMsg is reported, but the loop does not stop, so the remaining
                    // entities are still added.
                    foreach (var item in nestingEntities)
                    {
                        nestingEngine.AddNesting(item, ref errMsg);
                        if (String.IsNullOrEmpty(errMsg)==false)
                        {
                            RaiseSolrozoCAMError(errMsg);
                        }
                    }

                    // The engine's nestings are copied into a list, so the wrappers below are
                    // built from a fixed snapshot.
                    List<Actcut.NestingManager.INesting> nestingList = nestingEngine.NestingList.ToList();
                    if (nestingList != null)
                    {
                        if (nestingList.Any())
                        {
                            List<INesting> localNestingList = new List<INesting>();
                            foreach (Actcut.NestingManager.INesting item in nestingList)
                            {
                                // Each engine nesting is wrapped one for one, in the order the
                                // engine lists them.
                                localNestingList.Add(new Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam.Nesting(item));
                            }
                            return localNestingList;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The AGI name goes into the log entry so the failing lookup can be traced.
                    // The message is then raised and execution falls through to the empty result.
                    ValvoNia.Base.Log.WriteLog(ex, "Erreur lors de la recherche de nestings associés à [AgiName = " + agiName + "]", "", false);
                    RaiseSolrozoCAMError(ex.Message);
                }
            }

            // Reached when there are no entities, when the engine yields no nestings, or after a
            // caught exception.
            return new List<INesting>();
        }


        #endregion

        #region Methode private
        #endregion

    }
}
