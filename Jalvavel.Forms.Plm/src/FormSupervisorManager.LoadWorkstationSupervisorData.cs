/*
 * Fills the supervisor display data of each workstation item from production feedback, the link
 * directory's lock file and the pending production checks. The checks for all workstations are
 * fetched in one query before the loop. Each item then goes through the same sequence: last
 * processed element, employee and end date, lock state, checks in progress, and finally a reset of
 * the status, program and alarm fields. Every value is written onto the item's WSSupervisorData,
 * and progress is reported through the base manager while items are processed.
 */
#region Imported Namespaces

using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

#endregion Imported Namespaces

namespace Jalvavel.Forms.Plm {

	/// <summary>
	/// Represents a specific manager for Plm <seealso cref="DataForm"/>s
	/// that descend from <see cref="FormSupervisor"/>.
	/// </summary>
	public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor> {

        /// <summary>
        /// Builds the supervisor display data for each item in workstationItems. It does nothing when workstationItems is
        /// null or empty, and the log lines at the start and end are written either way.
        /// </summary>
        private void LoadWorkstationSupervisorData() {
            GC.Collect();
			GC.Collect();
			Console.WriteLine($"{DateTime.Now} - Getting the data to display the [WSSupervisorData] on the workstation items...");
			if (workstationItems != null && workstationItems.Count > 0) {
                // The pending checks are read once for the whole set of workstation ids and keyed
                // by workstation id, so the loop below only does dictionary lookups rather than
                // one query per workstation.
                Dictionary<int, List<DataRow>> dicFbkTems = CheckingProduction_Factory.GetNotTerminatedWithWSAndBreak(new HashSet<int>(workstationItems.Select(ws => ws.WsId)));
				InvokeMethod(() => {
				});
				foreach (WorkstationItem ws in workstationItems) {
					Console.WriteLine($"{DateTime.Now} - Assembling supervisor data of the workstation " + ((BaseItem)ws).Name);

					#region Overload
					// An item is skipped only when checkCacheWorkstation() returns true and the
					// item is not bookmarked. A skipped item keeps all its previous supervisor
					// values.
					if (checkCacheWorkstation() && !ws.IsBookmarked) {
						Console.WriteLine($"{DateTime.Now} - Supervisor data of the workstation not loaded from cache not due to a forced reload or a missed bookmark.");
						continue;
					}
					#endregion Overload

					Console.WriteLine($"{DateTime.Now} - Assembling supervisor data of the workstation has started...");

					// fbsl and fbrw stay null and the three strings stay empty unless a matching
					// feedback row is found. In that case the employee and last element become
					// empty and the end date becomes default(DateTime).
					Ws_Row r = ws.WorkstationViewRow.WsRow;
					FeedbackFbkCsl_Row fbsl = null;
					FeedbackFbkRaw_Row fbrw = null;
					string employee = string.Empty;
					string lastElement = string.Empty;
					DateTime feedbackEndDate = default;

					#region Last Element
					base.ReportLoadingProgress(-1, "SUPERVISOR_INFO_LAST_ELEMENT");
					// A positive WS_FFC_ID takes precedence, and WS_FFR_ID is consulted only when
					// that id is not positive. When neither is positive, none of the last-element
					// image and tooltip fields are touched here.
					if (r.WS_FFC_ID.ToInt32(0) > 0) {
						fbsl = FeedbackFbkCsl_Factory.GetById(r.WS_FFC_ID.ToInt32(0)).FirstOrDefault();
						if (fbsl != null) {
							employee = fbsl.FFC_OPE.ToString();
							feedbackEndDate = fbsl.FFC_DAT_FIN.ToDateTime(true);
							// The element kind is chosen by the first non-empty id, in the order
							// bundle, bar, part. The referenced row is fetched with First(), so it
							// is expected to exist.
							if (!string.IsNullOrEmpty(fbsl.BDL_ID.ToString())) {
								lastElement = fbsl.FFC_MEF.ToString();
								if (!string.IsNullOrEmpty(lastElement)) lastElement += "? - ";
								lastElement += Bundle_Factory.GetById(fbsl.BDL_ID.ToInt32(0)).First().BDL_ORD.ToString();
								lastElement = lastElement.Trim();
								ws.WSSupervisorData.LastElementImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_LASTELEMENT_BUNDLE"];
							} else if (!string.IsNullOrEmpty(fbsl.BAR_ID.ToString())) {
								lastElement = fbsl.FFC_BON.ToString();
								if (!string.IsNullOrEmpty(lastElement)) lastElement += "? - ";
								lastElement += NestBar_Factory.GetById(fbsl.BAR_ID.ToInt32(0)).First().BAR_IDT.ToString();
								lastElement = lastElement.Trim();
								ws.WSSupervisorData.LastElementImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_LASTELEMENT_BAR"];
							} else if (!string.IsNullOrEmpty(fbsl.PCE_ID.ToString())) {
								// The part name stored on the feedback row is preferred, and the
								// part table is queried only when that name is empty.
								if (!string.IsNullOrEmpty(fbsl.PCE_NAM.ToString())) {
									lastElement = fbsl.PCE_NAM.ToString();
								} else {
									lastElement = Part_Factory.GetById(fbsl.PCE_ID.ToInt32(0), false, false, false).First().PCE_NAM.ToString();
								}
								ws.WSSupervisorData.LastElementImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_LASTELEMENT_PARTTOFAB"];
							}
							// The tooltip holds FFC_PRF, FFC_MAT and FFC_LEN on separate lines.
							// FFC_WDT is appended as a fourth line only when it is greater than
							// zero, so a zero or missing value leaves three lines.
							ws.WSSupervisorData.LastElementTooltip = fbsl.FFC_PRF.ToString() + Environment.NewLine + fbsl.FFC_MAT.ToString() + Environment.NewLine + fbsl.FFC_LEN.ToString();
							if (fbsl.FFC_WDT.ToLong(0) > 0) ws.WSSupervisorData.LastElementTooltip += $"{Environment.NewLine}{fbsl.FFC_WDT}";
						}
					} else if (r.WS_FFR_ID.ToInt32(0) > 0) {
						fbrw = FeedbackFbkRaw_Factory.GetById(r.WS_FFR_ID.ToInt32(0)).FirstOrDefault();
						if (fbrw != null) {
							employee = fbrw.FFR_OPE.ToString();
							// The end date comes from GetDateEnd() here, whereas the other branch
							// converts FFC_DAT_FIN directly.
							feedbackEndDate = fbrw.GetDateEnd();
							if (!string.IsNullOrEmpty(fbrw.BAR_ID.ToString())) {
								// This branch has no bundle case. FFR_BON and the bar's BAR_IDT
								// are joined with "/", so for example "B12" and "7" give "B12/7",
								// which is then trimmed.
								lastElement = fbrw.FFR_BON.ToString() + "/" + NestBar_Factory.GetById(fbrw.BAR_ID.ToInt32(0)).First().BAR_IDT.ToString();
								lastElement = lastElement.Trim();
								ws.WSSupervisorData.LastElementImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_LASTELEMENT_BAR"];
							} else if (!string.IsNullOrEmpty(fbrw.PCE_ID.ToString())) {
								if (!string.IsNullOrEmpty(fbrw.PCE_NAM.ToString())) {
									lastElement = fbrw.PCE_NAM.ToString();
								} else {
									lastElement = Part_Factory.GetById(fbrw.PCE_ID.ToInt32(0), false, false, false).First().PCE_NAM.ToString();
								}
								ws.WSSupervisorData.LastElementImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_LASTELEMENT_PARTTOFAB"];
							}
							ws.WSSupervisorData.LastElementTooltip = fbrw.FFR_PRF.ToString() + Environment.NewLine + fbrw.FFR_MAT.ToString() + Environment.NewLine + fbrw.FFR_LEN.ToString();
							if (fbrw.FFR_WDT.ToLong(0) > 0) ws.WSSupervisorData.LastElementTooltip += $"{Environment.NewLine}{fbrw.FFR_WDT}";
						}
					}
					// The last element is assigned even when no feedback row was found, which
					// clears a previous value to an empty string.
					ws.WSSupervisorData.LastElement = lastElement;
					#endregion Last Element

					ws.WSSupervisorData.Employee = employee;
					ws.WSSupervisorData.FeedbackEndDate = feedbackEndDate;

					#region Lock File
					// The lock file is looked up only for workstations with a positive LNK_ID.
					// When the file does not exist, the lock fields keep their previous values.
					if (ws.WorkstationViewRow.WsRow.LNK_ID.ToInt32(0) > 0) {
						base.ReportLoadingProgress(-1, "SUPERVISOR_INFO_LOCKFILE");
						string lockFilePath = Path.Combine(Link_Factory.GetById(ws.WorkstationViewRow.WsRow.LNK_ID.ToInt32(0)).GetFirst().LNK_DIR.ToString(), "Up_In.ini");
						// ChangeExtension swaps ".ini" for ".txt", so the file actually read is
						// Up_In.txt in the link's LNK_DIR.
						lockFilePath = Path.ChangeExtension(lockFilePath, ".txt");
						FileInfo lockFile = new FileInfo(lockFilePath);
						if (lockFile.Exists) {
							try {
								var sb = new StringBuilder(500);
								// When the key is absent, the call returns the default "FALSE".
								// The comparison below is case-sensitive, so any other text,
								// including "false", takes the locked branch.
								WinApi.GetPrivateProfileString("Up_In", "Locked", "FALSE", sb, Convert.ToUInt32(sb.Capacity), lockFile.FullName);
								if (sb.ToString() == "FALSE") {
									ws.WSSupervisorData.LockFilePath = String.Empty;
									ws.WSSupervisorData.LockFileImage = null;
									ws.WSSupervisorData.LockFileLocked = String.Empty;
								} else {
									// The same 500-character buffer is reused, and this call
									// overwrites it with the Code value, which becomes the
									// displayed lock text.
									WinApi.GetPrivateProfileString("Up_In", "Code", String.Empty, sb, Convert.ToUInt32(sb.Capacity), lockFile.FullName);
									ws.WSSupervisorData.LockFileImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_LOCKED"];
									ws.WSSupervisorData.LockFilePath = lockFilePath;
									ws.WSSupervisorData.LockFileLocked = sb.ToString();
								}
							} catch {
								ws.WSSupervisorData.LockFileImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_LOCKnotACCESS"];
								ws.WSSupervisorData.LockFileLocked = "Not access!";
							}
						}
					}
					#endregion Lock File

					#region Tasking Production
					// Missing entries and an empty or null dictionary both clear the check image
					// and tooltip.
					int wsId = ws.WorkstationViewRow.WS_ID.ToInt32(0);
					if (dicFbkTems != null && dicFbkTems.Count > 0){
						if (dicFbkTems.ContainsKey(wsId)) {
							base.ReportLoadingProgress(-1, "SUPERVISOR_INFO_TASKINPROD");
							// Only the first row of the workstation decides whether the checks are
							// paused. When CLS is true, the pause image and that row's CLS_COM
							// text are shown and the other rows are ignored.
							if (dicFbkTems[wsId][0]["CLS"].ToBoolean(false)) {
								ws.WSSupervisorData.CheckingProductionImage = ElnoRa.Data.Properties.Resources.PauseChecking_32;
								ws.WSSupervisorData.CheckingProductionTooltip = dicFbkTems[wsId][0]["CLS_COM"].ToString();
							} else {
								List<Tuple<string, HashSet<string>>> supCheckingProductionPRT = new List<Tuple<string, HashSet<string>>>();
								List<Tuple<string, HashSet<string>>> supCheckingProductionBAR = new List<Tuple<string, HashSet<string>>>();
								List<Tuple<string, HashSet<string>>> supCheckingProductionFBS = new List<Tuple<string, HashSet<string>>>();
								foreach (DataRow fbkTem in dicFbkTems[wsId]) {
									string partName;
									string partH;
									Tuple<string, HashSet<string>> partEFC;
									// Each row is grouped by the first non-blank of PIEC, then
									// BAR, then BDL, and rows with none of them are ignored. BAR
									// and BDL names get "-" plus BAT or BDT appended. As an
									// example, rows (P1, H=1), (P1, H=2), (P1, H=2) and (P1, H
									// blank) give one group, P1 with {1,2}: the duplicate is
									// dropped by the HashSet and the blank H adds nothing.
									if (!string.IsNullOrWhiteSpace((partName = fbkTem["PIEC"].ToTrimNullable()))) {
										if ((partEFC = supCheckingProductionPRT.Find(t => t.Item1 == partName)) != null) {
											if (!string.IsNullOrWhiteSpace(partH = fbkTem["H"].ToTrimNullable())) partEFC.Item2.Add(partH);
										} else
											supCheckingProductionPRT.Add(Tuple.Create(partName, !string.IsNullOrWhiteSpace(partH = fbkTem["H"].ToTrimNullable()) ? new HashSet<string> { partH } : new HashSet<string>()));
									} else if (!string.IsNullOrWhiteSpace(partName = fbkTem["BAR"].ToTrimNullable())) {
										partName += "-" + fbkTem["BAT"].ToTrim();
										if ((partEFC = supCheckingProductionBAR.Find(t => t.Item1 == partName)) != null) {
											if (!string.IsNullOrWhiteSpace(partH = fbkTem["H"].ToTrimNullable())) partEFC.Item2.Add(partH);
										} else
											supCheckingProductionBAR.Add(Tuple.Create(partName, !string.IsNullOrWhiteSpace(partH = fbkTem["H"].ToTrimNullable()) ? new HashSet<string> { partH } : new HashSet<string>()));
									} else if (!string.IsNullOrWhiteSpace(partName = fbkTem["BDL"].ToTrimNullable())) {
										partName += "-" + fbkTem["BDT"].ToTrim();
										if ((partEFC = supCheckingProductionFBS.Find(t => t.Item1 == partName)) != null) {
											if (!string.IsNullOrWhiteSpace(partH = fbkTem["H"].ToTrimNullable())) partEFC.Item2.Add(partH);
										} else
											supCheckingProductionFBS.Add(Tuple.Create(partName, !string.IsNullOrWhiteSpace(partH = fbkTem["H"].ToTrimNullable()) ? new HashSet<string> { partH } : new HashSet<string>()));
									}
								}
								// The record image and tooltip are set only when at least one of
								// the three groups collected something.
								if (supCheckingProductionPRT != null && supCheckingProductionPRT.Count > 0 ||
								supCheckingProductionBAR != null && supCheckingProductionBAR.Count > 0 ||
								supCheckingProductionFBS != null && supCheckingProductionFBS.Count > 0) {
									ws.WSSupervisorData.CheckingProductionImage = ElnoRa.Data.Properties.Resources.RecordChecking_32;
									// The text starts as null. C# string concatenation treats null
									// as empty, so the first section is appended without a prefix.
									string supCheckingProduction = null;
									// Each group is written as name>{h1,h2}. With parts P1 having
									// {1,2} and P2 having {}, the line reads "<parts label> -
									// [P1>{1,2}, P2>{}]". The opening bracket is closed at the end
									// of this text.
									if (supCheckingProductionPRT != null && supCheckingProductionPRT.Count > 0) supCheckingProduction += Traduction.TradWord("SUPERVISOR_CHECK_PARTS") + " - [" + string.Join(", ", supCheckingProductionPRT.Select(t => $"{t.Item1}>{{{string.Join(",", t.Item2)}}}")) + "]";
									if (supCheckingProductionBAR != null && supCheckingProductionBAR.Count > 0) {
										// A newline is added only when an earlier section exists.
										// If there are bars but no parts, the bars line comes
										// first with no leading break.
										if (!string.IsNullOrWhiteSpace(supCheckingProduction)) supCheckingProduction += Environment.NewLine;
										supCheckingProduction += Traduction.TradWord("SUPERVISOR_CHECK_BARS") + " - [" + string.Join(", ", supCheckingProductionBAR.Select(t => $"{t.Item1}>{{{string.Join(",", t.Item2)}}}")) + "]";
									}
									if (supCheckingProductionFBS != null && supCheckingProductionFBS.Count > 0) {
										if (!string.IsNullOrWhiteSpace(supCheckingProduction)) supCheckingProduction += Environment.NewLine;
										supCheckingProduction += Traduction.TradWord("SUPERVISOR_CHECK_EQUIBUN") + " - [" + string.Join(", ", supCheckingProductionFBS.Select(t => $"{t.Item1}>{{{string.Join(",", t.Item2)}}}")) + "]";
									}
									ws.WSSupervisorData.CheckingProductionTooltip = supCheckingProduction;
								}
							}
						} else {
							ws.WSSupervisorData.CheckingProductionImage = null;
							ws.WSSupervisorData.CheckingProductionTooltip = null;
						}
					} else {
						ws.WSSupervisorData.CheckingProductionImage = null;
						ws.WSSupervisorData.CheckingProductionTooltip = null;
					}
					#endregion Tasking Production

					#region Status / Program / Other...
					// The status image depends only on whether an IP address is set. The status,
					// program, capacity and bar length are reset to fixed initial values on every
					// load.
					if (String.IsNullOrWhiteSpace(r.WS_IP_ADDRESS.ToString())) ws.WSSupervisorData.StatusImage = null;
					else ws.WSSupervisorData.StatusImage = Form.ilBookmarkGrid.Images["SUPERVISOR_IMAGE_STATUS_PING"];
					ws.WSSupervisorData.Status = WsItemStatus.Unknow;
					ws.WSSupervisorData.Program = String.Empty;
					ws.WSSupervisorData.Capacity = Single.MinValue;
					ws.WSSupervisorData.BarLength = 0;
					#endregion Status / Program / Other...

					// Alarms
					ws.WSSupervisorData.AlarmImage = null;
					// The alarm image, text and tooltip are cleared for every processed item, so
					// no alarm from a previous load remains.
					ws.WSSupervisorData.Alarm = String.Empty;
					ws.WSSupervisorData.AlarmTooltip = String.Empty;

					Console.WriteLine($"{DateTime.Now} - Assembling supervisor data of the workstation has terminated.");
				}
			}
			Console.WriteLine($"{DateTime.Now} - Data to display the [WSSupervisorData] on the workstation items obtained.");
        }
    }
}
