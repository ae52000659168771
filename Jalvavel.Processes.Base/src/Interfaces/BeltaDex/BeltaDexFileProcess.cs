/*
 * Runs a BeltaDex conversion as an application process. OnRun first checks the arguments. When
 * only DataToProcess is given, it writes that text to a UTF-8 temp file and uses that file as the
 * input. It then builds a BeltaDexFile and converts it to a CAM file at TmpCamFilePath, with
 * file_OnMessage collecting any exceptions the converter reports into the run's result. The temp
 * file is removed whether the run completes or aborts.
 */
using Core = ValvoNia;
using ValvoNia.Base.Enums;
using VelviLor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jalvavel.Processes.Base.Interfaces.BeltaDex
{
    public class BeltaDexFileProcess : ApplicationProcess<BeltaDexFileProcessArgs, BeltaDexFileProcessResult>
    {
        #region Members
        /// <summary>
        /// Holds the run parameter once OnRun has checked that its Args are present.
        /// </summary>
        private RunParam<BeltaDexFileProcessArgs, BeltaDexFileProcessResult> param;
        private System.Data.Common.DbCommand dbCommand;
        /// <summary>
        /// Reset to null at the start of each run and created only when the first exception message
        /// arrives.
        /// </summary>
        private List<Exception> exceptions;
        #endregion

        #region Constructor
        public BeltaDexFileProcess()
        {
            TradStatus = false;
        }
        #endregion Constructor

        #region Public properties
        public override string Name { get { return AppsResources.BeltaDexName; } }
        public override string Text { get { return AppsResources.BeltaDexTitle; } }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns true and reports the cancellation when Cancel is set, also cancelling the
        /// database command when one is assigned.
        /// </summary>
        private bool CheckCancel()
        {
            if (Cancel)
            {
                OnLog(LogEventType.Information, Text + AppsResources.Cancelled, "");
                if (dbCommand != null)
                {
                    OnLog(LogEventType.Debug, "dbCommand Cancel()", "");
                    dbCommand.Cancel();
                }
                OnCancelled("");
                return true;
            }
            return false;
        }

        private void Init()
        {
            NbProcessed = 0;
        }
        #endregion

        #region Protected methods
        protected override void OnRun(RunParam<BeltaDexFileProcessArgs, BeltaDexFileProcessResult> param)
        {
            // This check is outside the try block, so missing Args throws before OnStarted and
            // neither completion nor abort is reported.
            if (param.Args == null)
                throw new ArgumentNullException("param.Args");
            else
                this.param = param;

            OnLog(LogEventType.Information, Text + " OnRun()", "");

            // Exceptions reported by the converter are collected in this list and copied into
            // Result below.
            exceptions = null;

            OnStarted(ValvoNia.Base.Traduction.TradWord(Resources.InitProcess));

            string tmpFilePath = null;

            try
            {
                Init();


                // With neither a path nor data, only a debug line is logged, nothing is converted,
                // and completion is still reported. With data only, the data goes to a temp file.
                // When a path is given, it is used and DataToProcess is ignored.
                if (string.IsNullOrWhiteSpace(param.Args.FilePath) && string.IsNullOrWhiteSpace(param.Args.DataToProcess))
                    OnLog(LogEventType.Debug, "param.Args.FilePath is null or empty", "");
                else if (string.IsNullOrWhiteSpace(param.Args.FilePath))
                {
                    tmpFilePath = System.IO.Path.GetTempFileName();

                    System.IO.File.WriteAllText(tmpFilePath, param.Args.DataToProcess, Encoding.UTF8);
                    // Replaces the caller's FilePath with the temp path, so after the run Args
                    // points to a file that has been deleted.
                    param.Args.FilePath = tmpFilePath;
                }


                if (!string.IsNullOrWhiteSpace(param.Args.FilePath))
                {
                    var file = new BeltaDexFile(param.Args.FilePath, param.Args.Options, param.Args.PartOptions);
                    // Subscribed before ConvertToCam so that messages raised during conversion
                    // reach file_OnMessage.
                    file.OnMessage += file_OnMessage;
                    
                    file.ConvertToCam(param.Args.TmpCamFilePath);

                    // Result is set only when at least one exception was reported, and it receives
                    // a copy of the list; otherwise param.Result is left untouched.
                    if (exceptions != null && exceptions.Count > 0)
                        param.Result = new BeltaDexFileProcessResult { Exceptions = new List<Exception>(exceptions) };
                    
                    file.OnMessage -= file_OnMessage;
                }

                // The temp file is deleted here on the success path, and in the catch block when
                // an exception is thrown. A failed delete is logged and
                // does not abort the run.
                if (!string.IsNullOrWhiteSpace(tmpFilePath))
                {
                    try
                    {
                        File.Delete(tmpFilePath);
                    }
                    catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex); }
                }

                OnLog(LogEventType.Debug, Text + " OnCompleted()", "");
                OnCompleted(ValvoNia.Base.Traduction.TradWord(Resources.ProcessCompleted));
            }
            catch (Exception ex)
            {
                // Mirrors the success path's temp-file cleanup, then reports the run as aborted
                // with the original exception.
                OnLog(ex, AppsResources.ProcessError + Text + "'");
                if (!string.IsNullOrWhiteSpace(tmpFilePath))
                {
                    try
                    {
                        File.Delete(tmpFilePath);
                    }
                    catch (Exception ex2) { ValvoNia.Base.Log.WriteLog(ex2); }
                }
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Messages that carry an exception are logged and also kept for the result. All other
        /// messages go to the log with their type, text and value.
        /// </summary>
        private void file_OnMessage(object sender, Core.Base.MessageEventArgs e)
        {
            if (e.Exception != null)
            {
                OnLog(e.Exception, "");
                if (exceptions == null)
                    exceptions = new List<Exception>();
                exceptions.Add(e.Exception);
            }
            else
                OnLog(e.Type, e.Message, e.Value);
        }
        #endregion
    }
}
