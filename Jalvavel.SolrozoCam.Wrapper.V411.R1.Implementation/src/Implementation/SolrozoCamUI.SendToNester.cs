using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Jalvavel.SolrozoCam.Wrapper.Model;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Core;
using ValvoNia.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
	/// <summary>
	/// SolrozoCamUI add the possibility to send file to SolrozoCam
	/// </summary>
	public partial class SolrozoCamUI : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamUI
	{
		/// <summary>
		/// Send nesting to nester
		/// </summary>
		/// <param name="partToProduceRefList">Part list to nest</param>
		/// <param name="formatToUseRefList">Format list to use</param>
		/// <param name="agiName">Name of nesting</param>
		/// <param name="solrozoCamCuttingMachine">machine</param>
		/// <returns>True if Nesting created</returns>
		public bool SendToNester(System.Collections.Generic.List<long> partToProduceRefList, System.Collections.Generic.List<long> formatToUseRefList, string agiName, Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine, System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates, long waitForExit = 0)
		{
			ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToNester :" + agiName + " called", "", "");
			bool result = false;
			// Every public entry point checks IsSolrozoCamStarted first; when it is false, nothing is done, the
			// error "SolrozoCAMAlreadyLocked" is raised and the method returns false.
			if (IsSolrozoCamStarted)
			{
				// Errors are collected per call, so messages from an earlier call are dropped
				// here.
				ErrorMessageList = new ConcurrentBag<string>();

				// A null or empty part list skips all work and the method returns false.
				if (partToProduceRefList != null && partToProduceRefList.Count > 0)
				{
					SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(_SolrozoCamContext);
					System.Collections.Generic.IEnumerable<Wpm.Implement.Manager.IEntity> matchingNestings = nestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
					IRemoteControlId cid = null;
					global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList acexp = null;
					//Restore existing nesting if need
					if (matchingNestings != null && matchingNestings.Count() > 0)
					{
						Actcut.ActcutModelManager.IActcutWorkshopManager acwm = null;
						//Restore cutted part if exist
						System.Collections.Generic.IEnumerable<Wpm.Implement.Manager.IEntity> cuttingNestingList = matchingNestings.Where(nesting => nesting.EntityType.Key == RscNesting);
						// The workshop manager is created lazily and shared between the to-cut and
						// sequenced restore loops, so at most one is created per call.
						if (cuttingNestingList.Count() > 0)
						{
							if (acwm == null)
							{
								acwm = ActcutWorkshopManager.Create();
							}
							foreach (var cuttingNesting in cuttingNestingList)
							{
								// acexp is passed by reference and is not cleared between items,
								// so messages already gathered may be raised again for the
								// following nestings.
								nestingManager.RestoreToCutNesting(cuttingNesting.DefaultValue, acwm, ref acexp);
								if (acexp != null && acexp.Count > 0)
								{
									string acinfo = string.Join(Environment.NewLine, acexp.Select(item => item.Message)); //regrouper erreurs en une liste de chaine de caractère séparé par un retour à la ligne
									RaiseSolrozoCAMError(acinfo);
								}
							}
							if (stockPlates != null && stockPlates.Count > 0)
							{
								SolrozoCamStockManager nestingStockManager = new SolrozoCamStockManager(_SolrozoCamContext);
								// Stock plates are applied only after to-cut nestings were
								// restored, and only in that branch.
								nestingStockManager.SetStockPlates(stockPlates, agiName, false);
							}
							// Restoring to-cut nestings can change which entities exist under this
							// name, so the list is fetched again before the sequenced ones are
							// filtered from it.
							matchingNestings = nestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
						}
						//Restore sequenced if exist
						System.Collections.Generic.IEnumerable<Wpm.Implement.Manager.IEntity> sequenceNestingList = matchingNestings.Where(nesting => nesting.EntityType.Key == RscSequencedNesting);
						if(sequenceNestingList.Count() > 0)
						{
							if (acwm == null)
							{
								acwm = ActcutWorkshopManager.Create();
							}
							foreach (var sequenceNesting in sequenceNestingList)
							{
								nestingManager.RestoreSequencedNesting(sequenceNesting.GetFieldValueAsString(RscName), acwm, ref acexp);
								if (acexp != null && acexp.Count > 0)
								{
									string acinfo = string.Join(Environment.NewLine, acexp.Select(item => item.Message)); //regrouper erreurs en une liste de chaine de caractère séparé par un retour à la ligne
									RaiseSolrozoCAMError(acinfo);
								}
							}

							// The list is fetched again after restoring sequenced nestings so the
							// pre-nesting filter below sees the entities as they stand now.
							matchingNestings = nestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
						}
						//Restore if need else nothing to do with pre nested part.
						System.Collections.Generic.IEnumerable<Wpm.Implement.Manager.IEntity> preNestingList = matchingNestings.Where(nesting => nesting.EntityType.Key == RscNesting);
						if (preNestingList.Count() > 0)
						{
							// Only pre-nestings go through tb; when none exist under this name,
							// cid stays null, so the result of sa below decides the outcome.
							result = TryEditNesting(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, preNestingList, ref cid, ref acexp);
							if (acexp != null && acexp.Count > 0)
							{
								string acinfo = string.Join(Environment.NewLine, acexp.Select(item => item.Message)); //regrouper erreurs en une liste de chaine de caractère séparé par un retour à la ligne
								RaiseSolrozoCAMError(acinfo);
							}
						}
					}
					else
					{
						// A new nesting is created only when no nesting of any kind exists under
						// agiName; a null parameter set leaves cid null.
						var param = CreateRemoteCreateNestingData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);
						if (param != null)
						{
							try
							{
								cid = SolrozoCamRemoteControl.CreateNesting(param, ref acexp);
							}
							catch (WpmTaskException e)
							{
								// A task failure is logged and swallowed; the null cid then makes
								// the call end with false.
								Log.WriteLog(e, "Unable to create nesting", "", false);
							}
						}
					}

					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendRemoteCreateNesting Call with cid=" + cid, "", "");
					// Any result set by tb above is overwritten here, so the return value always
					// comes from sa and the response lookup that follows.
					result = WaitForResponse(cid, acexp, 0, null);
					if(result == true)
					{
						//Télérecherche des données de réponse
						if (cid != null)
						{
							// A true result from sa is kept only when a response is stored for
							// this cid; a null cid or a missing entry turns the result to false.
							if (_dicSolrozoCamReplies.TryGetValue(cid, out IRemoteNestingResponse sr))
							{
								if (sr != null)
								{
									if (sr.CreatedNestingIdList?.Count() is int pf && pf > 0)
									{
										// New nestings returned by the remote call are renamed to
										// agiName so that later lookups by name, such as the
										// restore steps above and the document viewer, find them.
										nestingManager.RenameNestingList(sr.CreatedNestingIdList, agiName);
									}
									if (sr.ModifiedNestingIdList?.Count() is int po && po > 0)
									{
										nestingManager.ExportPreviewNestingList(sr.ModifiedNestingIdList);
									}
								}
								// The response is removed once read so the store does not keep an
								// entry per call.
								_dicSolrozoCamReplies.Remove(cid);
							}
							else
							{
								result = false;
							}
						}
						else
						{
							result = false;
						}
					}
				}
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToNester end with result " + result, "", "");
			}
			else
			{
				string acerror = "SolrozoCAMAlreadyLocked";
				RaiseSolrozoCAMError(acerror);
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToNester :" + acerror,"","");
			}
			return result;
		}
		/// <summary>
		/// SendToPathFinder
		/// </summary>
		/// <param name="nestingToSequenceList">List of nesting to generate</param>
		/// <param name="nestingToEditList">List of nesting to edit</param>
		/// <param name="waitForExit"> default value 0 </param>
		/// <returns>true if succes</returns>
		public bool SendToPathFinder(System.Collections.Generic.List<long> nestingToSequenceList, System.Collections.Generic.List<long> nestingToEditList, long waitForExit = 0)
		{
			string acerror = null;
			bool acresult = true;
			ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToPathFinder called with " + (nestingToSequenceList?.Count ?? 0) + " nesting to sequence and " + (nestingToEditList?.Count ?? 0) + " nesting to edit", "", "");
			if (IsSolrozoCamStarted)
			{
				//init the error message
				ErrorMessageList = new ConcurrentBag<string>();
				//only export if at leat one action is request
				if ((nestingToSequenceList != null && nestingToSequenceList.Count > 0) || (nestingToEditList != null && nestingToEditList.Count > 0))
				{
					//init list for nesting to export
					System.Collections.Generic.List<long> acnestingToExport = new System.Collections.Generic.List<long>();
					//Do generate sequencing if filled
					if (nestingToSequenceList != null)
					{
						foreach (System.Int64 acrefNesting in nestingToSequenceList)
						{
							Wpm.Implement.Manager.IEntity acnesting = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntity(acrefNesting, "SendToPathFinder,GenerateSequencing,nesting");
							if (acnesting != null)
							{
								// Each request runs on a pool thread and is waited on before the
								// next, so nestings are processed one at a time in list order and
								// the caller stays blocked.
								System.Threading.Tasks.Task.Run(() =>
								{
									Wpm.Implement.Manager.WpmTask actask = new Wpm.Implement.Manager.WpmTask($"{nameof(SolrozoCamHelper.RequestAsJob)} GenerateSequencing {acnesting.Id} {acrefNesting}", (p) => SolrozoCamHelper.RequestAsJob(_SolrozoCamContext.Context, acnesting, SolrozoCamConstants.ENForSolrozoCam.GenerateSequencing));

									System.Threading.Tasks.Task t = actask.Run();
									//wait for end of task before et any others
									t.Wait();
								}).Wait();
							}
						}
					}
					//Do launch nesting edition if filled
					SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(_SolrozoCamContext);
					if (nestingToEditList != null)
					{
						foreach (System.Int64 acrefNesting in nestingToEditList)
						{
							Wpm.Implement.Manager.IEntity acnesting = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntity(acrefNesting, "SendToPathFinder,EditNesting,nesting");
							if (acnesting != null)
							{
								System.Threading.Tasks.Task.Run(() =>
								{
									Wpm.Implement.Manager.WpmTask actask = new Wpm.Implement.Manager.WpmTask($"{nameof(SolrozoCamHelper.RequestAsJob)} EditNesting {acnesting.Id} {acrefNesting}", (p) => SolrozoCamHelper.RequestAsJob(_SolrozoCamContext.Context, acnesting, SolrozoCamConstants.ENForSolrozoCam.EditNesting));

									System.Threading.Tasks.Task t = actask.Run();
									//wait for end of task before et any others
									t.Wait();
								}).Wait();
							}
						}
					}
					nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
					// acnestingToExport is never filled in this method, so it is always passed
					// empty.
					nestingManager.ExportDocumentList(acnestingToExport);
					nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
				}
				ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToPathFinder end with result " + acresult, "", "");
			}
			else
			{
				acresult = false;
				acerror = "SolrozoCAMAlreadyLocked";
				RaiseSolrozoCAMError(acerror);
				ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToPathFinder :" + acerror, "", "");
			}

			// The result stays true whenever IsSolrozoCamStarted holds, whatever the outcome of the sequencing or
			// edit jobs.
			return acresult;
		}
		/// <summary>
		/// with remote control of the app
		/// </summary>
		/// <param name="agiName">Request the nesting named agiName</param>
		/// <param name="waitForExit">Not used</param>
		/// <returns>true if display open</returns>
		public bool SendToDocViewer(string agiName, long waitForExit = 0)
		{
			string acerror = null;
			bool acresult = false;
			ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToDocViewer for " + agiName + " called", "", "");
			if(IsSolrozoCamStarted)
			{
				ErrorMessageList = new ConcurrentBag<string>();

				SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(_SolrozoCamContext);
				//Check if exported file is up to date else load it
				IEnumerable<Int64> ancheckedNestingList = nestingManager.FindNestingRefList(agiName, Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Nesting);
				// Every created nesting under this name is sent to the document viewer job before
				// the viewer is opened, one at a time.
				if (ancheckedNestingList != null && ancheckedNestingList.Count() > 0)
				{
					foreach (long anrefnesting in ancheckedNestingList)
					{
						Wpm.Implement.Manager.IEntity acnesting = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntity(anrefnesting, "anneSTask,SendToDocViewer, nesting");
						if (acnesting != null)
						{
							System.Threading.Tasks.Task.Run(() =>
							{
								Wpm.Implement.Manager.WpmTask actask = new Wpm.Implement.Manager.WpmTask($"{nameof(SolrozoCamHelper.RequestAsJob)} SendToDocViewer {acnesting.Id} {anrefnesting}", (p) => SolrozoCamHelper.RequestAsJob(_SolrozoCamContext.Context, acnesting, SolrozoCamConstants.ENForSolrozoCam.SendToDocviewer));

								System.Threading.Tasks.Task t = actask.Run();
								//wait for end of task before et any others
								t.Wait();
							}).Wait();
						}
					}
				}

				CancellationTokenSource cts = new CancellationTokenSource();
				// Only the first running viewer process is reported; when none runs, no start
				// event is raised.
				int executablePid = System.Diagnostics.Process.GetProcessesByName(SolrozoCamConstants.DiagnosticProcessName.NestingViewer).FirstOrDefault()?.Id ?? 0;
				if (executablePid != 0)
				{
					RaiseSolrozoCAMStarted(executablePid);
				}
				nestingManager.DocViewerCompleted += RaiseSolrozoMessageEvent;
				nestingManager.SendToWorkShop(agiName, cts.Token);
				// The result depends only on _noLicenseInitialized after SendToWorkShop returns; the token source is
				// never cancelled.
				acresult = _noLicenseInitialized == false;
				nestingManager.DocViewerCompleted -= RaiseSolrozoMessageEvent;
				ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToDocViewer unlock " + acresult, "", "");
			}
			else
			{
				acerror = "SolrozoCAMAlreadyLocked";
				RaiseSolrozoCAMError(acerror);
				ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "SendToDocViewer not executed because " + acerror ,"","");
			}

			return acresult;
		}
	}
}
