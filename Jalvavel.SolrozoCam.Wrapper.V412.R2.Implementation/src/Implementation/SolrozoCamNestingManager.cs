/*
 * Holds the nesting manager's shared pieces: the names of its entity tables and fields, a context
 * reference, its events and two constructors. Both constructors run the base constructor. The
 * context-taking one then stores the context, and the SolrozoCamContext property can replace it at
 * any time.
 */
using System;
using System.Runtime;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using MOD = Actcut.NestingManager;
using CFG = Actcut.SolrozoCAMConstants;
using ALM = Jalvavel.SolrozoCam.Wrapper;
using drw = Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R2;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
   unsafe public partial class SolrozoCamNestingManager : SolrozoCamBase, Interface.ISolrozoCamNestingManager, IDisposable
   {
      /// <summary>
      /// The three nesting table names are internal so other code in the assembly can use them,
      /// while the closed-nesting and field names stay private to this class.
      /// </summary>
      internal const string EntityNestingTable = "_NESTING";
      internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING";
      internal const string EntityToCutNestingTable = "_TO_CUT_NESTING";
      const string EntityClosedNesTable = "_CLOSED_NESTING";
      const string FieldFKReference = "_REFERENCE";
      const string FieldFKForeignDocument = "_NAME";
      const string FieldFKDrawer = "_SHEET";
      const string FieldCNCFile = "_CN_FILE";
      const string FieldDirectory = "_DIRECTORY";

      /// <summary>
      /// Stays null until set through the constructor or the SolrozoCamContext property.
      /// </summary>
      Interface.ISolrozoCamContext solrozoCamContext = null;

      /// <summary>
      /// The setter accepts any value, null included, and does no checks.
      /// </summary>
      public Interface.ISolrozoCamContext SolrozoCamContext
      {
         get { return solrozoCamContext; }
         set { solrozoCamContext = value; }
      }  

      public event AgiFileEventHandler BeforeOptimize;
      public event AgiFileEventHandler OptimizeCompleted;
#pragma warning disable CS0067
      public event SolrozoMessageEventHandler DocViewerCompleted;
#pragma warning restore CS0067
      public SolrozoCamNestingManager() : base()
      {

      }

      /// <summary>
      /// Chaining to this() runs base() first. The context is then stored as given, so passing null
      /// leaves the same state as the parameterless constructor.
      /// </summary>
      public SolrozoCamNestingManager(Interface.ISolrozoCamContext solrozoCamContext) : this()
      {
         this.solrozoCamContext = solrozoCamContext;
      }

   }
}
