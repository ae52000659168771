/*
 * Links the wrapper's blocking calls to the replies that the remote control object raises as
 * events. Ids of pending requests are kept in _dicSolrozoCamAwaitedReplies, and WaitForResponse
 * polls that dictionary until a response handler removes the id, the timeout passes or
 * ErrorTokenSource is cancelled. Each handler reports its reply through LogResponse into
 * ErrorMessageList, and the nesting handlers also store results in _dicSolrozoCamReplies for
 * callers to read. HandleConnectedStatus sets _noLicense, which WaitForConnection waits on and
 * Dispose checks before closing. Dispose calls UnsubscribeRemoteEvents to detach the handlers.
 */
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
	public partial class SolrozoCamUI
	{
		/// <summary>
		/// Detaches the reply handlers from _RemoteControl and returns at once when there is no
		/// control object. Dispose calls it before Close, so replies raised later no longer reach
		/// the handlers below.
		/// </summary>
		private void UnsubscribeRemoteEvents()
		{
			if (_RemoteControl == null)
			{
				return;
			}

			_RemoteControl.OnConnectedStatusEvent -= HandleConnectedStatus;
			_RemoteControl.OnChangeUserEvent -= HandleChangeUserResponse;
			_RemoteControl.OnEditResourceParameterEvent -= HandleEditResourceParameterResponse;
			_RemoteControl.OnEditResourceEvent -= HandleEditResourceResponse;
			_RemoteControl.OnEditMachinablePartEvent -= HandleEditMachinablePartResponse;
			_RemoteControl.OnEditOffcutEvent -= HandleEditOffcutResponse;
			_RemoteControl.OnCreateNestingEvent -= HandleCreateNestingResponse;
			_RemoteControl.OnEditNestingEvent -= HandleEditNestingResponse;
			_RemoteControl.OnSequenceNestingEvent -= HandleSequenceNestingResponse;
			// OnEditSequencedNestingEvent shares HandleSequenceNestingResponse with
			// OnSequenceNestingEvent, so both events are detached through that one handler.
			_RemoteControl.OnEditSequencedNestingEvent -= HandleSequenceNestingResponse;
			_RemoteControl.OnEditReferenceTubeEvent -= HandleEditReferenceTubeResponse;
			_RemoteControl.OnEditNestingTubeEvent -= HandleEditNestingTubeResponse;
			_RemoteControl.OnEditMachinableTubeEvent -= HandleEditMachinableTubeResponse;
			_RemoteControl.OnEdit3DResourceParameterEvent -= HandleEdit3DResourceParameterResponse;
			_RemoteControl.OnEdit3DResourceInfoEvent -= HandleEdit3DResourceInfoResponse;
			_RemoteControl.OnEdit3DResourceEvent -= HandleEdit3DResourceResponse;
			_RemoteControl.OnEditResourceInfoEvent -= HandleEditResourceInfoResponse;
		}

		/// <summary>
		/// Blocks the calling thread until HandleConnectedStatus sets _noLicense; there is no time limit,
		/// so it never returns if the connection event never fires.
		/// </summary>
		private bool WaitForConnection()
		{
			while (!_noLicense)
			{
				// Polls every 100 ms.
				Thread.Sleep(0x64);
			}

			// Returns true in every case, because the loop only ends once _noLicense has been set.
			return true;
		}

		/// <summary>
		/// Returns true only when the id has left _dicSolrozoCamAwaitedReplies before cancellation
		/// or the timeout. A timeout of 0 disables the limit check, and processName is used only in
		/// the timeout message, which falls back to the id text when processName is null or empty.
		/// </summary>
		private bool WaitForResponse(IRemoteControlId id, IErrorMessageList errors, int timeout = 0, string processName = null)
		{
			bool result = false;

			// A null id means there is nothing to wait for. The errors passed in are copied to
			// ErrorMessageList and logged, and false is returned.
			if (id == null)
			{
				if (!(errors is null) && errors.Count > 0)
				{
					foreach (IErrorMessage iErrorMessage in errors)
					{
						ErrorMessageList.Add(iErrorMessage.Message);
						Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WARNING, "Add ErrorMessageList: " + iErrorMessage.Message, "", "");
					}
				}
			}
			else
			{
				// The wait runs on a pool task but the caller blocks on it; a request counts as
				// finished once a response handler has removed its id from _dicSolrozoCamAwaitedReplies, so every handler
				// below must call TryRemove or this loop only ends by timeout or cancellation.
				Task task = Task.Run(() =>
				{
					while (!ErrorTokenSource.IsCancellationRequested)
					{
						try
						{
							// A missing id means a handler has already removed it, and that counts
							// as success.
							if (!_dicSolrozoCamAwaitedReplies.TryGetValue(id, out IRemoteControlId _))
							{
								result = true;
								runtime = 0;
								return;
							}
						}
						catch (Exception ex)
						{
							Log.WriteLog(ex, "例外が発生しました", "", false);
							// On an exception the id is dropped from _dicSolrozoCamAwaitedReplies so that a later response
							// for it finds nothing pending.
							_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
							result = false;
							runtime = 0;
							return;
						}

						// The limit is checked against the shared runtime field. For timeout 30
						// and runtime 31, the message's second number is 10 - (31 - 30) = 9.
						if (timeout != 0 && runtime > timeout)
						{
							_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
							ErrorMessageList.Add(String.Format("{0}処理がタイムアウトになりました。あと{1}秒ぶん待っても連動プラグインは処理を終了しません。", String.IsNullOrEmpty(processName) ? "ID:" + id.ToString() : processName, 10 - (runtime - timeout)));
							Log.WriteLog(ValvoNia.Base.Enums.LogEventType.ERROR, "処理タイムアウト:" + id, "", "");
							result = false;
							runtime = 0;
							return;
						}

						// Checks once per second, so a removed id can take up to about a second to
						// be noticed.
						Thread.Sleep(0x3E8);
					}

					// Reached only when cancellation ended the loop. The id is dropped so a late
					// reply finds nothing pending, and false is returned.
					_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
					ErrorMessageList.Add("処理が中断されました");
					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.ERROR, "処理が中断されました");
					result = false;
					runtime = 0;
				});

				try
				{
					// result is a captured local that the task writes. It is read only after Wait
					// returns, so the caller sees the task's final value.
					task.Wait();
				}
				catch (OperationCanceledException ex)
				{
					ErrorMessageList.Add(String.Format("時間が掛かり過ぎている為一定時間が過ぎたら処理を終了します。連動プラグインは処理を継続しているので処理が終わるまで少し待って下さい。タイムアウト時間を延ばしてみて下さい。\r\n{0}", ex.Message));
					Log.WriteLog(ex, "待機処理中断失敗例外が発生しました", "", false);
				}
			}

			return result;
		}

		/// <summary>
		/// Each handler below first logs the reply, then does any storing, and removes the id last.
		/// That removal is what releases WaitForResponse, so a stored reply is already in
		/// _dicSolrozoCamReplies when the waiter returns.
		/// </summary>
		private void HandleChangeUserResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("ユーザー変更イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleConnectedStatus()
		{
			// This flag is read by WaitForConnection and by Dispose and is not reset in this code.
			_noLicense = true;
		}

		private void HandleEditResourceParameterResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("プレート編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditResourceResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("共用パーツ編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditMachinablePartResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("加工部品編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditOffcutResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("端材編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleCreateNestingResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("自動レイアウト始点ネストデータ作成イベントでエラーが発生しました。", id, response);
			if (response.Status == RemoteStatus.SUCCESS)
			{
				// Because of the ContainsKey check, a repeated success for the same id keeps the
				// response stored first. A success that is not an IRemoteNestingResponse stores
				// nothing.
				if (response is IRemoteNestingResponse value && !_dicSolrozoCamReplies.ContainsKey(id))
				{
					_dicSolrozoCamReplies.Add(id, value);
				}
			}
			else if (response.Status == RemoteStatus.CANCELED)
			{
				// A null entry records a cancelled nesting, so a reader of _dicSolrozoCamReplies can tell
				// cancellation apart from a request that has not answered yet.
				_dicSolrozoCamReplies.Add(id, null);
			}

			// The id is removed whatever the status, so failed replies also end the wait, with no
			// entry in _dicSolrozoCamReplies.
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditNestingResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("レイアウト編集ネストデータ作成イベントでエラーが発生しました。", id, response);
			if (response.Status == RemoteStatus.SUCCESS)
			{
				// A success that is not an IRemoteNestingResponse stores nothing, and the id is
				// still removed below.
				if (response is IRemoteNestingResponse value)
				{
					_dicSolrozoCamReplies.Add(id, value);
				}
			}
			else if (response.Status == RemoteStatus.CANCELED)
			{
				_dicSolrozoCamReplies.Add(id, null);
			}

			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleSequenceNestingResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("編集単一始点ネストデータ作成イベントでエラーが発生しました。", id, response);
			// Success and cancellation both store null here, so an entry only shows that the
			// request ended without an error status, not which of the two it was.
			if (response.Status == RemoteStatus.SUCCESS || response.Status == RemoteStatus.CANCELED)
			{
				_dicSolrozoCamReplies.Add(id, null);
			}

			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleExportGlobalVariablesResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("編集グローバル変数エクスポートイベントでエラーが発生しました。", id, response);
			// Only logs the reply and releases the waiter. No result is stored.
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditGlobalVariablesResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("グローバル変数編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditReferenceTubeResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("基準管編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditNestingTubeResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("加工管レイアウト編集ネストデータ作成イベントでエラーが発生しました。", id, response);
			if (response.Status == RemoteStatus.SUCCESS)
			{
				if (response is IRemoteNestingResponse value)
				{
					// Stores the nesting result for a tube layout edit the same way
					// HandleEditNestingResponse does for sheets, with null marking cancellation.
					_dicSolrozoCamReplies.Add(id, value);
				}
			}
			else if (response.Status == RemoteStatus.CANCELED)
			{
				_dicSolrozoCamReplies.Add(id, null);
			}

			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditMachinableTubeResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("加工管部品編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEdit3DResourceParameterResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("三次元型鋼編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEdit3DResourceInfoResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("三次元型鋼情報編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEdit3DResourceResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("三次元型鋼パラメータ編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		private void HandleEditResourceInfoResponse(IRemoteControlId id, IRemoteResponse response)
		{
			LogResponse("型鋼情報編集イベントでエラーが発生しました。", id, response);
			_dicSolrozoCamAwaitedReplies.TryRemove(id, out IRemoteControlId _);
		}

		/// <summary>
		/// Every status adds at least one entry to ErrorMessageList, including success. eventName
		/// carries the event's message text, and only the error branch also copies the response's
		/// own error messages.
		/// </summary>
		private void LogResponse(string eventName, IRemoteControlId id, IRemoteResponse response)
		{
			if (response.Status == RemoteStatus.SUCCESS)
			{
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WARNING, String.Format("レスポンス実行終了ログ。イベント種類:{0} ID:{1}", eventName, id), "", "");
				ErrorMessageList.Add(String.Format("{0} ID:{1}", eventName, id));
			}
			else if (response.Status == RemoteStatus.CANCELED)
			{
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WARNING, String.Format("レスポンスキャンセルログ。イベント種類:{0} ID:{1}", eventName, id), "", "");
				// A cancellation entry gets a prefix so it can be told apart from success or error
				// entries with the same event text.
				ErrorMessageList.Add(String.Format("キャンセル:{0} ID:{1}", eventName, id));
			}
			else
			{
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WARNING, String.Format("レスポンスエラーログ。イベント種類:{0} ID:{1}", eventName, id), "", "");
				ErrorMessageList.Add(String.Format("{0} ID:{1}", eventName, id));
				// The response's messages are copied only when it has at least one. Each is both
				// logged and added after the summary line.
				if (response.ErrorMessageList.Count > 0)
				{
					foreach (IErrorMessage iErrorMessage in response.ErrorMessageList)
					{
						Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WARNING, "エラーメッセージ:" + iErrorMessage.Message, "", "");
						ErrorMessageList.Add(iErrorMessage.Message);
					}
				}
			}
		}

		/// <summary>
		/// Handlers are removed before Close so that no reply raised during shutdown reaches this
		/// object; Close is only tried when _isSolrozoCamStarted is set and a connection was seen, and any failure
		/// from it is ignored.
		/// </summary>
		public override void Dispose()
		{
			// base.Dispose runs before the handlers are detached and before Close is attempted.
			base.Dispose();
			UnsubscribeRemoteEvents();
			if (_isSolrozoCamStarted && _noLicense && _RemoteControl != null)
			{
				try
				{
					_RemoteControl.Close();
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
