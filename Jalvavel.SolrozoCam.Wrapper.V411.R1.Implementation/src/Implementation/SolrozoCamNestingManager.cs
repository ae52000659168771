using System.IO;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Class SolrozoCamNestingManager.
    /// Implements the <see cref="Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation.SolrozoCamBase" />
    /// Implements the <see cref="Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamNestingManager" />
    /// </summary>
    /// <seealso cref="Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation.SolrozoCamBase" />
    /// <seealso cref="Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamNestingManager" />
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Names of the entity tables that hold nestings in each state: planned, sequenced, ready
        /// to cut and closed. The first three are internal so other types in this assembly can
        /// query the same tables by the same names.
        /// </summary>
        internal const string EntityNestingTable = "_NESTING";
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING";

        /// <summary>
        /// Table and field names used only inside this class; their text must match the names in
        /// the CAM database exactly.
        /// </summary>
        private const string EntityClosedNestingTable = "_CLOSED_NESTING";
        private const string EntityReference = "_REFERENCE";
        private const string Name = "_NAME";
        private const string Sheet = "_SHEET";
        private const string CnFile = "_CN_FILE";
        private const string Directory = "_DIRECTORY";

        /// <summary>
        /// The solrozo cam context
        /// </summary>
        ISolrozoCamContext _solrozoCamContext;


        /// <summary>
        /// Occurs before optimize.
        /// </summary>
        public event AgiFileEventHandler BeforeOptimize;
        
        /// <summary>
        /// Occurs when [optimize completed].
        /// </summary>
        public event AgiFileEventHandler OptimizeCompleted;


        /// <summary>
        /// Occurs when [document viewer completed].
        /// </summary>
        public event SolrozoMessageEventHandler DocViewerCompleted;

        /// <summary>
        /// Gets or sets the solrozo cam context.
        /// </summary>
        /// <value>The solrozo cam context.</value>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            // Replacing the context swaps the CAM session the manager works on; the old context is
            // neither released nor closed here.
            set { _solrozoCamContext = value; }
        }

        // constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamNestingManager" /> class.
        /// </summary>
        public SolrozoCamNestingManager()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamNestingManager" /> class.
        /// </summary>
        /// <param name="solrozoCamContext">The solrozo cam context.</param>
        public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            // Null is not rejected here, and the parameterless constructor leaves the context
            // unset as well. The context must therefore be assigned through SolrozoCamContext before
            // any member that uses it is called.
            _solrozoCamContext = solrozoCamContext;
        }
    }
}
