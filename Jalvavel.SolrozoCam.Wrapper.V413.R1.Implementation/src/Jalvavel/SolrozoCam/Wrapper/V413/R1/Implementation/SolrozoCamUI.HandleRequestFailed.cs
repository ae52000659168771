using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
	/// <summary>
	/// Version 1 of the SolrozoCam wrapper for the user interface
	/// </summary>
	public partial class SolrozoCamUI : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamUI
	{
	    #region "MÉTHODE"

	    #region "MÉTHODE : Événements"

	    
	    /// <summary>
	    /// A failed request is reported, then dropped from the pending set so it is not tracked
	    /// further.
	    /// </summary>
	    private void HandleRequestFailed(IRemoteControlId rci, IRemoteResponse rr)
	    {
		    ReportResponseStatus("destruction", rci, rr);
		    IRemoteControlId removeValue;
		    // TryRemove does nothing when the id is already gone, so a repeated notification is
		    // harmless.
		    pendingRequests.TryRemove(rci, out removeValue);
	    }


	    /// <summary>
	    /// An aborted request is reported and removed from the pending set the same way as a failed
	    /// one.
	    /// </summary>
	    private void HandleRequestAborted(IRemoteControlId rci, IRemoteResponse rr)
	    {
		    ReportResponseStatus("annulation", rci, rr);
		    IRemoteControlId removeValue;
		    pendingRequests.TryRemove(rci, out removeValue);
	    }

	    #endregion


	    #region "MÉTHODE : Privé"

	    private void ReportResponseStatus(string lang, IRemoteControlId rci, IRemoteResponse rr)
	    {
		    // Cancel status is logged as a successful cancel but is still added to the error list
		    // so the caller sees it.
		    if (rr.Status != RemoteStatus.SUCCESS)
		    {
			    if (rr.Status == RemoteStatus.CANCELED)
			    {
				    Log.WriteLog(LogEventType.Debug,
					    string.Format(
						    "SolrozoCAM successfully canceled remote control task ({0}-{1})", rci, lang),
					    "", "");
				    ErrorMessageList.Add(string.Format(
					    "SolrozoCAM is cancel on the remote control task ({0}-{1})", rci, lang));
			    }
			    else
			    {
				    Log.WriteLog(LogEventType.Debug,
					    string.Format(
						    "SolrozoCAM failed to cancel the remote control task ({0}-{1})", rci, lang),
					    "", "");
				    ErrorMessageList.Add(string.Format(
					    "SolrozoCAM failed to cancel the remote control task ({0}-{1})", rci, lang));
			    }
		    }
		    else
		    {
			    Log.WriteLog(LogEventType.Debug,
				    string.Format("SolrozoCAM success to cancel remote control task ({0}-{1})",
					    rci, lang), "", "");
			    // A Success status can still carry messages; each is logged and copied into the
			    // error list after a generic header entry.
			    if (rr.ErrorMessageList.Count > 0)
			    {
				    ErrorMessageList.Add(string.Format("SolrozoCAM failed to cancel remote control task ({0}-{1})", rci, lang));
				    foreach (var message in rr.ErrorMessageList)
				    {
					    Log.WriteLog(LogEventType.Debug, "SolrozoCAM failed to cancel remote control : " + message.Message, "", "");
					    ErrorMessageList.Add(message.Message);
				    }
			    }
		    }
	    }

	    /// <summary>
	    /// Events are unsubscribed after the base disposal, so no handler runs into a half-disposed
	    /// object.
	    /// </summary>
	    public override void Dispose()
	    {
		    base.Dispose();
		    UnsubscribeEvents();
		    // The remote session is closed only when the link was ready and the task was aborted;
		    // errors from Close are ignored so disposal always completes.
		    if (isRemoteReady)
		    {
			    if (isAborted)
			    {
				    if (remoteControl != null)
				    {
					    try
					    {
						    remoteControl.Close();
					    }
					    catch (Exception)
					    {
						    // ignored
					    }
				    }
			    }
		    }
	    }

	    /// <summary>
	    /// This creates a Remote Control nesting data.
	    /// All the parts must be loaded into the nesting data in this version.
	    /// </summary>
	    /// <param name="guids">GUIDs of the parts</param>
	    /// <param name="referenceValue">Reference value of the remote control</param>
	    /// <param name="cuttingMachine">Cutting machine of ALMACAM</param>
	    /// <param name="stockPlates">Stock Plate instances for loading stock in our app, can be null</param>
	    /// <returns>New nesting data</returns>
	    private RemoteCreateNestingData BuildCreateNestingData(List<long> guids, string referenceValue,
		    SolrozoCamCuttingMachine cuttingMachine, List<StockPlate> stockPlates)
	    {
		    #region LOAD STOCKPLATES

		    StockPlate plt = null;
		    double left;
		    double right;
		    double top;
		    double bottom;
		    double maxTB;
		    
		    // An empty or null plate list yields no nesting data at all, even when parts are
		    // given, so the caller receives null rather than a parts-only request.
		    if (stockPlates == null || (stockPlates.Count == 0)) return null;
		    
		    // Plates without a priority sort as 9999, so they come after every plate with an
		    // explicit priority below that; within each priority group the order is set by stock
		    // type below.
		    var orderedStockPlates = stockPlates.OrderBy(dorrevikPlt => dorrevikPlt.Priority ?? 9999).GroupBy(st => st.Priority ?? 9999);
		    var sortedOrderedStockPlates = new List<StockPlate>();

		    foreach (var group in orderedStockPlates)
		    {
			    // Within one priority group the order is Arbitrary, Rectangular, UsableOffcut,
			    // Triangular, then anything else; the resulting list order is what is passed on to
			    // the stock manager.
			    sortedOrderedStockPlates.AddRange(FilterAndSortStockPlates(group.ToList(), dorrevikPlt => dorrevikPlt.StockType == StockType.Arbitrary));
			    sortedOrderedStockPlates.AddRange(FilterAndSortStockPlates(group.ToList(), dorrevikPlt => dorrevikPlt.StockType == StockType.Rectangular));
			    sortedOrderedStockPlates.AddRange(FilterAndSortStockPlates(group.ToList(), dorrevikPlt => dorrevikPlt.StockType == StockType.UsableOffcut));
			    sortedOrderedStockPlates.AddRange(FilterAndSortStockPlates(group.ToList(), dorrevikPlt => dorrevikPlt.StockType == StockType.Triangular));
			    // Catch-all pass: adds every plate of this priority not already picked by the four
			    // type filters above, so plates of any other stock type still reach the list,
			    // after the typed ones.
			    sortedOrderedStockPlates.AddRange(FilterAndSortStockPlates(group.ToList(), dorrevikPlt => !sortedOrderedStockPlates.Contains(dorrevikPlt)));
		    }
		    
		    var model = new SolrozoCamStockManager(solrozoCamContext);
		    var solrozoCamReferences = model.GetSolrozoCamStockPlateRefList(sortedOrderedStockPlates);
		    if ((solrozoCamReferences == null) || (solrozoCamReferences.Count == 0)) return null;
		    var entityStockPlalist = model.GetEntityListFromGuid(solrozoCamReferences);
		    if ((entityStockPlalist == null) || (entityStockPlalist.Count() == 0)) return null;

		    #endregion

		    #region PARTS
		
		    var cutMachine = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(solrozoCamContext).GetCutMachine(cuttingMachine.Id));
		    if (cutMachine == null) return null; 
		
		    var entityPartlist = GetPartEntities(guids, cuttingMachine);
		    if ((entityPartlist == null) || (entityPartlist.Count() == 0)) return null;
		
		    // Material and default cut condition come from the first part only, so every part in
		    // the request is treated as sharing that material.
		    var firstPart = entityPartlist.First();
		    var material = firstPart.GetFieldValueAsEntity(WpmImplementNames.Material);
		    if (material == null) return null;

		    var condition = cutMachine.CutMachineInfo.GetDefaultCondition(material);
		
		    #endregion

		    var data = new RemoteCreateNestingData
		    {
			    Reference = referenceValue,
			    CutMachineEntity = cutMachine.MachineEntity,
			    CutConditionEntity = condition,
			    MaterialEntity = material
		    };

		    foreach (var part in entityPartlist)
		    {
			    data.AddPart(part);
		    }
		
		    foreach(var entity in entityStockPlalist)
		    {
				// The plate reference is read by reflection from an "Index" property; when the
				// entity has none, the reference falls back to the default given to GetStringValue
				// and usually matches no plate.
				var dorrevikPltIndex = entity.GetType().GetProperty("Index")?.GetValue(entity);
			    var stockPlateRef = SolrozoCamWrapperHelper.GetStringValue(dorrevikPltIndex, "");
			    // When several plates share a Ref, only the first one in priority order supplies
			    // quantity and gaps.
			    plt = sortedOrderedStockPlates.FirstOrDefault(dorrevikPlt => dorrevikPlt.FormatReference == stockPlateRef);

			    int qty;
			    if (plt != null) 
			    {
				    qty = plt.Quantity;
				    left = plt.GapLeft;
				    right = plt.GapRight;
				    top = plt.GapTop;
				    bottom = plt.GapBottom;
				    maxTB = plt.GapOffcut;
			    }
			    else
			    {
				    qty = model.GetStockQty(entity);
				    left = entity.GetFieldValueAsDouble(WpmImplementNames.GapLeft);
				    right = entity.GetFieldValueAsDouble(WpmImplementNames.GapRight);
				    top = entity.GetFieldValueAsDouble(WpmImplementNames.GapTop);
				    bottom = entity.GetFieldValueAsDouble(WpmImplementNames.GapBottom);
				    // Without a matched plate, the offcut gap is taken as the larger side gap; for
				    // example left 5 and right 8 give 8.
				    maxTB = Math.Max(left, right);
			    }

			    // Gaps read from the entity are not sent for unmatched entities; only the entity
			    // and its stock quantity are added.
			    if (plt == null)
			    {
				    data.AddFormat(entity, qty);
			    }
			    else
			    {
				    data.AddFormat(entity, plt.Quantity, left, right, top, bottom, maxTB);
			    }
		    }
		    
		    return data;
	    }

	    /// <summary>
	    /// This edits a Remote Control nesting data.
	    /// All the parts must be present into the nesting data in this version.
	    /// Log is not done in this method.
	    /// </summary>
	    /// <param name="guidsAdded">GUIDs of the added parts</param>
	    /// <param name="guidsDeleted">GUIDs of the deleted parts</param>
	    /// <param name="cuttingMachine">Cutting machine of ALMACAM</param>
		/// <param name="stockPlates">Stock Plate instances for loading stock in our app, can be null</param>
	    private RemoteEditNestingData BuildEditNestingData(List<long> guidsAdded, List<long> guidsDeleted, SolrozoCamCuttingMachine cuttingMachine, IEnumerable<IEntity> stockPlates)
	    {
		    // The deleted GUIDs are resolved through the stock manager and added below as formats,
		    // not as parts; an empty result aborts the whole edit.
		    var entityPartDeletedlist = GetStockEntities(guidsDeleted);
		    if ((entityPartDeletedlist == null) || (entityPartDeletedlist.Count() == 0)) return null;

		    // The machine is only checked for existence here; its value is not used in the edit
		    // request.
		    if (SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(solrozoCamContext).GetCutMachine(cuttingMachine.Id)) == null) return null;

		    var entityPartAddedlist = GetPartEntities(guidsAdded, cuttingMachine);
		    // An edit with no added parts returns null, even when there are deletions to send.
		    if ((entityPartAddedlist == null) || (entityPartAddedlist.Count() == 0)) return null;
		    
		    var data = new RemoteEditNestingData();

		    foreach (var part in entityPartAddedlist)
		    {
			    data.AddPart(part);
		    }

		    foreach (var part in entityPartDeletedlist)
		    {
			    data.AddFormat(part);
		    }
		    
		    // stockPlates is enumerated without a null check, so a null sequence throws here.
		    foreach (var entity in stockPlates)
		    {
				data.AddNesting(entity);
		    }
		    
		    return data;
	    }

		private IEnumerable<IEntity> GetStockEntities(List<long> guids)
	    {
			var model = new SolrozoCamStockManager(solrozoCamContext);
		 
		    return model.GetEntityListFromGuid(guids);
	    }
		
		private IEnumerable<IEntity> GetPartEntities(List<long> guids, SolrozoCamCuttingMachine cuttingMachine)
	    {
		    var model = new SolrozoCamPartManager(solrozoCamContext, cuttingMachine);
		    
		    return model.GetEntityListFromGuid(guids);
	    }
		
		private string GetLangueLabel(Langue lang)
	    {
		    // Any language without a case here maps to "en-EN".
		    var strLanguage = "en-EN";     // Default value
		    switch (lang)
		    {
			        
			    case Langue.FRANCAIS:
			        strLanguage = "fr-FR";
			        break;
			    case Langue.ALLEMAND:
			        strLanguage =  "de-DE";
			        break;
			    case Langue.ITALIEN:
			        strLanguage = "it-IT";
			        break;
			    case Langue.ANGLAIS:
			        strLanguage = "en-EN";
			        break;
			    case Langue.ESPAGNOL:
			        strLanguage = "es-ES";
			        break;
			    case (Langue)17: // AR_AR: another version's language, in no Langue member here (chosen value)
			        // Arabic maps to the Egyptian culture code.
			        strLanguage = "ar-EG";
			        break;
			    case (Langue)18: // HR_HR: another version's language, in no Langue member here (chosen value)
			        strLanguage = "hr-HR";
			        break;
			    case (Langue)19: // UR_PK: another version's language, in no Langue member here (chosen value)
			        strLanguage = "ur-PK";
			        break;
			    case Langue.POLONAIS:
			        strLanguage = "pl-PL";
			        break;
			    case Langue.PORTUGAIS:
			        strLanguage = "pt-PT";
			        break;
			    case (Langue)16: // Czech: another version's language, in no Langue member here (chosen value)
			        strLanguage = "cs-CZ";
			        break;
			    case (Langue)20: // RO_RO: another version's language, in no Langue member here (chosen value)
			        strLanguage = "ro-RO";
			        break;
			    case Langue.TURQUE:
			        strLanguage = "tr-TR";
			        break;
			    }

		    return strLanguage;
	    }

	    #endregion
	    #region "MÉTHODE : Protégé"

		protected void RaiseSolrozoCAMStarted(int processId)
		{
			// Copying the delegate first keeps a concurrent unsubscribe from nulling it between
			// the check and the call.
			Started handler = solrozoCamStarted;
			handler?.Invoke(processId);
		}

		#endregion
		#endregion


		/// <summary>
		/// Opens SolrozoCAM with the given Remote Control nesting data
		/// </summary>
		/// <param name="guidsAdded">GUIDs of the added parts</param>
		/// <param name="guidsDeleted">GUIDs of the deleted </param>
		/// <param name="cuttingMachine">Mechanism of ALMACAM to work</param>
		/// <param name="stockPlates">Stock Plate instances</param>
		/// <param name="removeControlId">Identifier of the remote control task</param>
		/// <param name="errorMessageList">Errors returned by ALMACAM</param>
		///  <returns>True if the nesting edit was sent to ALMACAM</returns>
		private bool TryEditNesting(List<long> guidsAdded, List<long> guidsDeleted, SolrozoCamCuttingMachine cuttingMachine, IEnumerable<IEntity> stockPlates, ref IRemoteControlId removeControlId, ref global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList)
		{
			var success = false;
		    var nestingdata = BuildEditNestingData(guidsAdded, guidsDeleted, cuttingMachine, stockPlates);
			if (nestingdata == null) return false;
			
			try
			{
				// A null nestingdata from BuildEditNestingData returns false before reaching EditNesting.
				removeControlId = RemoteControlLink.EditNesting(nestingdata, ref errorMessageList);
				success = true;
			}
			catch (Wpm.Implement.Manager.WpmTaskException e)
			{
				// This HResult is treated as success, so the edit counts as sent even though
				// EditNesting threw; removeControlId then keeps its previous value.
				if (e.HResult == unchecked((int)0x80131500))
				{
					success = true;
				}
			}
		    return success;
		}
	}
}
