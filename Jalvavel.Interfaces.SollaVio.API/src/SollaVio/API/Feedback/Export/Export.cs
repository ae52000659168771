/*
 * Sends production feedback rows to a remote station service through a helper that logs in, takes
 * the requests and is disposed after each run. Run checks the licence and the link data, logs in,
 * then takes one of two paths chosen by FeedbackMode: bar cuts or shop-floor saves. Each path
 * reads rows for the link starting from LastProcessedFeedbackId, builds request objects, sends
 * them and pairs each response with its row by position. It then writes an export flag per row and
 * moves LastProcessedFeedbackId in currentOptions to the highest id sent. The options are set,
 * edited in a dialog and serialized through the same currentOptions field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.ExportFlag;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Interfaces.SollaVio.API.Requ;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using VelviLor;
namespace Jalvavel.Interfaces.SollaVio.API.Feedback.Export;

public class Export : IFeedbackDataExport
{
	/// <summary>
	/// Filled by the constructor only when Manager is initialized; CheckLicense reads it on every
	/// dialog and run.
	/// </summary>
	FeatureInfo featureInfo;

	/// <summary>
	/// Holds the settings and the feedback cursor; the constructor and DeserializeOptions always
	/// leave an instance here.
	/// </summary>
	ExportOptions currentOptions;

	/// <summary>
	/// Passed to the options dialog when it opens.
	/// </summary>
	bool readOnly;

	public bool HasOptions => true;

	public string Name => "Jalvavel.Interfaces.SollaVio.API.Feedback.Export";

	public DialogResult ShowDialogOptions()
	{
		if (!CheckLicense())
		{
			throw new ProtectException((string)null);
		}
		DialogResult dialogResult = DialogResult.None;
		using FormExportOptionsManager formExportOptionsManager = new FormExportOptionsManager(currentOptions, readOnly);
		formExportOptionsManager.Load();
		dialogResult = formExportOptionsManager.ShowDialog();
		return dialogResult;
	}

	public void SetOptions(LinkOptions options)
	{
		// A null argument keeps the current options, and any other LinkOptions type is rejected
		// rather than silently ignored.
		if (options != null)
		{
			ExportOptions exportOptions = options as ExportOptions;
			if (exportOptions == null)
			{
				throw new ArgumentOutOfRangeException();
			}
			currentOptions = exportOptions;
		}
	}

	public LinkOptions GetOptions()
		=> currentOptions;

	public string SerializeOptions()
		=> LinkDllLoader.Serialize(currentOptions);

	public void DeserializeOptions(string xml)
	{
		// A failed or mistyped deserialization falls back to default options, so currentOptions
		// never ends up null.
		currentOptions = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
		if (currentOptions == null)
		{
			currentOptions = new ExportOptions();
		}
	}

	public bool CheckLicense()
		=> featureInfo.CheckFeedbackDataExportLicense();

	public Export()
	{
		if (Manager.Initialized)
		{
			featureInfo = Manager.CompleteFeatureInfoList[Features.SOLLAVIOInterface];
		}
		currentOptions = new ExportOptions();
	}

	public void SetReadOnly(bool value)
		=> readOnly = value;

	public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
	{
		if (!CheckLicense())
		{
			throw new ProtectException((string)null);
		}
		if (linkData == null)
		{
			throw new ArgumentNullException("linkData");
		}
		// The same link id scopes both the feedback query and the export flags written back.
		int linkId = linkData.Id;
		// Any failure, including login or the unknown-mode check, is logged and shown only in
		// interactive sessions; it is not rethrown, so the caller gets no exception.
		try
		{
			SollavioAPIHelper helper = new SollavioAPIHelper();
			try
			{
				// An unknown operating mode stops the run before any request is sent.
				if (currentOptions.OpMode != OpMode.Unknown)
				{
					helper.Login(currentOptions.OpMode, currentOptions.UserName, currentOptions.Password, currentOptions.URL, currentOptions.IPAddress, currentOptions.IPPort, Name);
				}
				else
				{
					throw new Exception(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
				}
				// Any other feedback mode logs in and then sends nothing.
				if (currentOptions.FeedbackMode == SollaVioFeedbackMode.BarTFSCut)
				{
					ExportBarCuts(helper, linkId);
				}
				else if (currentOptions.FeedbackMode == SollaVioFeedbackMode.PartsShopFloorSave)
				{
					ExportShopFloorSave(helper, linkId);
				}
			}
			finally
			{
				if (helper != null)
				{
					helper.Dispose();
				}
			}
		}
		catch (Exception ex)
		{
			Log.WriteLog(ex);
			if (Environment.UserInteractive)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}
	}

	private void ExportBarCuts(SollavioAPIHelper helper, int linkId)
	{
		Log.WriteLog(LogEventType.Debug, "Jalvavel.Interface.SollaVio.API - Going the TFSCut codepath");
		// Each row becomes one bar, and Hours turns seconds into hours, so an FFC_RMT1 of 5400
		// gives 1.5.
		List<FbkProducedBar> list = FeedbackFbkCsl_Factory.GetBarCutForSollaVioExport(currentOptions.LastProcessedFeedbackId, linkId).Select((FeedbackFbkCsl_Row r) => new FbkProducedBar
		{
			FeedbackID = r.FFC_ID.ToInt32(),
			IsValid = false,
			CutListItemID = CommonTools.GetCutListItemIDString(r),
			NestID = CommonTools.EncodeBonBar(r.NES_BON.ToInt32(), r.BAR_ID.ToInt32()),
			HeatNumber = r.FFC_CL.ToString(),
			PONumber = r.FFC_FO.ToString(),
			Hours = (decimal)r.FFC_RMT1.ToDouble() / 3600m,
			Type = (NestingType)r.NES_TYP.ToInt32(),
			DropLen = (decimal)r.FFC_CHU.ToDouble(),
			PlateOffcuts = CommonTools.PlateOffcuts(r)
		})
			.ToList();
		Log.WriteLog(LogEventType.Debug, string.Format("Jalvavel.Interface.SollaVio.API - Will send {0} produced bars to SollaVio", list.Count()));

		if (list.Count() > 0)
		{
			// Bars with a cut list item id are revalidated; responses are matched to bars by
			// index, and the loop stops at the shorter list. The bar's own value is passed ahead
			// of the response's for each field. These bars are the same objects held in list, so
			// the changes reach the TFSCut request.
			List<FbkProducedBar> list2 = list.Where((FbkProducedBar fpb) => !string.IsNullOrWhiteSpace(fpb.CutListItemID)).Distinct().ToList();
			if (list2.Count() > 0)
			{
				Log.WriteLog(LogEventType.Debug, string.Format("Jalvavel.Interface.SollaVio.API - {0} Cut list items will be revalidated", list2.Count()));
				List<Jalvavel.Interfaces.SollaVio.API.Resp.fsresValCutListItem> array = helper.ValCutListItem(list2);
				for (int i = 0; i < list2.Count() && i < array.Count(); i++)
				{
					Jalvavel.Interfaces.SollaVio.API.Resp.fsresValCutListItem fsresValCutListItem = array[i];
					FbkProducedBar fbkProducedBar = list2[i];
					fbkProducedBar.PONumber = CommonTools.FirtsNonEmpty(fbkProducedBar.PONumber, fsresValCutListItem.PONumber);
					fbkProducedBar.Location = CommonTools.FirtsNonEmpty(fbkProducedBar.Location, fsresValCutListItem.Location);
					fbkProducedBar.HeatNumber = CommonTools.FirtsNonEmpty(fbkProducedBar.HeatNumber, fsresValCutListItem.HeatNumber);
				}
			}
			// Bars without a cut list item id take their data from the status of their nest
			// instead, queried once per distinct NestID.
			List<FbkProducedBar> list3 = list.Where((FbkProducedBar fpb) => string.IsNullOrWhiteSpace(fpb.CutListItemID)).Distinct().ToList();
			if (list3.Count() > 0)
			{
				Log.WriteLog(LogEventType.Debug, string.Format("Jalvavel.Interface.SollaVio.API - {0} Cut list items status will be updated", list3.Count()));
				IEnumerable<string> nestIDs = (from fpb in list3
					select fpb.NestID).Distinct();
				IEnumerable<Jalvavel.Interfaces.SollaVio.API.Resp.fsresNestStatus> enumerable = helper.GetNestStatus(nestIDs);
				if (enumerable != null && enumerable.Count() > 0)
				{
					// Several bars sharing a NestID all join to that nest's status, and only its
					// first nested inventory entry is used.
					foreach (var item in from nestStatus in enumerable
						join fbkProducedBar in list3 on nestStatus.NestID equals fbkProducedBar.NestID
						select new { fbkProducedBar, nestStatus })
					{
						Jalvavel.Interfaces.SollaVio.API.Resp.fsresNestedInventory fsresNestedInventory = item.nestStatus.NestedInventory?.FirstOrDefault();
						if (fsresNestedInventory != null)
						{
							item.fbkProducedBar.PONumber = CommonTools.FirtsNonEmpty(item.fbkProducedBar.PONumber, fsresNestedInventory.PONumber);
							item.fbkProducedBar.Location = CommonTools.FirtsNonEmpty(item.fbkProducedBar.Location, fsresNestedInventory.Location);
							item.fbkProducedBar.HeatNumber = CommonTools.FirtsNonEmpty(item.fbkProducedBar.HeatNumber, fsresNestedInventory.HeatNumber);
						}
					}
				}
			}
			if (list.Count() > 0)
			{
				Log.WriteLog(LogEventType.Debug, string.Format("Jalvavel.Interface.SollaVio.API - Taking from stock {0} bars, some are CutListItems some are not", list.Count()));
				// All bars are sent, with or without a cut list item id, and each response is
				// paired with the bar at the same index.
				Jalvavel.Interfaces.SollaVio.API.Resp.fsresTFSCut[] array2 = helper.TFSCut(list, currentOptions.InfoIn2ndField, currentOptions.InfoIn2ndFieldSeparator).ToArray();
				for (int j = 0; j < array2.Count() && j < list.Count(); j++)
				{
					Jalvavel.Interfaces.SollaVio.API.Resp.fsresTFSCut fsresTFSCut = array2[j];
					FbkProducedBar fbkProducedBar2 = list[j];
					if (fsresTFSCut.Successful)
					{
						// Flag 0 stores the current time on success, and flag 2 stores the
						// service's error message on failure.
						ExportFlag_Factory.SetExportFlag(linkId, "FEEDBACK_FBK_CSL", fbkProducedBar2.FeedbackID, 0, DateTime.Now.ToString()).ExecuteNonQuery();
					}
					else
					{
						ExportFlag_Factory.SetExportFlag(linkId, "FEEDBACK_FBK_CSL", fbkProducedBar2.FeedbackID, 2, fsresTFSCut.ErrorMessage).ExecuteNonQuery();
					}
				}
			}
			// The cursor moves to the highest FeedbackID built, whether its send succeeded or not;
			// bars with ids 12, 15 and 14 leave it at 15.
			currentOptions.LastProcessedFeedbackId = list.OrderBy((FbkProducedBar fpb) => fpb.FeedbackID).Last().FeedbackID;
		}
	}

	private void ExportShopFloorSave(SollavioAPIHelper helper, int linkId)
	{
		Log.WriteLog(LogEventType.Debug, "Jalvavel.Interface.SollaVio.API - Going the ShopFloorSave codepath");
		// A setup lacking either a usable workstation mapping or a default employee ends this path
		// before any query is made.
		if (!CheckShopFloorSaveSetup())
		{
			return;
		}
		// Only mappings with saving enabled and a station name count; their WsId values limit the
		// query below.
		IEnumerable<PriroBexWorkstation2SollaVioStation> workstations = from m in currentOptions.WorkstationMapping
			where m.EnableSave && !string.IsNullOrWhiteSpace(m.SollaVioStationName)
			select m;
		IEnumerable<int> workstationIds = from m in workstations
			select m.WsId;
		// Rows with a blank ASS_NAM are dropped, and each remaining row is joined to its
		// workstation mapping. The default employee is used only when EMP_ID is null. A row whose
		// EMP_ID has no mapping entry gets a null employee name.
		List<FbkProcessedPart> list = (from j in FeedbackFbkCsl_Factory.GetPartProcessedForSollaVioExport(currentOptions.LastProcessedFeedbackId, linkId, workstationIds).Where((FeedbackFbkCsl_Row f) => !string.IsNullOrWhiteSpace(f.ASS_NAM.ToString()))
			join w in workstations on j.WS_ID.ToInt32() equals w.WsId
			select new
			{
				ffc = j,
				ws = w,
				emp = !j.EMP_ID.IsNullOrDbNull()
					? currentOptions.EmployeeMapping.Where((SpEmployee2FabsSuiteEmployee m) => m.EmpId == j.EMP_ID.ToInt32()).FirstOrDefault()?.SollaVioEmployeeName
					: currentOptions.DefaultEmployee
			} into j
			select new FbkProcessedPart
			{
				// Hours divides FFC_DURATION by 60, so a duration of 90 gives 1.5.
				FeedbackID = j.ffc.FFC_ID.ToInt32(),
				JobNumber = j.ffc.COM_NAM.ToString(),
				MainMark = j.ffc.ASS_NAM.ToString(),
				PieceMark = j.ffc.PCE_NAM.ToString(),
				Date = j.ffc.FFC_DAT_FIN.ToDateTime(),
				Hours = j.ffc.FFC_DURATION.ToDecimal() / 60m,
				WorkstationName = j.ws.SollaVioStationName,
				EmployeeName = j.emp
			}).ToList();
		if (list.Count() > 0)
		{
			Log.WriteLog(LogEventType.Debug, string.Format("Jalvavel.Interface.SollaVio.API - Saving shop floor tracking for {0} parts", list.Count()));
			// Responses are paired with parts by index, and the loop stops at the shorter list.
			Jalvavel.Interfaces.SollaVio.API.Resp.fsresShopFloorSave[] array = helper.ShopFloorSave(list).ToArray();
			for (int i = 0; i < array.Count() && i < list.Count(); i++)
			{
				Jalvavel.Interfaces.SollaVio.API.Resp.fsresShopFloorSave fsresShopFloorSave = array[i];
				FbkProcessedPart fbkProcessedPart = list[i];
				if (fsresShopFloorSave.Successful)
				{
					ExportFlag_Factory.SetExportFlag(linkId, "FEEDBACK_FBK_CSL", fbkProcessedPart.FeedbackID, 0, DateTime.Now.ToString()).ExecuteNonQuery();
				}
				else
				{
					ExportFlag_Factory.SetExportFlag(linkId, "FEEDBACK_FBK_CSL", fbkProcessedPart.FeedbackID, 2, fsresShopFloorSave.ErrorMessage).ExecuteNonQuery();
				}
			}
			// The cursor advances to the highest FeedbackID sent, the same as on the bar-cut path.
			currentOptions.LastProcessedFeedbackId = list.OrderBy((FbkProcessedPart fpp) => fpp.FeedbackID).Last().FeedbackID;
		}
	}

	/// <summary>
	/// Both checks always run, so both warnings are logged when both settings are missing.
	/// </summary>
	private bool CheckShopFloorSaveSetup()
	{
		bool result = true;
		if (currentOptions.WorkstationMapping.Where((PriroBexWorkstation2SollaVioStation m) => m.EnableSave && !string.IsNullOrWhiteSpace(m.SollaVioStationName)).Count() <= 0)
		{
			Log.WriteLog(LogEventType.Warning, "Jalvavel.Interface.SollaVio.API - ShopFloorSave codepath needs at least one workstation correspondancy setup. Aborting");
			result = false;
		}
		if (string.IsNullOrWhiteSpace(currentOptions.DefaultEmployee))
		{
			Log.WriteLog(LogEventType.Warning, "Jalvavel.Interface.SollaVio.API - ShopFloorSave codepath needs at least a default SollaVio user setup. Aborting");
			result = false;
		}
		return result;
	}
}
