/*
 * Opens external editors through the remote-control interface for a single reference tube and for
 * the nestings of a bar. It also initializes that remote control once and attaches its response
 * handlers. Each public call first checks IsBoundToSolrozoCamUi and resets ErrorMessageList. It
 * then starts an edit on _activeInterface, blocks in WaitProcess on the returned id, and reports
 * the outcome through RaiseSolrozoCAMError or RaiseSolrozoMessageEvent. Nesting results are read
 * from _dictionaryResponsesNesting under the id that the edit call returned.
 */
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Actcut.TubeNestingManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using A = ARsc40;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
	public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
	{
		/// <summary>
		/// Returns true only when the wait succeeds, the integer field changes during editing, and
		/// PartExportPreview then succeeds writing to emfFile. A null tube skips all of this and
		/// leaves result at its initial true.
		/// </summary>
		public bool OpenDrafterTube(InterfaceSolrozoCam.IEntity solrozoTube, string emfFile)
		{
			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(global::ca.zm(28452), solrozoTube));
			bool result = true;
			if (IsBoundToSolrozoCamUi)
			{
				// A fresh bag per call keeps errors from earlier calls out of this call's list.
				ErrorMessageList = new ConcurrentBag<string>();
				if (solrozoTube != null)
				{
					// The field is read before the edit and again after WaitProcess to see whether
					// the editor changed the tube. For example, 3 before and 4 after leads to the
					// export, while 3 both times makes the result false.
					int fieldValueAsInt = SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt(global::ca.zm(27903));
					global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList = null;
					Actcut.ActcutRemoteControl.IRemoteControlId id = _activeInterface.EditReferenceTube(SolrozoCamHelper.ToEntity(solrozoTube), ref errorMessageList);
					Log.WriteLog(LogEventType.Info, string.Format(global::ca.zm(28452), id));
					// Because of short-circuiting, the field is re-read only when WaitProcess
					// succeeded. If the wait succeeded but the value is unchanged, the else branch
					// still overwrites result with false.
					if ((result = WaitProcess(id, errorMessageList, 0, null)) && fieldValueAsInt != SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt(global::ca.zm(27903)))
					{
						SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(_solrozoCamContext, null);
						Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.Entity part = new Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoTube));
						// The method's return value becomes the export outcome.
						result = solrozoCamPartManager.PartExportPreview(part, emfFile);
					}
					else
					{
						result = false;
					}
				}
				Log.WriteLog(LogEventType.Info, string.Format(global::ca.zm(21476), result));
				return result;
			}
			// When not bound, no editor is opened and the method reports an error and returns
			// false.
			string text = global::ca.zm(21342);
			RaiseSolrozoCAMError(text);
			result = false;
			Log.WriteLog(LogEventType.Info, global::ca.zm(21273) + text);
			return result;
		}

		/// <summary>
		/// Finds the nesting entities for the bar and machine and opens each one in the editor in
		/// turn. After each successful wait, the matching response is consumed. On SUCCESS it is
		/// serialized and raised as a message. The first failed wait stops the loop.
		/// </summary>
		public bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
		{
			Log.WriteLog(LogEventType.Info, global::ca.zm(20880) + barGuid + global::ca.zm(20843));
			// Starting at false means an empty entity list, or one where no response is ever
			// found, returns false.
			bool result = false;
			if (IsBoundToSolrozoCamUi)
			{
				ErrorMessageList = new ConcurrentBag<string>();
				SolrozoCamTubeManager solrozoCamTubeManager = new SolrozoCamTubeManager(_solrozoCamContext);
				global::Wpm.Implement.Manager.IEntityList entityList = SolrozoCamHelper.ToEntityList(solrozoCamTubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
				global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList = null;
				if (entityList != null && entityList.Count > 0)
				{
					bool flag = false;
					foreach (Wpm.Implement.Manager.IEntity item in entityList)
					{
						// RestoreToCutNesting runs once per entity with this type key, always with
						// the same barGuid. The flag then triggers a single re-query.
						if (item.EntityType.Key == global::ca.zm(20832))
						{
							solrozoCamTubeManager.RestoreToCutNesting(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), barGuid);
							flag = true;
						}
					}
					if (flag)
					{
						// The second loop works on the list as it stands after the restore.
						entityList = SolrozoCamHelper.ToEntityList(solrozoCamTubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
					}
					foreach (Wpm.Implement.Manager.IEntity item2 in entityList)
					{
						// num is reset for every entity, so the longer wait applies only to
						// entities whose field equals 1.
						int num = 0;
						if (item2.GetFieldValueAsLong(global::ca.zm(20821)) == 1)
						{
							string text = ValvoNia.Base.Traduction.TradWord(global::ca.zm(20794)) + global::ca.zm(20780) + ValvoNia.Base.Traduction.TradWord(global::ca.zm(20770));
							RaiseSolrozoCAMError(text);
							// When the field equals 1 the error is raised and the editor is still
							// opened, but 5000 is passed to WaitProcess instead of 0.
							num = 5000;
						}
						Actcut.ActcutRemoteControl.IRemoteControlId id = _activeInterface.EditNestingTube(item2, ref errorMessageList);
						Log.WriteLog(LogEventType.Info, string.Format(global::ca.zm(20765), id));
						if (WaitProcess(id, errorMessageList, num, null))
						{
							// The entry is removed once read, so each response is consumed only
							// once.
							if (_dictionaryResponsesNesting.TryGetValue(id, out IRemoteNestingResponse value))
							{
								_dictionaryResponsesNesting.Remove(id);
								// Each entity whose response is found overwrites result, so the
								// return value reflects the last such response. A missing entry
								// leaves result unchanged.
								if (value != null && (result = value.Status == RemoteStatus.SUCCESS))
								{
									Jalvavel.Solrozo.Base.Model.NestingTubeEditResponse nestingTubeEditResponse = new Jalvavel.Solrozo.Base.Model.NestingTubeEditResponse
									{
										BarGuid = barGuid,
										CreatedNestingIdList = value.CreatedNestingIdList.ToList(),
										DeletedNestingIdList = value.DeletedNestingIdList.ToList(),
										ModifiedNestingIdList = value.ModifiedNestingIdList.ToList()
									};
									// UpdateNestingGuid runs only when the editor created
									// nestings. The serialized response below is raised in either
									// case.
									if (nestingTubeEditResponse.CreatedNestingIdList?.Count > 0)
									{
										UpdateNestingGuid(nestingTubeEditResponse, barGuid);
									}
									RaiseSolrozoMessageEvent(Jalvavel.Solrozo.Base.Model.NestingTubeEditResponse.Serialize(nestingTubeEditResponse));
								}
							}
						}
						else
						{
							if (errorMessageList != null && errorMessageList.Count > 0)
							{
								// All error messages are joined with newlines into a single error
								// event.
								string message = string.Join(Environment.NewLine, errorMessageList.Select((global::Solrozo.BaseUI.ErrorMessage.IErrorMessage item) => item.Message));
								RaiseSolrozoCAMError(message);
							}
							// The remaining entities are not opened, and result keeps whatever
							// earlier entities set.
							break;
						}
					}
				}
				Log.WriteLog(LogEventType.Info, string.Format(global::ca.zm(22268), result));
				return result;
			}
			string text2 = global::ca.zm(22226);
			RaiseSolrozoCAMError(text2);
			Log.WriteLog(LogEventType.Info, global::ca.zm(22192) + text2);
			return result;
		}

		/// <summary>
		/// Builds two parameters, a unit value chosen by Param.Unite and the ISO code for the
		/// current language, and passes them to Init along with the bin path. Handlers are
		/// subscribed only when Init reports success.
		/// </summary>
		private bool InitializeRemoteControl()
		{
			Actcut.ActcutRemoteControl.IRemoteControlParamList remoteControlParamList = new Actcut.ActcutRemoteControl.RemoteControlParamList();
			SolrozoCamUtil solrozoCamUtil = new SolrozoCamUtil();
			Log.WriteLog(LogEventType.Info, global::ca.zm(21701));
			string text = global::ca.zm(21556);
			if (ValvoNia.Base.Param.Unite == Unite.Inch)
			{
				text = global::ca.zm(21551);
			}
			string text2 = text;
			remoteControlParamList.AddParam(new Actcut.ActcutRemoteControl.RemoteControlParam(global::ca.zm(21540), global::ca.zm(21921), text2));
			remoteControlParamList.AddParam(new Actcut.ActcutRemoteControl.RemoteControlParam(global::ca.zm(21540), global::ca.zm(21997), GetISOCode(ValvoNia.Base.Variables.Langue)));
			// flag stays false when already bound, so a repeat call returns false even after an
			// earlier successful init.
			bool flag = false;
			try
			{
				SolrozoCamHelper.ToContext(_solrozoCamContext.Context).UserId = _solrozoCamUser.Id;
				// Init is attempted only once; _boundToSolrozoCam is set even when it fails, so a failed
				// initialization is not retried by later calls.
				if (!_boundToSolrozoCam)
				{
					string errorMessage = null;
					flag = _remoteControl.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), solrozoCamUtil.SolrozoCamBinPath, remoteControlParamList, ref errorMessage);
					_boundToSolrozoCam = true;
					if (!flag)
					{
						// Init's error text goes into ErrorMessageList, which must already exist
						// at this point.
						ErrorMessageList.Add(errorMessage);
						Log.WriteLog(LogEventType.Info, global::ca.zm(22587) + errorMessage);
					}
					else
					{
						SubscribeRemoteControlEvents();
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown. If Init itself throws,
				// _boundToSolrozoCam is never set, so a later call tries Init again. If
				// SubscribeRemoteControlEvents throws after a successful Init, flag is still true.
				Log.WriteLog(ex, global::ca.zm(22573), "", false);
				// Only MissingMethodException is raised to the user and forces false. Other
				// exceptions keep the current flag.
				if (ex is MissingMethodException)
				{
					string text3 = global::ca.zm(22556);
					RaiseSolrozoCAMError(text3);
					flag = false;
				}
			}
			Log.WriteLog(LogEventType.Info, string.Format(global::ca.zm(23021), flag));
			return flag;
		}

		/// <summary>
		/// Attaches one handler per remote-control event and does nothing when _remoteControl is
		/// null. Each call adds the handlers again, so InitializeRemoteControl calls it only on the
		/// single successful Init.
		/// </summary>
		private void SubscribeRemoteControlEvents()
		{
			if (_remoteControl == null)
			{
				return;
			}
			_remoteControl.OnConnectedStatusEvent += ConnectedStatusEvent;
			_remoteControl.OnChangeUserEvent += ChangeUsreRespnoseEvent;
			_remoteControl.OnEditResourceEvent += EditResourceResponseEvent;
			_remoteControl.OnEditResourceParameterEvent += EditResourceParameterResponseEvent;
			_remoteControl.OnEditMachinablePartEvent += EditMachinablePartResponseEvent;
			_remoteControl.OnEditOffcutEvent += EditOffcutResponseEvent;
			_remoteControl.OnCreateNestingEvent += CreateNestingResponseEvent;
			_remoteControl.OnEditNestingEvent += EditNestingResponseEvent;
			// The sequenced-nesting edit event and the sequence-nesting event share one handler.
			_remoteControl.OnEditSequencedNestingEvent += SequenceNestingResponseEvent;
			_remoteControl.OnSequenceNestingEvent += SequenceNestingResponseEvent;
			_remoteControl.OnEditToolingNestingEvent += EditToolingNestingResponseEvent;
			_remoteControl.OnEdit3DResourceEvent += Edit3DResourceResponseEvent;
			_remoteControl.OnEdit3DResourceInfoEvent += Edit3DResourceInfoResponseEvent;
			_remoteControl.OnEdit3DResourceParameterEvent += Edit3DResourceParameterResponseEvent;
			_remoteControl.OnEditResourceInfoEvent += EditResourceInfoResponseEvent;
			_remoteControl.OnEditMachinableTubeEvent += EditMachinableTubeResponseEvent;
			_remoteControl.OnEditNestingTubeEvent += EditNestingTubeResponseEvent;
			_remoteControl.OnEditReferenceTubeEvent += EditReferenceTubeResponseEvent;
		}
	}
}
