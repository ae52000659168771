/*
 * Drives a remote CAM process through an IRemoteControl: it logs in a user, opens machine, part,
 * offcut and nesting editors, creates or edits nestings, sequences them and exports their
 * documents. Each public action follows the same pattern. It checks connected, resets the error
 * bag, starts a remote call that returns an IRemoteControlId, and blocks in RemoteActionCompleted
 * until the matching On…Event handler removes that id from _actionsDictionary. Handlers for
 * nesting actions also store their response in _createdNestingDictionary, which the caller reads
 * once the wait ends. Connection happens lazily on the first read of the remoteControl property,
 * so DoAutomaticLogin must run before any other action can see connected as true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Actcut.ActcutRemoteControl;
using Wpm.Implement.Manager;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation;

public class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	private const string EDITOR_PATH = "Wpm.Implement.Editor";

	private const string NESTING_TYPE = "_NESTING";

	private const string SEQUENCED_NESTING_TYPE = "_SEQUENCED_NESTING";

	/// <summary>
	/// Set only by the remoteControl getter, and only when both initialisation and the connection
	/// wait succeed; every public action except DoAutomaticLogin checks it through connected.
	/// </summary>
	private bool _connected;

	/// <summary>
	/// Set to true after the first Init attempt whether or not it succeeded, so Init is never
	/// attempted a second time.
	/// </summary>
	private bool _remoteControlInitialized;

	/// <summary>
	/// Set by RemoteControl_OnConnectedStatusEvent; WaitForConnection polls it and Dispose requires
	/// it before closing the remote side.
	/// </summary>
	private bool _pluginStarted;

	private readonly IRemoteControl _remoteControl;

	private ISolrozoCamContext _solrozoCamContext;

	private ISolrozoCamUser _solrozoCamUser;

	/// <summary>
	/// Remote ids still in progress, with each key mapped to itself so the dictionary acts as a
	/// concurrent set. RemoteActionCompleted adds an id and polls for it, and the event handlers
	/// remove it to end the wait.
	/// </summary>
	private ConcurrentDictionary<IRemoteControlId, IRemoteControlId> _actionsDictionary;

	/// <summary>
	/// Nesting results keyed by remote id, written by the create, edit and sequence handlers and
	/// read and then removed by SendToNester and SendToPathFinder. A null value records a canceled
	/// or result-less action.
	/// </summary>
	private Dictionary<IRemoteControlId, IRemoteNestingResponse> _createdNestingDictionary;

	private bool _isConsoleOpen;

	/// <summary>
	/// Id of the remote process, where 0 means it was not found; RaiseSolrozoCAMStarted reports it
	/// when an action runs without a named editor process.
	/// </summary>
	private int _solrozoCamProcessId;

	private Started _solrozoCamStartedEvent;

	private ConcurrentBag<string> m_ErrorMessageList;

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

	public ISolrozoCamUser SolrozoCamUser
	{
		get
		{
			return _solrozoCamUser;
		}
		set
		{
			_solrozoCamUser = value;
		}
	}

	/// <summary>
	/// Holds status texts as well as errors, because HandleRemoteStopwatchResponse adds success and
	/// cancel messages too. Each public action replaces the bag, so it reflects only the latest
	/// action.
	/// </summary>
	public ConcurrentBag<string> ErrorMessageList
	{
		get
		{
			return m_ErrorMessageList;
		}
		internal set
		{
			m_ErrorMessageList = value;
		}
	}

	/// <summary>
	/// The first read connects. InitRemoteControl runs, and only if it succeeds does
	/// WaitForConnection block for the connected-status event; the process id is then looked up.
	/// Until _connected becomes true, every read repeats this block, but Init itself is not
	/// retried.
	/// </summary>
	private IRemoteControl remoteControl
	{
		get
		{
			if (!_connected)
			{
				Log.WriteLog(LogEventType.DEBUG, SolrozoCamConstants2V401R1.GlobalMessages.INITIALIZE_REMOTE_CONTROL, "");
				_connected = InitRemoteControl() && WaitForConnection();
				try
				{
					// Reads the non-public _remoteProcess field of RemoteControl by reflection to
					// get the started process; any failure is swallowed and leaves the id at 0.
					FieldInfo @field = typeof(RemoteControl).GetField("_remoteProcess", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
					object value = @field?.GetValue(_remoteControl);
					Process obj = value as Process;
					if (obj != null)
					{
						_solrozoCamProcessId = obj.Id;
					}
				}
				catch
				{
				}
				// Falls back to the first running process with the hard-coded name, and uses 0
				// when none is running.
				if (_solrozoCamProcessId == 0)
				{
					_solrozoCamProcessId = Process.GetProcessesByName("actcut").FirstOrDefault()?.Id ?? 0;
					Log.WriteLog(LogEventType.DEBUG, $"The current ACTcut process has found the process id : {_solrozoCamProcessId}", "");
				}
				else
				{
					Log.WriteLog(LogEventType.DEBUG, $"The current ACTcut process has the process id : {_solrozoCamProcessId}", "");
				}
			}
			return _remoteControl;
		}
	}

	/// <summary>
	/// Reads the flag without triggering a connection, unlike remoteControl; public actions check
	/// it first and then touch remoteControl, which is already connected by then.
	/// </summary>
	private bool connected => _connected;

	/// <summary>
	/// Custom accessors combine or remove the handler and retry until Interlocked.CompareExchange
	/// finds the field unchanged, so subscribers added concurrently from several threads are not
	/// lost.
	/// </summary>
	public event Started SolrozoCAMStarted
	{
		add
		{
			Started started = _solrozoCamStartedEvent;
			Started started2;
			do
			{
				started2 = started;
				Started value2 = (Started)Delegate.Combine(started2, value);
				started = Interlocked.CompareExchange(ref _solrozoCamStartedEvent, value2, started2);
			}
			while (started != started2);
		}
		remove
		{
			Started started = _solrozoCamStartedEvent;
			Started started2;
			do
			{
				started2 = started;
				Started value2 = (Started)Delegate.Remove(started2, value);
				started = Interlocked.CompareExchange(ref _solrozoCamStartedEvent, value2, started2);
			}
			while (started != started2);
		}
	}

	public SolrozoCamUI()
	{
		_remoteControl = new RemoteControl();
		ErrorMessageList = new ConcurrentBag<string>();
		_createdNestingDictionary = new Dictionary<IRemoteControlId, IRemoteNestingResponse>();
		_actionsDictionary = new ConcurrentDictionary<IRemoteControlId, IRemoteControlId>();
	}

	public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser)
		: this()
	{
		_solrozoCamContext = solrozoCamContext;
		_solrozoCamUser = solrozoCamUser;
	}

	/// <summary>
	/// Changes the remote user to _solrozoCamUser.Id, and this first use of remoteControl is what
	/// establishes the connection. It returns false when ChangeUser reports errors or the change
	/// does not complete within the timeouts.
	/// </summary>
	public bool DoAutomaticLogin()
	{
		bool result = true;
		Log.WriteLog(LogEventType.INFO, "DoAutomaticLogin::start", "");
		// The lambda writes the captured result and Wait blocks the caller until it finishes, so
		// the method stays synchronous.
		Task.Run(delegate
		{
			IRemoteControlId remoteControlId = remoteControl.ChangeUser((int)_solrozoCamUser.Id, out var errorMessageList);
			result = true;
			Log.WriteLog(LogEventType.INFO, $"ChangeUser id:{remoteControlId}", "");
			if (errorMessageList != null && errorMessageList.Count > 0)
			{
				string message = string.Join(Environment.NewLine, errorMessageList.Select((IErrorMessage item) => item.Message));
				Log.WriteLog(LogEventType.ERROR, message, "");
				RaiseSolrozoCAMError(message);
				result = false;
			}
			if (result)
			{
				// The first wait is 30000 ms, and the message reports 30000 / 1000 = 30 seconds.
				// If the id is still pending after that, a second wait of 300000 ms (five minutes)
				// runs before the abort message is raised.
				int timeout = 30000;
				result = RemoteActionCompleted(remoteControlId, errorMessageList, timeout);
				if (!result)
				{
					string obj = $"The operation took more than {timeout / 1000} second." + Environment.NewLine + SolrozoCamConstants2V401R1.GlobalMessages.TRY_FIND_ACTCUT_ID;
					RaiseSolrozoCAMError(obj);
					if (_actionsDictionary.TryGetValue(remoteControlId, out var _))
					{
						timeout = 300000;
						result = RemoteActionCompleted(remoteControlId, errorMessageList, timeout);
						if (!result)
						{
							obj = SolrozoCamConstants2V401R1.GlobalMessages.LONG_INITIALIZE_REMOTE_CONTROL + Environment.NewLine + SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_ABORTED;
							RaiseSolrozoCAMError(obj);
						}
					}
				}
			}
		}).Wait();
		Log.WriteLog(LogEventType.INFO, $"DoAutomaticLogin : {result}", "");
		return result;
	}

	/// <summary>
	/// Opens the machine's resource editor or its parameter editor remotely and blocks until the
	/// edit event arrives; it returns false when not connected or when a WpmTaskException is
	/// caught.
	/// </summary>
	public bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, Jalvavel.Solrozo.Base.Enums.RscEditorTypeAction editorTypeAction)
	{
		bool result = false;
		if (connected)
		{
			// Fresh bag so messages from earlier actions do not mix with this one.
			m_ErrorMessageList = new ConcurrentBag<string>();
			try
			{
				Jalvavel.Solrozo.Base.Enums.RscEditorTypeAction rscEditorTypeAction = editorTypeAction;
				SolrozoCamCuttingMachineManager solrozoCamCuttingMachineManager = new SolrozoCamCuttingMachineManager(_solrozoCamContext);
				IEntity machineEntity = SolrozoCamHelper.ToCutMachine(solrozoCamCuttingMachineManager.GetCutMachine(((SolrozoCamBaseModel)solrozoCamCuttingMachine).Id)).MachineEntity;
				Log.WriteLog(LogEventType.INFO, $"EditCutMachineParameters::solrozoCamCuttingMachine:{solrozoCamCuttingMachine}, editorTypeAction:{editorTypeAction}", "");
				IRemoteControlId remoteControlId;
				IErrorMessageList errorMessageList = null;
				string editorPath;
				// Only the parameter editor passes an editor process name, so
				// RemoteActionCompleted raises SolrozoCAMStarted with that process's id instead of
				// the main process id.
				if (rscEditorTypeAction == Jalvavel.Solrozo.Base.Enums.RscEditorTypeAction.EditResourceParameters)
				{
					editorPath = "Wpm.Implement.Editor";
					remoteControlId = remoteControl.EditResourceParameter(machineEntity, ref errorMessageList);
				}
				else
				{
					editorPath = null;
					remoteControlId = remoteControl.EditResource(machineEntity, ref errorMessageList);
				}
				Log.WriteLog(LogEventType.INFO, $"EditCutMachine id:{remoteControlId}", "");
				// A timeout of 0 means the wait has no time limit and ends only when the handler
				// removes the id.
				result = RemoteActionCompleted(remoteControlId, errorMessageList, 0, editorPath);
				Log.WriteLog(LogEventType.INFO, $"EditCutMachineParameters::success:{result}", "");
			}
			catch (WpmTaskException ex)
			{
				Log.WriteLog(ex, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_MACHINE_FROM_COM_API, "");
			}
		}
		else
		{
			string error = SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_NOT_INITIALIZE;
			RaiseSolrozoCAMError(error);
			Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_MACHINE_FROM_COM_API + error, "");
		}
		return result;
	}

	/// <summary>
	/// Edits a part remotely and, only when the edit changed the part's retrieval number, exports a
	/// preview to emfFile. An unchanged number returns false, while a null part returns true
	/// without doing anything.
	/// </summary>
	public bool OpenDrafterPart(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoPart, string emfFile)
	{
		Log.WriteLog(LogEventType.INFO, $"OpenDrafterPart::Part:{solrozoPart}", "");
		bool flag = true;
		if (connected)
		{
			m_ErrorMessageList = new ConcurrentBag<string>();
			try
			{
				IRemoteControlId id;
				int num;
				if (solrozoPart != null)
				{
					// The retrieval number is captured before the edit and compared afterwards to
					// detect whether the part was actually modified.
					num = SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("PartSetup.pwRetrievalNumber");
					IErrorMessageList errorMessageList;
					id = remoteControl.EditMachinablePart(SolrozoCamHelper.ToEntity(solrozoPart), out errorMessageList);
					Log.WriteLog(LogEventType.INFO, $"OpenDrafterPart::Part:{id}", "");
					flag = RemoteActionCompleted(id, errorMessageList);
					if (flag && num != SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt("PartSetup.pwRetrievalNumber"))
					{
						SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(_solrozoCamContext);
						flag = solrozoCamPartManager.PartExportPreview(new ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoPart)), emfFile);
					}
					else
					{
						flag = false;
					}
				}
				Log.WriteLog(LogEventType.INFO, $"OpenDrafterPart::success:{flag}", "");
				return flag;
			}
			catch (WpmTaskException ex)
			{
				Log.WriteLog(ex, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_DOC_PART_FROM_COM_API, "");
				return flag;
			}
		}
		flag = false;
		string error = SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_NOT_INITIALIZE;
		RaiseSolrozoCAMError(error);
		Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_DOC_PART_FROM_COM_API + error, "");
		return flag;
	}

	/// <summary>
	/// Edits an offcut remotely and, on completion, exports its preview; success means the export
	/// returned a non-empty path. A null offcut returns true.
	/// </summary>
	public bool OpenDrafterOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoOffcut)
	{
		Log.WriteLog(LogEventType.INFO, $"OpenDrafterOffcut::Offcut:{solrozoOffcut}", "");
		bool flag = true;
		if (connected)
		{
			m_ErrorMessageList = new ConcurrentBag<string>();
			try
			{
				if (solrozoOffcut != null)
				{
					IRemoteControlId id = remoteControl.EditOffcut(SolrozoCamHelper.ToEntity(solrozoOffcut), out var errorMessageList);
					Log.WriteLog(LogEventType.INFO, $"OpenDrafterOffcut::Offcut:{id}", "");
					flag = RemoteActionCompleted(id, errorMessageList);
					if (flag)
					{
						flag = !string.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(SolrozoCamHelper.ToEntity(solrozoOffcut), null));
					}
				}
				Log.WriteLog(LogEventType.INFO, $"OpenDrafterOffcut::success:{flag}", "");
				return flag;
			}
			catch (WpmTaskException ex)
			{
				Log.WriteLog(ex, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_OFFCUT_FROM_COM_API, "");
				return flag;
			}
		}
		flag = false;
		string error = SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_NOT_INITIALIZE;
		RaiseSolrozoCAMError(error);
		Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_OFFCUT_FROM_COM_API + error, "");
		return flag;
	}

	/// <summary>
	/// Opens each nesting entity found under agiName in the tooling nesting editor, one after
	/// another, and exports previews for those that completed. An empty name or no entities returns
	/// true.
	/// </summary>
	public bool OpenDrafterAgi(string agiName, long waitForExit = 0L)
	{
		Log.WriteLog(LogEventType.INFO, $"OpenDrafterAgi::agiName:{agiName}", "");
		bool flag = true;
		if (connected)
		{
			m_ErrorMessageList = new ConcurrentBag<string>();
			try
			{
				if (!string.IsNullOrEmpty(agiName))
				{
					SolrozoCamNestingManager solrozoCamNestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
					IEnumerable<IEntity> obj = SolrozoCamHelper.ToEntityEnumerable(solrozoCamNestingManager.GetNestingEntities(agiName));
					if (obj != null && obj.Count() > 0)
					{
						List<int> list = new List<int>();
						foreach (IEntity item in obj)
						{
							IRemoteControlId id = remoteControl.EditToolingNesting(item, out var errorMessageList);
							Log.WriteLog(LogEventType.INFO, string.Format(SolrozoCamConstants2V401R1.GlobalMessages.PROCESS_COMPLETE_FOR_REMOTE_ID, id), "", "");
							// The &= keeps flag false after the first failure, so later entities
							// are still edited but no longer added to the list. For example, with
							// three entities where the second fails, only the first id is
							// exported.
							flag &= RemoteActionCompleted(id, errorMessageList);
							if (flag)
							{
								list.Add(item.Id32);
							}
						}
						if (list.Count > 0)
						{
							solrozoCamNestingManager.ExportPreviewNestingList(list);
						}
					}
				}
				Log.WriteLog(LogEventType.INFO, $"OpenDrafterAgi::success:{flag}", "");
				return flag;
			}
			catch (WpmTaskException ex)
			{
				Log.WriteLog(ex, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_OFFCUT_FROM_COM_API, "");
				return flag;
			}
		}
		flag = false;
		string error = SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_NOT_INITIALIZE;
		RaiseSolrozoCAMError(error);
		Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CAN_NOT_EDIT_OFFCUT_FROM_COM_API + error, "");
		return flag;
	}

	/// <summary>
	/// Sends parts to nesting. If nestings already exist under agiName, they are restored, stock
	/// plates are applied and they are edited together; otherwise a new nesting is created from the
	/// parts and stock plates. True requires both a completed remote action and a stored result for
	/// its id. A null or empty part list returns false without a remote call.
	/// </summary>
	public bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0L)
	{
		Log.WriteLog(LogEventType.INFO, $"SendToNester::agiName:{agiName}", "");
		bool flag = false;
		if (connected)
		{
			m_ErrorMessageList = new ConcurrentBag<string>();
			if (partToProduceRefList != null && partToProduceRefList.Count > 0)
			{
				SolrozoCamNestingManager solrozoCamNestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
				IErrorMessageList errorMessageList = null;
				IRemoteControlId remoteControlId = null;
				IEnumerable<IEntity> enumerable = SolrozoCamHelper.ToEntityEnumerable(solrozoCamNestingManager.GetNestingEntities(agiName));
				if (enumerable != null && enumerable.Count() > 0)
				{
					IActcutWorkshopManager workshopManager = null;
					// Plain nestings are restored first; one workshop manager is created lazily
					// and shared with the sequenced restore below.
					IEnumerable<IEntity> enumerable2 = enumerable?.Where((IEntity nesting) => nesting.EntityType.Key == "_NESTING");
					if (enumerable2.Count() > 0)
					{
						if (workshopManager == null)
						{
							workshopManager = ActcutWorkshopManager.Create();
						}
						foreach (IEntity item2 in enumerable2)
						{
							solrozoCamNestingManager.RestoreToCutNesting(item2.DefaultValue, workshopManager, ref errorMessageList);
							if (errorMessageList != null && errorMessageList.Count > 0)
							{
								string error = string.Join(Environment.NewLine, errorMessageList.Select((IErrorMessage item) => item.Message));
								RaiseSolrozoCAMError(error);
							}
						}
						// Stock plates are written only in this branch, after existing plain
						// nestings have been restored.
						if (stockPlates != null && stockPlates.Count > 0)
						{
							new SolrozoCamStockManager(_solrozoCamContext).SetStockPlates(stockPlates, agiName, false);
						}
						// The entity list is re-queried because the restore step can change the
						// nestings stored under agiName.
						enumerable = SolrozoCamHelper.ToEntityEnumerable(solrozoCamNestingManager.GetNestingEntities(agiName));
					}
					// Sequenced nestings are restored from the file path held in their
					// IMPORTED_FILE_PATH field, and the list is queried again afterwards.
					IEnumerable<IEntity> enumerable3 = enumerable?.Where((IEntity nesting) => nesting.EntityType.Key == "_SEQUENCED_NESTING");
					if (enumerable3.Count() > 0)
					{
						if (workshopManager == null)
						{
							workshopManager = ActcutWorkshopManager.Create();
						}
						foreach (IEntity item3 in enumerable3)
						{
							solrozoCamNestingManager.RestoreSequencedNesting(item3.GetFieldValueAsString("IMPORTED_FILE_PATH"), workshopManager, ref errorMessageList);
							if (errorMessageList != null && errorMessageList.Count > 0)
							{
								string error2 = string.Join(Environment.NewLine, errorMessageList.Select((IErrorMessage item) => item.Message));
								RaiseSolrozoCAMError(error2);
							}
						}
						enumerable = SolrozoCamHelper.ToEntityEnumerable(solrozoCamNestingManager.GetNestingEntities(agiName));
					}
					// Only entities of the plain nesting type, after both restore steps, go to the
					// remote edit; remoteControlId and errorMessageList come back through ref.
					IEnumerable<IEntity> enumerable4 = enumerable?.Where((IEntity nesting) => nesting.EntityType.Key == "_NESTING");
					if (enumerable4.Count() > 0)
					{
						flag = EditAllNesting(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, enumerable4, ref remoteControlId, ref errorMessageList);
						if (errorMessageList != null && errorMessageList.Count > 0)
						{
							string error3 = string.Join(Environment.NewLine, errorMessageList.Select((IErrorMessage item) => item.Message));
							RaiseSolrozoCAMError(error3);
						}
					}
				}
				else
				{
					// With no existing nestings, GetRemoteCreateNestingData returns null on any
					// missing input; CreateNesting is then skipped and the null id makes the wait
					// below return false.
					RemoteCreateNestingData remoteCreateNestingData = GetRemoteCreateNestingData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);
					if (remoteCreateNestingData != null)
					{
						try
						{
							remoteControlId = remoteControl.CreateNesting(remoteCreateNestingData, ref errorMessageList);
						}
						catch (WpmTaskException ex)
						{
							Log.WriteLog(ex, SolrozoCamConstants2V401R1.GlobalMessages.CAN_CREATE_NEW_NESTING_REASON_UNKNOWN, "", false);
						}
					}
				}
				Log.WriteLog(LogEventType.INFO, $"Remote Id : {remoteControlId}", "");
				// The final result comes from waiting on whichever remote id the edit or create
				// produced, so it replaces the value returned by EditAllNesting.
				flag = RemoteActionCompleted(remoteControlId, errorMessageList);
				if (flag)
				{
					// The handler stores its response before removing the id, so the entry is
					// already present here. A missing entry makes the call fail, while a null
					// entry from a cancel keeps true but skips renaming and export.
					if (remoteControlId != null && _createdNestingDictionary.TryGetValue(remoteControlId, out var value))
					{
						// Newly created nestings are renamed to agiName and modified ones get
						// previews; the entry is then removed so the dictionary does not grow.
						if (value != null && (value.CreatedNestingIdList?.Count() ?? 0) > 0)
						{
							solrozoCamNestingManager.RenameNestingList(value.CreatedNestingIdList, agiName);
						}
						if (value != null && (value.ModifiedNestingIdList?.Count() ?? 0) > 0)
						{
							solrozoCamNestingManager.ExportPreviewNestingList(value.ModifiedNestingIdList);
						}
						_createdNestingDictionary.Remove(remoteControlId);
					}
					else
					{
						flag = false;
					}
				}
			}
			Log.WriteLog(LogEventType.INFO, $"SendToNester::success:{flag}", "");
		}
		else
		{
			string obj = SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_NOT_INITIALIZE;
			RaiseSolrozoCAMError(obj);
			Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CANNOT_SEND_TO_NESTER_FROM_COM_API + obj, "");
		}
		return flag;
	}

	/// <summary>
	/// Sequences the nestings in nestingToSequenceList, opens those in nestingToEditList in the
	/// sequenced editor, and then exports documents for every nesting that succeeded. Each remote
	/// action runs in its own task that is waited on at once, so the actions run strictly one after
	/// another. When both lists are null or empty, the method returns true and does nothing.
	/// </summary>
	public bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0L)
	{
		Log.WriteLog(LogEventType.INFO, $"SendToPathFinder::nestingToSequenceList.Count:{nestingToSequenceList?.Count}, nestingToEditList.Count:{nestingToEditList?.Count}", "");
		bool result = true;
		if (connected)
		{
			m_ErrorMessageList = new ConcurrentBag<string>();
			if ((nestingToSequenceList != null && nestingToSequenceList.Count > 0) || (nestingToEditList != null && nestingToEditList.Count > 0))
			{
				// Collects only ids whose remote action completed and left a result, and it is the
				// list passed to ExportDocumentList at the end.
				List<long> nestingToExport = new List<long>();
				if (nestingToSequenceList != null)
				{
					foreach (long item in nestingToSequenceList)
					{
						long nestingId = item;
						IEntity nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(nestingId, "_SEQUENCED_NESTING");
						if (nesting != null)
						{
							// Sequence events are routed to HandleOnEditSequencedNestingEvent,
							// which stores a null entry on success or cancel; the entry check
							// below relies on that.
							Task.Run(delegate
							{
								IRemoteControlId remoteControlId = remoteControl.SequenceNesting(nesting, out var errorMessageList);
								Log.WriteLog(LogEventType.INFO, $"Sequence Remote Id : {remoteControlId}", "");
								result &= RemoteActionCompleted(remoteControlId, errorMessageList);
								if (result)
								{
									nestingToExport.Add(nestingId);
									// Once result is false through &= or a missing entry, later
									// nestings are still sent but are neither exported nor
									// counted.
									if (!_createdNestingDictionary.TryGetValue(remoteControlId, out var _))
									{
										result = false;
										return;
									}
									_createdNestingDictionary.Remove(remoteControlId);
								}
							}).Wait();
						}
					}
				}
				SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
				if (nestingToEditList != null)
				{
					foreach (long nestingId2 in nestingToEditList)
					{
						long nestingId = nestingId2;
						IEntity nesting2 = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(nestingId, "_NESTING");
						if (nesting2 == null)
						{
							continue;
						}
						Task.Run(delegate
						{
							IErrorMessageList errorMessageList = null;
							// An entity whose type key is the sequenced one is first restored to a
							// plain nesting and fetched again; if that second fetch finds nothing,
							// no edit is sent.
							if (nesting2.EntityType.Key == "_SEQUENCED_NESTING")
							{
								IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
								nestingManager.RestoreToCutNesting(nesting2.DefaultValue, workshopManager, ref errorMessageList);
								if (errorMessageList != null && errorMessageList.Count > 0)
								{
									string error = string.Join(Environment.NewLine, errorMessageList.Select((IErrorMessage item) => item.Message));
									RaiseSolrozoCAMError(error);
								}
								nesting2 = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(nestingId, "_NESTING");
							}
							if (nesting2 != null)
							{
								IRemoteControlId remoteControlId = remoteControl.EditSequencedNesting(nesting2, ref errorMessageList);
								Log.WriteLog(LogEventType.INFO, $"Edit sequence Remote Id : {remoteControlId}", "");
								result &= RemoteActionCompleted(remoteControlId, errorMessageList);
								if (result)
								{
									nestingToExport.Add(nestingId);
									if (!_createdNestingDictionary.TryGetValue(remoteControlId, out var _))
									{
										result = false;
										return;
									}
									_createdNestingDictionary.Remove(remoteControlId);
								}
							}
						}).Wait();
					}
				}
				// The message handler is attached only for the duration of the export, so messages
				// raised while exporting reach this class's subscribers.
				nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
				nestingManager.ExportDocumentList(nestingToExport);
				nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
			}
			Log.WriteLog(LogEventType.INFO, $"SendToPathFinder::success:{result}", "");
		}
		else
		{
			result = false;
			string obj = SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_NOT_INITIALIZE;
			RaiseSolrozoCAMError(obj);
			Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CANNOT_SEND_TO_PATH_FINDER + obj, "");
		}
		return result;
	}

	/// <summary>
	/// Restores every sequenced nesting under agiName to a plain nesting, reports an already
	/// running doc viewer process, and sends the batch to the workshop. A WpmTaskException is
	/// logged and raised as an error, and the method then returns false.
	/// </summary>
	public bool SendToDocViewer(string agiName, long waitForExit = 0L)
	{
		Log.WriteLog(LogEventType.INFO, $"SendToDocViewer::agiName:{agiName}", "");
		bool result = false;
		if (connected)
		{
			m_ErrorMessageList = new ConcurrentBag<string>();
			try
			{
				SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
				// Only nestings at the Sequenced stage are considered; an entity whose type key is
				// not the sequenced one is left untouched.
				List<long> list = nestingManager.FindNestingRefList(agiName, Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Sequenced);
				if (list != null && list.Count > 0)
				{
					foreach (long ct in list)
					{
						long myNestingRef = ct;
						IEntity toSequenceEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(myNestingRef, "_NESTING");
						if (toSequenceEntity != null)
						{
							Task.Run(delegate
							{
								IActcutWorkshopManager workshopManager = null;
								IErrorMessageList errorMessageList = null;
								if (toSequenceEntity.EntityType.Key == "_SEQUENCED_NESTING")
								{
									workshopManager = ActcutWorkshopManager.Create();
									nestingManager.RestoreToCutNesting(toSequenceEntity.DefaultValue, workshopManager, ref errorMessageList);
									if (errorMessageList != null && errorMessageList.Count > 0)
									{
										string error = string.Join(Environment.NewLine, errorMessageList.Select((IErrorMessage item) => item.Message));
										RaiseSolrozoCAMError(error);
									}
								}
							}).Wait();
						}
					}
				}
				CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
				// The doc viewer's process id is reported only if the process is already running
				// at this point; 0 means none was found and no event is raised.
				int docViewerProcessId = Process.GetProcessesByName(SolrozoCamConstants2V401R1.WindowsProcess.WORKSHOP_DOC_VIEWER).FirstOrDefault()?.Id ?? 0;
				if (docViewerProcessId != 0)
				{
					RaiseSolrozoCAMStarted(docViewerProcessId);
				}
				nestingManager.DocViewerCompleted += RaiseSolrozoMessageEvent;
				// The token source is never canceled here, so the call runs to its own completion
				// while DocViewerCompleted messages are forwarded.
				nestingManager.SendToWorkShop(agiName, cancellationTokenSource.Token);
				result = !_isConsoleOpen;
				nestingManager.DocViewerCompleted -= RaiseSolrozoMessageEvent;
				Log.WriteLog(LogEventType.INFO, $"SendToDocViewer::autoMode::{result}", "");
			}
			catch (WpmTaskException ex)
			{
				string obj = SolrozoCamConstants2V401R1.GlobalMessages.CANNOT_SEND_TO_DOC_VIEWER + Environment.NewLine + ex.Message;
				Log.WriteLog(ex, obj, "", false);
				RaiseSolrozoCAMError(obj);
				Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CANNOT_SEND_TO_DOC_VIEWER_FROM_COM_API + obj, "");
			}
		}
		else
		{
			result = false;
			string text = SolrozoCamConstants2V401R1.GlobalMessages.REMOTE_CONTROL_NOT_INITIALIZE;
			RaiseSolrozoCAMError(text);
			Log.WriteLog(LogEventType.INFO, SolrozoCamConstants2V401R1.GlobalMessages.CANNOT_SEND_TO_DOC_VIEWER_FROM_COM_API + text, "");
		}
		return result;
	}

	public bool OpenDrafterTube(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoTube, string emfFile)
	{
		throw new NotSupportedException("OpenDrafterTube");
	}

	public bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
	{
		throw new NotSupportedException("OpenNestingTube");
	}

	/// <summary>
	/// Builds the start parameters and initialises the remote control once; on success it
	/// subscribes all response handlers. It returns false on a failed Init, on any exception, or
	/// when Init was already attempted earlier.
	/// </summary>
	private bool InitRemoteControl()
	{
		SolrozoCamUtil solrozoCamUtil = new SolrozoCamUtil();
		Log.WriteLog(LogEventType.INFO, "InitRemoteControl::start", "");
		IRemoteControlParamList remoteControlParamList = new RemoteControlParamList();
		// Any unit other than millimetres selects the inch setting; the language comes from
		// GetLanguageCode.
		string value = ((Param.Unite != ValvoNia.Base.Enums.Unite.Mm) ? SolrozoCamConstants2V401R1.ACTCUT_INCH : SolrozoCamConstants2V401R1.ACTCUT_MILLIMETERS);
		string text = GetLanguageCode(Variables.Langue);
		remoteControlParamList.AddParam(new RemoteControlParam(SolrozoCamConstants2V401R1.ACTCUT_IMPORT_PATH, "CURRENT_WORKING_DXF", value));
		remoteControlParamList.AddParam(new RemoteControlParam(SolrozoCamConstants2V401R1.ACTCUT_IMPORT_PATH, "CURRENT_WORKING_DXF_LANGUAGE", text));
		bool result = false;
		try
		{
			// The context's user id is set before Init so the remote side starts with the chosen
			// user.
			SolrozoCamHelper.ToContext(_solrozoCamContext.Context).UserId = _solrozoCamUser.Id;
			if (!_remoteControlInitialized)
			{
				string returnError = null;
				result = _remoteControl.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), solrozoCamUtil.SolrozoCamBinPath, remoteControlParamList, ref returnError);
				// Marked before checking the result, so a failed Init is not repeated on later
				// connection attempts.
				_remoteControlInitialized = true;
				if (!result)
				{
					ErrorMessageList.Add(returnError);
					Log.WriteLog(LogEventType.ERROR, "Can't initialize remote control " + returnError, "");
				}
				else
				{
					ConfigureRemoteControl();
				}
			}
		}
		catch (Exception ex)
		{
			Log.WriteLog(ex, "Can't initialize remote control ", "", false);
			// Only a MissingMethodException is raised to subscribers with instructions; other
			// exceptions are logged only.
			if (ex is MissingMethodException)
			{
				string error = $"ACTcut is running with MissingMethodException, Please close/crash all ACTcut window and run {SolrozoCamConstants2V401R1.GlobalMessages.IN_OUT}";
				RaiseSolrozoCAMError(error);
				result = false;
			}
		}
		Log.WriteLog(LogEventType.INFO, $"InitRemoteControl::success:{result}", "");
		return result;
	}

	/// <summary>
	/// Each subscription here has a matching removal in DisposeRemoteControl, and any handler added
	/// to one list must be added to the other.
	/// </summary>
	private void ConfigureRemoteControl()
	{
		if (_remoteControl == null)
		{
			return;
		}
		_remoteControl.OnConnectedStatusEvent += RemoteControl_OnConnectedStatusEvent;
		_remoteControl.OnEditResourceParameterEvent += HandleOnEditResourceParameterEvent;
		_remoteControl.OnCreateNestingEvent += HandleOnCreateNestingEvent;
		_remoteControl.OnEditOffcutEvent += HandleOnEditOffcutEvent;
		_remoteControl.OnEditNestingEvent += HandleOnEditNestingEvent;
		_remoteControl.OnEditToolingNestingEvent += HandleOnEditToolingNestingEvent;
		_remoteControl.OnChangeUserEvent += HandleOnChangeUserEvent;
		_remoteControl.OnEditSequencedNestingEvent += HandleOnEditSequencedNestingEvent;
		_remoteControl.OnEditMachinablePartEvent += HandleOnEditMachinablePartEvent;
		_remoteControl.OnEditResourceEvent += HandleOnEditResourceEvent;
		// Sequence responses go to the sequenced-edit handler, which stores the dictionary entry
		// that SendToPathFinder requires.
		_remoteControl.OnSequenceNestingEvent += HandleOnEditSequencedNestingEvent;
	}

	private void DisposeRemoteControl()
	{
		if (_remoteControl == null)
		{
			return;
		}
		_remoteControl.OnConnectedStatusEvent -= RemoteControl_OnConnectedStatusEvent;
		_remoteControl.OnEditSequencedNestingEvent -= HandleOnEditSequencedNestingEvent;
		_remoteControl.OnChangeUserEvent -= HandleOnChangeUserEvent;
		_remoteControl.OnCreateNestingEvent -= HandleOnCreateNestingEvent;
		_remoteControl.OnEditNestingEvent -= HandleOnEditNestingEvent;
		_remoteControl.OnEditMachinablePartEvent -= HandleOnEditMachinablePartEvent;
		_remoteControl.OnEditOffcutEvent -= HandleOnEditOffcutEvent;
		_remoteControl.OnEditResourceEvent -= HandleOnEditResourceEvent;
		_remoteControl.OnEditResourceParameterEvent -= HandleOnEditResourceParameterEvent;
		_remoteControl.OnSequenceNestingEvent -= HandleOnEditSequencedNestingEvent;
	}

	/// <summary>
	/// Polls every 100 ms until RemoteControl_OnConnectedStatusEvent sets _pluginStarted, and
	/// returns true only after that.
	/// </summary>
	private bool WaitForConnection()
	{
		while (!_pluginStarted)
		{
			Thread.Sleep(100);
		}
		return true;
	}

	/// <summary>
	/// Blocks until the event handler for id removes it from _actionsDictionary, or until timeout
	/// ms have passed when timeout is above 0. It returns true when the handler answered and false
	/// on a null id or a timeout; the outcome of the remote action itself is not checked here.
	/// </summary>
	private bool RemoteActionCompleted(IRemoteControlId id, IErrorMessageList errorMessageList, int timeout = 0, string processName = null)
	{
		bool result = false;
		// A null id means the remote call was refused, so its error messages are copied into
		// ErrorMessageList and false is returned.
		if (id == null)
		{
			if (errorMessageList != null && errorMessageList.Count > 0)
			{
				foreach (IErrorMessage errorMessage in errorMessageList)
				{
					ErrorMessageList.Add(errorMessage.Message);
					Log.WriteLog(LogEventType.INFO, "Remote action error : " + errorMessage.Message, "");
				}
			}
			return result;
		}
		Task task = Task.Run(delegate
		{
			// The id is registered inside the task before polling; the handlers' TryRemove is what
			// ends the loop below.
			_actionsDictionary.TryAdd(id, id);
			int processId = 0;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			// Without a process name, the known main process id is reported. With a name, the
			// process is looked up and the lookup is retried in the loop until it is found.
			if (processName == null)
			{
				if (_solrozoCamProcessId != 0)
				{
					RaiseSolrozoCAMStarted(_solrozoCamProcessId);
				}
			}
			else
			{
				processId = Process.GetProcessesByName(processName).FirstOrDefault()?.Id ?? 0;
				if (processId != 0)
				{
					RaiseSolrozoCAMStarted(processId);
				}
			}
			bool timedOut = false;
			while (_actionsDictionary.TryGetValue(id, out var _) && !timedOut)
			{
				Thread.Sleep(500);
				TimeSpan timeSpan;
				if (timeout > 0)
				{
					timeSpan = stopwatch.Elapsed;
					if (timeSpan.TotalMilliseconds > (double)timeout)
					{
						timedOut = true;
					}
				}
				timeSpan = stopwatch.Elapsed;
				// Logs roughly once a minute: at 60.3 s, 60.3 % 60 = 0.3 rounds to 0, so the
				// message shows Round(60.3 / 60) = 1 minute; at 59.8 s the remainder 59.8 rounds
				// to 60 and nothing is logged.
				if (Math.Round(timeSpan.TotalSeconds % 60.0) == 0.0)
				{
					Log.WriteLog(LogEventType.INFO, string.Format(SolrozoCamConstants2V401R1.GlobalMessages.CONTINUE_PROCESSING, Math.Round(stopwatch.Elapsed.TotalSeconds / 60.0)), "", "");
				}
				if (processName != null && processId == 0)
				{
					processId = Process.GetProcessesByName(processName).FirstOrDefault()?.Id ?? 0;
					if (processId != 0)
					{
						RaiseSolrozoCAMStarted(processId);
					}
				}
			}
			// Only a timeout makes the result false; a handler that reported failure or
			// cancellation still yields true.
			result = !timedOut;
		});
		try
		{
			task.Wait();
		}
		catch (OperationCanceledException ex)
		{
			ErrorMessageList.Add(string.Format("The remote action was canceled : {0}", ex.Message));
			Log.WriteLog(ex, "The remote action was canceled", "", false);
		}
		return result;
	}

	/// <summary>
	/// Each handler records the outcome through HandleRemoteStopwatchResponse and then removes the
	/// id; that removal releases the caller waiting in RemoteActionCompleted.
	/// </summary>
	private void HandleOnChangeUserEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.AUTO_LOGIN, id, response);
		_actionsDictionary.TryRemove(id, out var _);
	}

	/// <summary>
	/// Fired by the remote control once its plugin is connected, and it releases WaitForConnection.
	/// </summary>
	private void RemoteControl_OnConnectedStatusEvent()
	{
		_pluginStarted = true;
	}

	private void HandleOnEditResourceParameterEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.EDIT_RESOURCE_PARAMETER, id, response);
		_actionsDictionary.TryRemove(id, out var _);
	}

	private void HandleOnEditResourceEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.EDIT_RESOURCE, id, response);
		_actionsDictionary.TryRemove(id, out var _);
	}

	private void HandleOnEditMachinablePartEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.EDIT_MACHINABLE_PART, id, response);
		_actionsDictionary.TryRemove(id, out var _);
	}

	private void HandleOnEditOffcutEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.EDIT_OFFCUT, id, response);
		_actionsDictionary.TryRemove(id, out var _);
	}

	/// <summary>
	/// The result is stored before TryRemove, so SendToNester finds the entry as soon as its wait
	/// ends. A success response that is not an IRemoteNestingResponse leaves no entry, which makes
	/// SendToNester return false.
	/// </summary>
	private void HandleOnCreateNestingEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.CREATE_NESTING, id, response);
		if (response.Status == RemoteStatus.SUCCESS)
		{
			if (response is IRemoteNestingResponse remoteNestingResponse && !_createdNestingDictionary.ContainsKey(id))
			{
				_createdNestingDictionary.Add(id, remoteNestingResponse);
			}
		}
		else if (response.Status == RemoteStatus.CANCELED)
		{
			// A cancel stores a null value, so the caller sees the action as finished but has no
			// nesting ids to rename or export.
			_createdNestingDictionary.Add(id, null);
		}
		_actionsDictionary.TryRemove(id, out var _);
	}

	/// <summary>
	/// Same storage rule as the create handler; the stored response supplies the created and
	/// modified nesting lists read by SendToNester.
	/// </summary>
	private void HandleOnEditNestingEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.EDIT_SEQUENCED_NESTING, id, response);
		if (response.Status == RemoteStatus.SUCCESS)
		{
			if (response is IRemoteNestingResponse item)
			{
				_createdNestingDictionary.Add(id, item);
			}
		}
		else if (response.Status == RemoteStatus.CANCELED)
		{
			_createdNestingDictionary.Add(id, null);
		}
		_actionsDictionary.TryRemove(id, out var _);
	}

	private void HandleOnEditToolingNestingEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.EDIT_TOOLING_NESTING, id, response);
		_actionsDictionary.TryRemove(id, out var _);
	}

	/// <summary>
	/// Success and cancel both store a null entry, because the callers of sequence and sequenced
	/// edit only check that an entry exists.
	/// </summary>
	private void HandleOnEditSequencedNestingEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.EDIT_SEQUENCED_NESTING, id, response);
		if (response.Status == RemoteStatus.SUCCESS || response.Status == RemoteStatus.CANCELED)
		{
			_createdNestingDictionary.Add(id, null);
		}
		_actionsDictionary.TryRemove(id, out var _);
	}

	private void HandleOnSequenceNestingEvent(IRemoteControlId id, IRemoteResponse response)
	{
		HandleRemoteStopwatchResponse(SolrozoCamConstants2V401R1.RemoteActions.SEQUENCE_NESTING, id, response);
		_actionsDictionary.TryRemove(id, out var _);
	}

	/// <summary>
	/// Writes one log line and one ErrorMessageList entry for success, cancel or failure; only a
	/// failure also copies each message of the response's own error list.
	/// </summary>
	private void HandleRemoteStopwatchResponse(string actionName, IRemoteControlId id, IRemoteResponse response)
	{
		if (response.Status == RemoteStatus.SUCCESS)
		{
			Log.WriteLog(LogEventType.INFO, string.Format(SolrozoCamConstants2V401R1.GlobalMessages.ACTION_ACTCUT_SUCCESSFUL, id, actionName), "", "");
			ErrorMessageList.Add(string.Format(SolrozoCamConstants2V401R1.GlobalMessages.ACTION_ACTCUT_SUCCESSFUL, id, actionName));
			return;
		}
		if (response.Status == RemoteStatus.CANCELED)
		{
			Log.WriteLog(LogEventType.INFO, string.Format(SolrozoCamConstants2V401R1.GlobalMessages.ACTION_ACTCUT_CANCELED, id, actionName), "", "");
			ErrorMessageList.Add(string.Format(SolrozoCamConstants2V401R1.GlobalMessages.ACTION_ACTCUT_CANCELED, id, actionName));
			return;
		}
		Log.WriteLog(LogEventType.INFO, string.Format(SolrozoCamConstants2V401R1.GlobalMessages.ACTION_ACTCUT_FAILED, id, actionName), "", "");
		ErrorMessageList.Add(string.Format(SolrozoCamConstants2V401R1.GlobalMessages.ACTION_ACTCUT_FAILED, id, actionName));
		if (response.ErrorMessageList.Count > 0)
		{
			foreach (IErrorMessage errorMessage in response.ErrorMessageList)
			{
				Log.WriteLog(LogEventType.INFO, "Add the Error message : " + errorMessage.Message, "");
				ErrorMessageList.Add(errorMessage.Message);
			}
		}
	}

	/// <summary>
	/// Unsubscribes the handlers after the base dispose, and closes the remote side only if it was
	/// connected and its plugin had started; exceptions from Close are ignored.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
		DisposeRemoteControl();
		if (_connected && _pluginStarted && _remoteControl != null)
		{
			try
			{
				_remoteControl.Close();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Builds the data for a new nesting from the ordered stock plates, the machine, the parts and
	/// the first part's material. It returns null as soon as any input is missing, and then no
	/// nesting is created.
	/// </summary>
	private RemoteCreateNestingData GetRemoteCreateNestingData(List<long> partToProduceRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates)
	{
		if (stockPlates == null || stockPlates.Count == 0)
		{
			return null;
		}
		// Plates are grouped by priority in ascending order, with a null priority counted as 9999
		// so it comes last. Within a group the order is Remnant, LONG_PLATE, Scrap, Standard and
		// then any other type, each sorted by length and then width. For example, priority 1
		// Standard 3000×1500 and Remnant 1000×500 plus an unprioritised Scrap plate give Remnant,
		// Standard, Scrap.
		List<StockPlate> list = (from plt in stockPlates
			orderby plt.Priority ?? 9999
			group plt by plt.Priority ?? 9999).SelectMany(delegate(IGrouping<int, StockPlate> groupPlt)
		{
			List<StockPlate> orderedStockPlates = new List<StockPlate>();
			orderedStockPlates.AddRange(FilterAndSortStockPlates(groupPlt.ToList(), (StockPlate dorrevikPlt) => dorrevikPlt.StockType == StockType.Remnant));
			orderedStockPlates.AddRange(FilterAndSortStockPlates(groupPlt.ToList(), (StockPlate dorrevikPlt) => dorrevikPlt.StockType == StockType.LONG_PLATE));
			orderedStockPlates.AddRange(FilterAndSortStockPlates(groupPlt.ToList(), (StockPlate dorrevikPlt) => dorrevikPlt.StockType == StockType.Scrap));
			orderedStockPlates.AddRange(FilterAndSortStockPlates(groupPlt.ToList(), (StockPlate dorrevikPlt) => dorrevikPlt.StockType == StockType.Standard));
			// The last filter takes every plate of the group not already added, so plates of other
			// stock types are kept rather than dropped.
			orderedStockPlates.AddRange(FilterAndSortStockPlates(groupPlt.ToList(), (StockPlate dorrevikPlt) => !orderedStockPlates.Any((StockPlate o) => o.Id == dorrevikPlt.Id)));
			return orderedStockPlates;
		}).ToList();
		SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(_solrozoCamContext);
		List<long> solrozoCamStockPlateRefList = solrozoCamStockManager.GetSolrozoCamStockPlateRefList(list);
		if (solrozoCamStockPlateRefList == null || solrozoCamStockPlateRefList.Count == 0)
		{
			return null;
		}
		IEnumerable<IEntity> entityListFromGuid = solrozoCamStockManager.GetEntityListFromGuid(solrozoCamStockPlateRefList);
		if (entityListFromGuid == null || entityListFromGuid.Count() == 0)
		{
			return null;
		}
		Actcut.ResourceManager.ICutMachine val = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(_solrozoCamContext).GetCutMachine(((SolrozoCamBaseModel)solrozoCamCuttingMachine).Id));
		if (val == null)
		{
			return null;
		}
		IEnumerable<IEntity> remoteCreateNestingPartEntityList = GetRemoteCreateNestingPartEntityList(partToProduceRefList, solrozoCamCuttingMachine);
		if (remoteCreateNestingPartEntityList == null || remoteCreateNestingPartEntityList.Count() == 0)
		{
			return null;
		}
		// The material of the first part is used for the whole nesting, and the default cut
		// condition is chosen for that material on this machine.
		IEntity entity = remoteCreateNestingPartEntityList.First().GetFieldValueAsEntity("Manufacturing.raMaterial");
		if (entity == null)
		{
			return null;
		}
		IEntity defaultCondition = val.CutMachineInfo.GetDefaultCondition(entity);
		RemoteCreateNestingData remoteCreateNestingData = new RemoteCreateNestingData
		{
			Reference = agiName,
			CutMachineEntity = val.MachineEntity,
			CutConditionEntity = defaultCondition,
			MaterialEntity = entity
		};
		foreach (IEntity current in remoteCreateNestingPartEntityList)
		{
			remoteCreateNestingData.AddPart(current);
		}
		foreach (IEntity current2 in entityListFromGuid)
		{
			// A format entity is matched to a stock plate by comparing the plate id's text with
			// the entity's DefaultValue. A match passes the plate's quantity and four gaps, and an
			// unmatched format is added with the defaults.
			StockPlate val2 = list.FirstOrDefault((StockPlate plate) => plate.Id.ToString() == current2.DefaultValue);
			if (val2 != null)
			{
				remoteCreateNestingData.AddFormat(current2, val2.Quantity, val2.GapLeft, val2.GapRight, val2.GapTop, val2.GapBottom);
			}
			else
			{
				remoteCreateNestingData.AddFormat(current2);
			}
		}
		return remoteCreateNestingData;
	}

	/// <summary>
	/// Builds the edit data from the format entities of formatToUseRefList, the parts and the
	/// existing nestings, and returns null when there are no formats, no machine or no parts. The
	/// machine is checked only to exist and is not put into the data.
	/// </summary>
	private RemoteEditNestingData GetRemoteEditNestingData(List<long> partToProduceRefList, List<long> formatToUseRefList, SolrozoCamCuttingMachine solrozoCamCuttingMachine, IEnumerable<IEntity> nestingEntityList)
	{
		IEnumerable<IEntity> enumerable = GetRemoteEditNestingFormatEntityList(formatToUseRefList);
		if (enumerable == null || enumerable.Count() == 0)
		{
			return null;
		}
		if (SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(_solrozoCamContext).GetCutMachine(((SolrozoCamBaseModel)solrozoCamCuttingMachine).Id)) == null)
		{
			return null;
		}
		IEnumerable<IEntity> remoteCreateNestingPartEntityList = GetRemoteCreateNestingPartEntityList(partToProduceRefList, solrozoCamCuttingMachine);
		if (remoteCreateNestingPartEntityList == null || remoteCreateNestingPartEntityList.Count() == 0)
		{
			return null;
		}
		RemoteEditNestingData remoteEditNestingData = new RemoteEditNestingData();
		foreach (IEntity current in remoteCreateNestingPartEntityList)
		{
			remoteEditNestingData.AddPart(current);
		}
		foreach (IEntity current2 in enumerable)
		{
			remoteEditNestingData.AddFormat(current2);
		}
		foreach (IEntity current3 in nestingEntityList)
		{
			remoteEditNestingData.AddNesting(current3);
		}
		return remoteEditNestingData;
	}

	private IEnumerable<IEntity> GetRemoteEditNestingFormatEntityList(List<long> nestingToUseRefList)
	{
		SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(_solrozoCamContext);
		return solrozoCamStockManager.GetEntityListFromGuid(nestingToUseRefList);
	}

	private IEnumerable<IEntity> GetRemoteCreateNestingPartEntityList(List<long> partToProduceRefList, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
	{
		SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(_solrozoCamContext, solrozoCamCuttingMachine);
		return solrozoCamPartManager.GetEntityListFromGuid(partToProduceRefList);
	}

	/// <summary>
	/// Maps the UI language to the three-letter code passed as a start parameter; any language not
	/// listed falls back to "ENG".
	/// </summary>
	private string GetLanguageCode(Langue language)
	{
		string result = "ENG";
		switch (language)
		{
		case Langue.FRANCAIS:
			result = "FRA";
			break;
		case Langue.ANGLAIS:
			result = "ENG";
			break;
		case Langue.ALLEMAND:
			result = "GER";
			break;
		default:
			result = "ENG";
			break;
		case Langue.ESPAGNOL:
			result = "SPA";
			break;
		case Langue.PORTUGAIS:
			result = "BRA";
			break;
		case Langue.CHINOIS:
			result = "CHI";
			break;
		case Langue.COREEN:
			result = "KOR";
			break;
		case Langue.ITALIEN:
			result = "ITA";
			break;
		case Langue.JAPONAIS:
			result = "JAP";
			break;
		case Langue.RUSSE:
			result = "POR";
			break;
		case Langue.TURQUE:
			result = "TUR";
			break;
		case Langue.POLONAIS:
			result = "POL";
			break;
		case (Langue)23: // FIN (Finnish): another version's language, in no Langue member here (chosen value, as 080's)
			result = "FIN";
			break;
		}
		return result;
	}

	/// <summary>
	/// Passes a process id to every subscriber of SolrozoCAMStarted; with no subscribers nothing
	/// happens.
	/// </summary>
	protected void RaiseSolrozoCAMStarted(int processId)
	{
		_solrozoCamStartedEvent?.Invoke(processId);
	}

	/// <summary>
	/// Sends the nesting edit and hands its remote id and errors back through ref to SendToNester,
	/// which waits on that id. It returns true if EditNesting returns normally or throws a
	/// WpmTaskException with the single HResult tested below, and false for any other
	/// WpmTaskException.
	/// </summary>
	private bool EditAllNesting(List<long> partToProduceRefList, List<long> formatToUseRefList, SolrozoCamCuttingMachine solrozoCamCuttingMachine, IEnumerable<IEntity> nestingEntityList, ref IRemoteControlId remoteId, ref IErrorMessageList errorMessageList)
	{
		bool result = false;
		RemoteEditNestingData remoteEditNestingData = GetRemoteEditNestingData(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, nestingEntityList);
		try
		{
			remoteId = remoteControl.EditNesting(remoteEditNestingData, ref errorMessageList);
			result = true;
		}
		catch (WpmTaskException ex)
		{
			// Only this exact HResult is treated as success; remoteId then keeps its previous
			// value.
			if (ex.HResult == -2146233088)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns a deferred query of the plates that match the condition, ordered ascending by Length
	/// and then by Width; it runs only when enumerated, as AddRange does in
	/// GetRemoteCreateNestingData.
	/// </summary>
	internal static IEnumerable<StockPlate> FilterAndSortStockPlates(List<StockPlate> stockPlateList, Predicate<StockPlate> dorrevikCondition)
	{
		return from dorrevikPlt in stockPlateList
			where dorrevikCondition(dorrevikPlt)
			orderby dorrevikPlt.Length, dorrevikPlt.Width
			select dorrevikPlt;
	}
}
