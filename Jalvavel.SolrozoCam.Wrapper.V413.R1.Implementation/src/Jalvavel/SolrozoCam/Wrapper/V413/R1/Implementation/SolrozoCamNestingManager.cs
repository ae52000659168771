#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Actcut;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Cad;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using INesting = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting;
using IEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
using Nesting = Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Nesting;
#endregion

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
	/// <summary>
	/// classe per gestire i cn ed i nesting e stampare la documentazione
	/// </summary>
	public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
	{
		#region Constants

		#region Protected Constants

		/// <summary>
		///     attributo nella tabella di documentazione e' closed nesting o meno
		/// </summary>
		private const string ClosedNestingTable = "_CLOSED_NESTING";

		/// <summary>
		///     attributo nei nesting che va a leggere nella tabella di documentazione
		/// </summary>
		private const string ReferenceTable = "_REFERENCE";

		/// <summary>
		///     attributo nel nesting che va a leggere nella tabella di documentazione
		/// </summary>
		private const string NameTable = "_NAME";

		/// <summary>
		///     attributo nel nesting che va a leggere nella tabella di documentazione
		/// </summary>
		private const string SheetTable = "_SHEET";

		/// <summary>
		///     attributo nel nesting che va a leggere nella tabella di documentazione
		/// </summary>
		private const string CnFileTable = "_CN_FILE";

		/// <summary>
		///     attributo nel nesting che va a leggere nella tabella di documentazione
		/// </summary>
		private const string DirectoryTable = "_DIRECTORY";

		/// <summary>
		/// nome della tabella nelle parts che contiene il nesting e' quella di default
		/// </summary>
		internal const string EntityNestingTable = "_NESTING";

		/// <summary>
		/// nome della tabella nelle parts che contiene il nesting se sequential
		/// </summary>
		internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING";

		/// <summary>
		/// nome della tabella nelle parts che contiene il nesting se posizionato
		/// </summary>
		internal const string EntityToCutNestingTable = "_TO_CUT_NESTING";
		#endregion

		#endregion

		#region Private Instance Properties

		private ISolrozoCamContext solrozoCamContext;

		private AgiFileEventHandler beforeOptimizeHandler;

		private AgiFileEventHandler optimizeCompletedHandler;

		private SolrozoMessageEventHandler docViewerCompletedHandler;

		#endregion

		#region Public Instance Events

		/// <summary>
		///     evento prima di iniziare ad ottimizzare il nesting
		/// </summary>
		public event AgiFileEventHandler BeforeOptimize
		{
			add { beforeOptimizeHandler += value; }
			remove { beforeOptimizeHandler -= value; }
		}

		/// <summary>
		///     evento terminata di iniziare ad ottimizzare il nesting
		/// </summary>
		public event AgiFileEventHandler OptimizeCompleted
		{
			add { optimizeCompletedHandler += value; }
			remove { optimizeCompletedHandler -= value; }
		}

		/// <summary>
		///     evento terminata la visualizzazione della documentazione
		/// </summary>
		public event SolrozoMessageEventHandler DocViewerCompleted
		{
			add { docViewerCompletedHandler += value; }
			remove { docViewerCompletedHandler -= value; }
		}

		#endregion


		#region Public Instance Properties

		/// <summary>
		///     riferimento a almacam context
		/// </summary>
		public ISolrozoCamContext SolrozoCamContext
		{
			get { return solrozoCamContext; }
			set { solrozoCamContext = value; }
		}

		#endregion

		#region Constructors

		#region Public Constructors

		/// <summary>
		///     costruttore vuoto
		/// </summary>
		public SolrozoCamNestingManager()
		{
		}

		/// <summary>
		///     costruttore con il context di almacam
		/// </summary>
		public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext) : this()
		{
			// Stored as given; FindNestingList reads its Context, so it must be set before
			// nestings are searched.
			this.solrozoCamContext = solrozoCamContext;
		}

		#endregion

		#endregion

		#region Public Instance Methods

		/// <summary>
		///     trova la lista dei nesting dell'agi passato come parametro
		/// </summary>
		/// <param name="agiName">nome dell'agi di cui cercare i nesting</param>
		/// <returns>la lista dei nesting trovati</returns>
		public List<INesting> FindNestingList(string agiName)
		{
			// prendo gli entity del nesting
			var nestingCollection = SolrozoCamHelper.ToEntityEnumerable(this.GetNestingEntities(agiName));

			// An empty or null entity set skips the engine entirely and falls through to the empty
			// list; callers of FindNestingList never get null, unlike GetNestingStages.
			if (nestingCollection != null && nestingCollection.Count() > 0)
			{
				// The engine is initialised with the first entity only, so Init takes its setup
				// from that entity; every entity, including the first, is then added in the loop
				// below.
				var nestingEngine = NestingEngine.Create();
				try
				{
					// creo il nesting engine
					nestingEngine.Init(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context),
						nestingCollection.First());
					// errorMessage is shared across iterations and passed by ref; a message left
					// from one AddNesting call is raised again for later entities unless
					// AddNesting clears it.
					string errorMessage = null;
					foreach (var nestingEntity in nestingCollection)
					{
						// A failing entity raises an error event but does not stop the loop, so
						// the remaining entities are still added and a partial list can be
						// returned.
						nestingEngine.AddNesting(nestingEntity, ref errorMessage);

						if (string.IsNullOrEmpty(errorMessage) == false)
						{
							this.RaiseSolrozoCAMError(errorMessage);
						}
					}

					// ToList() throws if NestingList is null, which lands in the catch below, so
					// the null check after it only guards against a null list being returned.
					var nestingList = nestingEngine.NestingList.ToList();
					if (nestingList != null && nestingList.Any())
					{
						var resultList = new List<INesting>();
						foreach (var n in nestingList)
						{
							resultList.Add(new Nesting(n));
						}
						// Each engine nesting is wrapped in a new Nesting, so the result order
						// follows the engine's NestingList order.
						return resultList;
					}
				}
				catch (Exception e)
				{
					// The exception is logged with the agi name and then raised as an error event;
					// the method still returns an empty list rather than rethrowing.
					Log.WriteLog(e, "Exception in FindNestingList for Agi <" + agiName + ">", "", false);
					this.RaiseSolrozoCAMError(e.Message);
				}
			}
			return new List<INesting>();
		}

		/// <summary>
		/// Returns null, not an empty list, when no stage is collected; hasError is read out but
		/// not used, so errors are not reported to the caller here.
		/// </summary>
		public List<INesting> GetNestingStages(string agiName)
		{
			var nestingList = NestAndCollect(agiName, out var hasError);
			if (nestingList != null && nestingList.Any())
			{
				var resultList = new List<INesting>();
				foreach (var n in nestingList)
				{
					resultList.Add(new Nesting(n));
				}
				return resultList;
			}
			return null;
		}

		/// <summary>
		/// restituisce il valore del campo passato come parametro per l'entita` passata come parametro
		/// </summary>
		/// <param name="fieldName">nome del campo del azi</param>
		/// <param name="entity">entita` di cui voglio il valore</param>
		/// <returns>il valore cercato</returns>
		public object GetFieldValue(string fieldName, IEntity entity)
		{
			// The entity is converted to the underlying model entity before the field is read;
			// fieldName must name a field of that entity's table.
			return SolrozoCamHelper.ToEntity(entity).GetFieldValue(fieldName);
		}

		#endregion
	}
}
