/*
 * Runs a long operation as a subclass-defined step and reports its lifecycle through events. Run
 * sets up the thread name and culture, wraps the arguments in a RunParam, passes it to the
 * subclass's OnRun, and returns whatever result OnRun stored there. The subclass calls the
 * protected On* helpers to raise Started, progress, log, working and end events: OnStarted sets
 * the busy flag, and OnCompleted, OnCancelled and OnAborted clear it. Cancelling only sets a flag,
 * so OnRun has to poll Cancel itself.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.ExceptionServices;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Enums = ValvoNia.Base.Enums;
using Math = System.Math;
namespace Jalvavel.Processes
{
    public abstract class ApplicationProcess<TArgs, TResult> : IApplicationProcess<TArgs, TResult>, IApplicationProcess, IDisposable
    {
				private bool _isBusy;
				/// <summary>
				/// Starts true, so a process can be cancelled unless the subclass clears it.
				/// </summary>
				private bool _canCancel = true;
				private bool _cancel;
				private bool _tradStatus = true;
				private bool _closeOnEnd = true;
				/// <summary>
				/// The total and processed counts feed the automatic percentage in the progress
				/// helpers when no explicit percent is given.
				/// </summary>
				private int _nbTotal;
				private int _nbProcessed;
				private int _percent;
				private bool _logEnabled;

				public ApplicationProcess()
				{
				}

				#region -------------------------------------- Properties --------------------------------------
				public abstract string Name { get; }
				public virtual string Text => string.Empty;
				public bool CanCancel { get => _canCancel; protected set => _canCancel = value; }
				public bool Cancel => _cancel;
				public bool IsBusy => _isBusy;
				public bool TradStatus { get => _tradStatus; protected set => _tradStatus = value; }
				public bool CloseOnEnd { get => _closeOnEnd; protected set => _closeOnEnd = value; }
				public int NbProcessed { get => _nbProcessed; protected set => _nbProcessed = value; }
				public int NbTotal { get => _nbTotal; protected set => _nbTotal = value; }
				public int Percent { get => _percent; protected set => _percent = value; }
				public bool LogEnabled { get => _logEnabled; protected set => _logEnabled = value; }
				#endregion

				#region -------------------------------------- Events --------------------------------------

				public event StartedEventHandler Started;
				public event InitializingEventHandler Initializing;
				public event InitializedEventHandler Initialized;
				public event CompletedEventHandler Completed;
				public event CancelledEventHandler Cancelled;
				public event AbortedEventHandler Aborted;
				public event ProgressChangedEventHandler ProgressChanged;
				public event LogEventHandler Log;
				public event WorkingEventHandler Working;
				public event InvokeMethodEventHandler InvokeMethod;
				#endregion

				#region -------------------------------------- Methods --------------------------------------


				public TResult Run()
        {
            // default(TArgs) is null for reference types and zero or empty for value types, so
            // OnRun must accept that.
            return Run(default(TArgs));
        }


        public TResult Run(TArgs args)
        {
            try
            {
                // The thread gets the process name only when the helper returns an empty string
                // for its current name, so an already named thread keeps its name.
                if (ConversionFunctions.EmptySiNull(Thread.CurrentThread.Name) == string.Empty)
                {
                    Thread.CurrentThread.Name = Name;
                }

                // In this execution mode the language is forced to French before the culture is
                // applied.
                if (Variables.ExecutionMode == Enums.ExecutionMode.Programmation)
                {
                    Variables.Langue = Enums.Langue.FRANCAIS;
                }

                // Because the catch below is empty, a failure in any of these setup steps is
                // ignored and the run goes on with the current thread name, language and culture.
                Application.CurrentCulture = Variables.Culture;
            }
            catch
            {
            }
            // The param is created outside the try, so Run can still return param.Result after an
            // abort. That value is whatever OnRun stored before failing, or the default.
            var param = new RunParam<TArgs, TResult>(args);

            try
            {
                OnRun(param);
            }
            catch (Exception ex)
            {
                // With no Aborted subscriber, OnAborted rethrows, so the exception leaves Run
                // instead of returning a result.
                OnAborted(ex);
            }

            return param.Result;
        }


        public void CancelProcess()
        {
            OnCancel();
        }
        public virtual void Dispose()
        {
        }

        protected abstract void OnRun(RunParam<TArgs, TResult> param);

        protected virtual void OnCancel()
        {
            // Nothing here stops OnRun. The override or the running code must check Cancel and end
            // the run, for example through OnCancelled.
            _cancel = true;
        }

        /// <summary>
        /// A subscriber decides where and whether the delegate runs. Without a subscriber it runs
        /// at once on the calling thread.
        /// </summary>
        protected void OnInvokeMethod(MethodInvoker methodInvoker)
        {
            if (InvokeMethod != null)
            {
                InvokeMethod(this, new InvokeMethodEventArgs(methodInvoker));
            }
            else
            {
                methodInvoker.Invoke();
            }
        }

        protected void OnStarted(string statusText = "")
        {
            _isBusy = true;

            if (Started != null)
            {
                Started(this, new StartedEventArgs(statusText));
            }
        }

        protected void OnInitializing(string statusText = "")
        {
            if (Initializing != null)
            {
                Initializing(this, new InitializingEventArgs(statusText));
            }
        }

        protected void OnInitialized(string statusText = "")
        {
            if (Initialized != null)
            {
                Initialized(this, new InitializedEventArgs(statusText));
            }
        }

        protected void OnProgressChanged(int percent = -1
            , string statusText = ""
            , object userState = null)
        {
            // The default of -1 means the percentage is computed from the counters. Example: 3 of
            // 8 gives 37.5, which Math.Round's default to-even rounding makes 38, while 1 of 8
            // gives 12.5, which rounds to 12. A total of zero gives 0.
            if (percent == -1)
            {
                _percent = _nbTotal == 0 ? 0 : (int)Math.Round((double)_nbProcessed / _nbTotal * 100);
            }
            else
            {
                _percent = percent;
            }

            if (ProgressChanged != null)
            {
                ProgressChanged(this, new ProgressChangedEventArgs(_percent, statusText, userState));
            }
        }
        /// <summary>
        /// Computes the percentage like OnProgressChanged but marks the event args with
        /// ForceUpdate.
        /// </summary>
        protected void OnForceProgressChanged(int percent = -1
            , string statusText = ""
            , object userState = null)
        {
            if (percent == -1)
            {
                _percent = _nbTotal == 0 ? 0 : (int)Math.Round((double)_nbProcessed / _nbTotal * 100);
            }
            else
            {
                _percent = percent;
            }

            if (ProgressChanged != null)
            {
                ProgressChanged(this, new ProgressChangedEventArgs(_percent, statusText, userState) { ForceUpdate = true });
            }
        }
        /// <summary>
        /// Relays another source's progress args unchanged and keeps that source as sender. It does
        /// not touch the stored percentage.
        /// </summary>
        protected void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(sender, e);
            }
        }

        protected void OnCancelled(string statusText = "")
        {
            _isBusy = false;

            if (Cancelled != null)
            {
                Cancelled(this, new CancelledEventArgs(statusText));
            }
        }

        protected void OnAborted(Exception ex)
        {
            _isBusy = false;

            if (Aborted != null)
            {
                Aborted(this, new AbortedEventArgs(ex));
            }
            else
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace of the
                // exception raised inside OnRun.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        protected void OnLog(Enums.LogEventType type
            , string message = ""
            , string value = "")
        {
            // Each logging helper writes to the shared log under the process name before raising
            // Log, so entries are recorded even with no subscriber.
            ValvoNia.Base.Log.WriteLog(type, message, Name, value);

            if (Log != null)
            {
                Log(this, new LogEventArgs(type, message, value));
            }
        }

        protected void OnLogNow(Enums.LogEventType type
            , string message = ""
            , string value = "")
        {
            ValvoNia.Base.Log.WriteLog(type, message, Name, value);

            if (Log != null)
            {
                // Differs from OnLog only by passing true as the extra LogEventArgs argument.
                Log(this, new LogEventArgs(type, message, value, true));
            }
        }

        protected void OnLog(Enums.LogEventType type
            , string format
            , params object[] args)
        {
            // string.Format throws on a placeholder with no matching argument, before anything is
            // written or raised.
            string s = string.Format(format, args);
            ValvoNia.Base.Log.WriteLog(type, s, Name);

            if (Log != null)
            {
                Log(this, new LogEventArgs(type, s));
            }
        }

        /// <summary>
        /// Unlike the other overloads, this relay raises Log only and writes nothing to the shared
        /// log.
        /// </summary>
        protected void OnLog(object sender, LogEventArgs e)
        {
            if (Log != null)
            {
                Log(sender, e);
            }
        }

        protected void OnLog(Exception exception
            , string message = "")
        {
            ValvoNia.Base.Log.WriteLog(exception, message, Name, false);

            if (Log != null)
            {
                Log(this, new LogEventArgs(exception, message));
            }
        }

        protected void OnCompleted(string statusText = "")
        {
            _isBusy = false;

            if (Completed != null)
            {
                Completed(this, new CompletedEventArgs(statusText));
            }
        }
        protected void OnWorking(string statusText = "")
        {
            // Blank status text is not written to the trace log, but Working is still raised with
            // it.
            if (!string.IsNullOrWhiteSpace(statusText))
            {
                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.Trace, statusText, Name);
            }

            if (Working != null)
            {
                Working(this, new WorkingEventArgs(statusText));
            }
        }

        #endregion

        object IApplicationProcess.Run(object args)
        {
            // The null check has to come first, because the is-test is false for null. Null
            // therefore runs with default(TArgs) even when TArgs is a value type.
            if (args == null)
            {
                return Run();
            }
            else if (args is TArgs)
            {
                return Run((TArgs)args);
            }

            // Any non-null argument that is not a TArgs is rejected rather than converted.
            throw new InvalidCastException();
        }
    }
}
