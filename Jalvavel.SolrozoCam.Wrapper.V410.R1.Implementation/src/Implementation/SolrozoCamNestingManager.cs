/*
 * Holds a CAM context and exposes three events whose handler lists are updated with lock-free
 * compare-and-swap loops. FindNestingList gets the nesting entities for an aggregation name from
 * GetNestingEntities, loads them into a freshly created nesting engine that is initialised with
 * the context and the first entity, and wraps each nesting the engine reports in a local Nesting
 * object. Failures are passed to RaiseSolrozoCAMError instead of being thrown, and the caller gets
 * an empty list when nothing is found or something fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using INesting = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting;
using IEntity = Wpm.Implement.Manager.IEntity;
using Nesting = Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam.Nesting;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
	public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
	{
		/// <summary>
		/// The three table names marked internal can be used elsewhere in the assembly, while the
		/// closed-nesting table and the field names stay private to this class.
		/// </summary>
		internal const string EntityNestingTable = "_NESTING";

		internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING";

		internal const string EntityToCutNestingTable = "_TO_CUT_NESTING";

		private const string EntityClosedNestingTable = "_CLOSED_NESTING";

		private const string FieldReference = "_REFERENCE";

		private const string FieldName = "_NAME";

		private const string FieldSheet = "_SHEET";

		private const string FieldCnFile = "_CN_FILE";

		private const string FieldDirectory = "_DIRECTORY";

		/// <summary>
		/// Stays null after the parameterless constructor, so it must be set through
		/// SolrozoCamContext before FindNestingList finds any entities.
		/// </summary>
		private ISolrozoCamContext _solrozoCamContext;

		private AgiFileEventHandler _beforeOptimize;

		private AgiFileEventHandler _optimizeCompleted;

		private SolrozoMessageEventHandler _docViewerCompleted;

		public ISolrozoCamContext SolrozoCamContext
		{
			get
			{
				return _solrozoCamContext;
			}
			set
			{
				_solrozoCamContext = value;
			}
		}

		public event AgiFileEventHandler BeforeOptimize
		{
			add
			{
				// Lock-free add: CompareExchange returns the value it found, so a result different
				// from previous means another thread changed the field in between, and the combine
				// is retried on that newer value.
				AgiFileEventHandler combined = default(AgiFileEventHandler);
				AgiFileEventHandler current = this._beforeOptimize;
				AgiFileEventHandler previous;
				do
				{
					previous = current;
					combined = (AgiFileEventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this._beforeOptimize, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				AgiFileEventHandler combined = default(AgiFileEventHandler);
				AgiFileEventHandler current = this._beforeOptimize;
				AgiFileEventHandler previous;
				do
				{
					previous = current;
					// Delegate.Remove takes out the last occurrence of value, leaves the list
					// unchanged if value is absent, and yields null once the last handler is gone.
					combined = (AgiFileEventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this._beforeOptimize, combined, previous);
				}
				while (current != previous);
			}
		}

		public event AgiFileEventHandler OptimizeCompleted
		{
			add
			{
				// Uses the same retrying compare-and-swap pattern as BeforeOptimize.
				AgiFileEventHandler combined = default(AgiFileEventHandler);
				AgiFileEventHandler current = this._optimizeCompleted;
				AgiFileEventHandler previous;
				do
				{
					previous = current;
					combined = (AgiFileEventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this._optimizeCompleted, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				AgiFileEventHandler combined = default(AgiFileEventHandler);
				AgiFileEventHandler current = this._optimizeCompleted;
				AgiFileEventHandler previous;
				do
				{
					previous = current;
					combined = (AgiFileEventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this._optimizeCompleted, combined, previous);
				}
				while (current != previous);
			}
		}

		public event SolrozoMessageEventHandler DocViewerCompleted
		{
			add
			{
				// Uses the same retrying compare-and-swap pattern, applied to the message handler
				// field.
				SolrozoMessageEventHandler combined = default(SolrozoMessageEventHandler);
				SolrozoMessageEventHandler current = this._docViewerCompleted;
				SolrozoMessageEventHandler previous;
				do
				{
					previous = current;
					combined = (SolrozoMessageEventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this._docViewerCompleted, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				SolrozoMessageEventHandler combined = default(SolrozoMessageEventHandler);
				SolrozoMessageEventHandler current = this._docViewerCompleted;
				SolrozoMessageEventHandler previous;
				do
				{
					previous = current;
					combined = (SolrozoMessageEventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this._docViewerCompleted, combined, previous);
				}
				while (current != previous);
			}
		}

		public SolrozoCamNestingManager()
		{
		}

		public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext)
			: this()
		{
			_solrozoCamContext = solrozoCamContext;
		}

		public List<INesting> FindNestingList(string agiName)
		{
			IEnumerable<IEntity> entities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
			// Count() walks the whole sequence only to test for emptiness; a null or empty result
			// skips the engine and returns an empty list.
			if (entities != null && entities.Count() > 0)
			{
				INestingEngine nestingEngine = NestingEngine.Create();
				try
				{
					// The first entity seeds the engine's initialisation and is then added again
					// as a nesting in the loop below.
					nestingEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), entities.First());
					string error = default(string);
					foreach (IEntity item in entities)
					{
						nestingEngine.AddNesting(item, ref error);
						// A non-empty error is reported, and the loop still goes on to the next
						// entity.
						if (!string.IsNullOrEmpty(error))
						{
							RaiseSolrozoCAMError(error);
						}
					}
					List<Actcut.NestingManager.INesting> nestingList = nestingEngine.NestingList.ToList<Actcut.NestingManager.INesting>();
					// If the engine holds no nestings, control falls through to the empty list at
					// the end.
					if (nestingList != null && nestingList.Any())
					{
						List<INesting> solrozoCamNestingList = new List<INesting>();
						foreach (Actcut.NestingManager.INesting item2 in nestingList)
						{
							solrozoCamNestingList.Add(new Nesting(item2));
						}
						return solrozoCamNestingList;
					}
				}
				catch (Exception ex)
				{
					// Any exception from the engine is logged with the aggregation name and raised
					// as an error message; it is not rethrown.
					Log.WriteLog(ex, "FindNestingList exception in aggregation '" + agiName + "') :", "", false);
					RaiseSolrozoCAMError(ex.Message);
				}
			}
			// Callers always receive a list, never null.
			return new List<INesting>();
		}
	}
}
