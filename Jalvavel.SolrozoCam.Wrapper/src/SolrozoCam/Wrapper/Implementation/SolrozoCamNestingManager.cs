/*
 * Forwards nesting operations (finding, reading, adding, updating, exporting, backing up and
 * optimizing nestings) to a nesting manager obtained from SolrozoCamManager, and substitutes fixed
 * defaults when no manager is available. The manager is held in a static field, so all instances
 * share whichever one the most recent constructor fetched. Optimize, CheckCustomFields and
 * BackupNestingList subscribe this wrapper's message (and, in CheckCustomFields, error) handlers
 * to the manager only for the duration of the call, so messages are re-raised through the
 * SolrozoCamBase events.
 */
using Jalvavel.SolrozoCam.Wrapper.Enums;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
	public class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
	{
		#region FIELDS
		/// <summary>
		/// Static, so each new instance overwrites it for every existing instance; it may be null,
		/// which is why every member below checks it first.
		/// </summary>
		private static ISolrozoCamNestingManager nestingManager;
		#endregion

		#region CONSTRUCTOR
		public SolrozoCamNestingManager() : base()
		{			
			nestingManager = SolrozoCamManager.GetSolrozoCamNestingManagerInstance();
		}
		/// <summary>
		/// Chaining to this() fetches the manager before the context is assigned; otherwise the
		/// property setter would find no manager and discard the value.
		/// </summary>
		public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext) : this()
		{
			this.SolrozoCamContext = solrozoCamContext;
		}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Stored on the shared manager rather than on this instance, so it reads null and ignores
		/// assignments while no manager exists.
		/// </summary>
		public ISolrozoCamContext SolrozoCamContext
		{
			get { return nestingManager?.SolrozoCamContext; }
			set { if (nestingManager != null) { nestingManager.SolrozoCamContext = value; } }
		}
		#endregion

		#region EVENTS
		/// <summary>
		/// Raised only through the protected helpers at the end of the class.
		/// </summary>
		public event AgiFileEventHandler BeforeOptimize;
		public event AgiFileEventHandler OptimizeCompleted;
		#endregion

		#region METHODS
		/// <summary>
		/// Never returns null; both a missing manager and a null result give an empty list.
		/// </summary>
		public List<INesting> FindNestingList(string agiName)
		{
			var result = nestingManager?.FindNestingList(agiName);
			return result == null ? new List<INesting>() : result;
		}
		/// <summary>
		/// Unlike FindNestingList, passes null through when the manager is missing or returns null.
		/// </summary>
		public List<INesting> GetNestingStages(string agiName) {return nestingManager?.GetNestingStages(agiName);}
		public object GetFieldValue(string fieldName, IEntity entity) {return nestingManager?.GetFieldValue(fieldName, entity);}
		public List<long> FindNestingRefList(string agiName, Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage nestingStage)
		{
			var result = nestingManager?.FindNestingRefList(agiName, nestingStage);
			return result == null ? new List<long>() : result;
		}
		/// <summary>
		/// Reports true when there is no manager, so callers see success even though nothing was
		/// removed.
		/// </summary>
		public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference) {return nestingManager == null ? true : nestingManager.RemovePartListFromNesting(agiFileName, partGuidToRemove, deleteReference);}
		public string ChangeNestingWS(MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
		{
			var result = nestingManager?.ChangeNestingWS(materialData, newCutMachine);
			return result ?? string.Empty;
		}
		public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
		{
			var result = nestingManager?.GetNestingListPartsUsed(nesBonFilter, agiFileName);
			return result == null ? new PartsGuidUsedInAgi(agiFileName) : result;
		}
		public IEnumerable<IEntity> GetNestingEntities(string agiName) {return nestingManager?.GetNestingEntities(agiName);}
		public void DeleteAgiFile(string agiRootName, bool deleteReference) { nestingManager?.DeleteAgiFile(agiRootName, deleteReference); }
		public void ExportDocumentList(List<long> nestingSolrozoRefList) 
		{ 
			nestingManager?.ExportDocumentList(nestingSolrozoRefList);
		}
		public Dictionary<string, string> GetPgmNames(List<string> barGuids)
		{
			var result = nestingManager?.GetPgmNames(barGuids);
			return result == null ? new Dictionary<string, string>() : result;
		}
		/// <summary>
		/// Returns false without a manager, the opposite of the Set/Add/Remove defaults.
		/// </summary>
		public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid) {return nestingManager == null ? false : nestingManager.ExportOffcutDprAndPreviewFromGuid(offcutGuid);}
		/// <summary>
		/// Returns null when there is no manager but an empty list when the manager returns null,
		/// so callers can tell the two cases apart.
		/// </summary>
		public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<MaterialData> materialDataList, int maxTime,
			bool doNesterOptimize, bool doPathFinder)
		{
			List<Exception> result = null;
			if (nestingManager != null)
			{
				// The handler is removed in finally even if Optimize throws, so repeated calls do
				// not stack handlers on the shared manager.
				nestingManager.SolrozoCamMessage += this.RaiseSolrozoMessageEvent;
				try { 
					var reuslt = nestingManager.Optimize(solrozoCamCuttingMachine, materialDataList, maxTime, doNesterOptimize, 
						doPathFinder); 
					result = reuslt == null ? new List<Exception>() : reuslt;
				}
				finally { nestingManager.SolrozoCamMessage -= this.RaiseSolrozoMessageEvent; }
			}
			return result;
		}
		public Dictionary<string, int> GetNestingsVersion(string agiName)
		{
			var result = nestingManager?.GetNestingsVersion(agiName);
			return result == null ? new Dictionary<string, int>() : result;
		}
		public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData) 
		{
			if (nestingManager != null)
			{ 
				nestingManager.GenerateAgiPreview(bradavanMaterialData);
			}
		}
		public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings) {nestingManager?.UpdateListPlateName(oldAgiName, newAgiName, renamedNestings);}
		/// <summary>
		/// Forwards both errors and messages raised while the check runs, then detaches them;
		/// returns false when no manager exists.
		/// </summary>
		public bool CheckCustomFields(bool fixError)
		{
			bool ret = false;
			if (nestingManager != null)
			{
				nestingManager.SolrozoCamError += this.RaiseSolrozoCAMError;	
				nestingManager.SolrozoCamMessage += this.RaiseSolrozoMessageEvent;
				try { ret = nestingManager.CheckCustomFields(fixError); }
				finally { nestingManager.SolrozoCamError -= this.RaiseSolrozoCAMError; nestingManager.SolrozoCamMessage -= this.RaiseSolrozoMessageEvent; }
			}
			return ret;
		}
		/// <summary>
		/// Like the other setters, treats a missing manager as success.
		/// </summary>
		public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName) { return nestingManager == null ? true : nestingManager.SetNestingInfos (agiName, plateNesting, contract, project, barIdt, barCode, barPcsId, userName); }
		public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts) {return nestingManager == null ? true : nestingManager.SetNestingBarIdt(agiName, barIdts);}
		public bool SetNestingCastingInfos(string agiName,List<StockPlate> stockPlates) {return nestingManager == null ? true : nestingManager.SetNestingCastingInfos(agiName, stockPlates);}
		public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod) { return nestingManager == null ? true : nestingManager.SetNestingCustomInfosValues(agiName, plateNesting, materialData, dprGenerationMethod); }
		public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting,
			SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, System.Drawing.Color color)
		{
			return nestingManager == null ? true : nestingManager.AddNesting(agiName, materialData, plateNesting,
				solrozoCamCuttingMachine, partToProduceRefList, dprGenerationMethod, color);
		}
		/// <summary>
		/// Each number in the set is turned into a nesting name with ToString and its stages are
		/// collected. For example, {12, 40} where "12" yields two stages and "40" yields null
		/// collects two nestings, and the backup then runs.
		/// </summary>
		public bool BackupNestingList(string fileName, HashSet<int> nestingBonList)
		{
			List<INesting> global_exportNestingList = new List<INesting>();
			// Returned before the try, so the finally block never dereferences a null manager.
			if (nestingManager == null) { return false; }
			try
			{
				nestingManager.SolrozoCamMessage += this.RaiseSolrozoMessageEvent;
				foreach (var bon in nestingBonList)
				{
					List<INesting> nestList = nestingManager?.GetNestingStages(bon.ToString());
					if ((nestList != null) && (nestList.Count > 0))
					{
						global_exportNestingList.AddRange(nestList);
					}
				}
				// Short-circuits: with nothing collected, the context backup is not called and
				// false is returned. The context is read through the property, that is, from the
				// shared manager.
				return ((global_exportNestingList.Count > 0) && this.SolrozoCamContext.BackupNestingList(fileName, global_exportNestingList));
			}
			finally { nestingManager.SolrozoCamMessage -= this.RaiseSolrozoMessageEvent; }
		}
		/// <summary>
		/// Returns null rather than an empty list when no manager exists.
		/// </summary>
		public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode) {return nestingManager == null ? null : nestingManager.ReadNestingList(nestingName, materialData, forceExplode); }
		#endregion

		#region UTILITY
		/// <summary>
		/// Invokes nothing when there are no subscribers.
		/// </summary>
		protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData) { this.OptimizeCompleted?.Invoke(agiFilePath, materialData); }
		protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData) { this.BeforeOptimize?.Invoke(agiFilePath, materialData); }
		#endregion
	}
}
