/*
 * Runs a send-to-production pass for one MEF id. OnRun stores the run parameters, InitAttributes
 * resets the per-run state and loads the first fabjob row for that id, and GetFabjobRowToSend may
 * call AddNoParentPce and CheckMefFile and then reload the row. The outcome goes into a
 * SendToProductionResult. Errors from a missing row and from the aborted-event handler are
 * gathered in _exceptions rather than thrown, then copied onto the result. InitAttributes reads
 * _param, so _param must be assigned first.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Fabjob;
using Jalvavel.Processes.Plm.InterfaceService;

// ReSharper disable once CheckNamespace
namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class PrepareSendToProduction : ApplicationProcess<SendToProductionArgs, SendToProductionResult>
    {
        private RunParam<SendToProductionArgs, SendToProductionResult> _param;
        private Fabjob_Row _fabjob;

        private UpdateMefParams _updateMefParams;

        /// <summary>
        /// InitAttributes creates this list afresh on each run and it is null until then, so
        /// OnAborted(object, AbortedEventArgs) must not fire before a run starts.
        /// </summary>
        private List<Exception> _exceptions = null;

        

        public PrepareSendToProduction()
        {
            TradStatus = false;
            CanCancel = false;
        }
        public override string Name { get; } = "lch|114510|Export Mef selected|112788";
        public override string Text { get; } = "lch|114539|Export Mef selected|112788";


        
        /// <summary>
        /// Returns false at once when Cancel is not set; otherwise it logs, raises OnCancelled and
        /// returns true so the caller can stop.
        /// </summary>
        private bool BreakIfCancelled()
        {
            if (Cancel == false) return false;

            OnLog(LogEventType.Debug, $"{Text}{"lch|114343|Export Mef selected|111242"}", "");
            OnCancelled("");
            return true;
        }

        private void InitAttributes()
        {
            _exceptions = new List<Exception>();

            NbProcessed = 0;

            _fabjob = Fabjob_Factory.GetForControl(_param.Args.MefId).GetFirst();
        }

       


        /// <summary>
        /// A null row is returned unchanged. The row is reloaded by MEF_ID after AddNoParentPce and
        /// again after CheckMefFile, so the caller gets the values those calls wrote rather than
        /// stale ones.
        /// </summary>
        Fabjob_Row GetFabjobRowToSend(Fabjob_Row fabjobRow)
        {
            bool added = false;
            if (fabjobRow != null)
            {
                if (fabjobRow.PCE_ERR_IMP.ToInt32() == 0 && fabjobRow.PCE_CHK != DBNull.Value)
                {
                    if (Param.ExportUncheckedPart == false)
                    {
                        AddNoParentPce(fabjobRow);
                        added = true;
                    }
                }

                // Runs whether or not the first block added anything; a PCE_CHK of 2 or a nonzero
                // PCE_ERR_IMP skips both the reload and the MEF check.
                if (fabjobRow.PCE_CHK.ToInt32() != 2)
                {
                    if (fabjobRow.PCE_ERR_IMP.ToInt32() == 0)
                    {
                        if (added)
                            fabjobRow = Fabjob_Factory.GetByMefId(fabjobRow.MEF_ID.ToInt32()).GetFirst();
                    
                        if (fabjobRow.MEF_CHECK.ToInt32() == 1)
                        {
                            CheckMefFile(fabjobRow);
                            fabjobRow = Fabjob_Factory.GetByMefId(fabjobRow.MEF_ID.ToInt32()).GetFirst();
                        }
                    }
                }
            }

           

            return fabjobRow;
        }



        private void OnAborted(object sender, AbortedEventArgs e)
        {
            _exceptions.Add(e.Exception);
        }

        private void OnWorkerInitializing(object sender, InitializingEventArgs e)
        {
            OnInitializing(e.StatusText);
        }

        protected override void OnRun(RunParam<SendToProductionArgs, SendToProductionResult> param)
        {
            if (param.Args == null)
                throw new ArgumentNullException("lch|111209|param.Args == null");

            _param = param;

            OnLog(LogEventType.Message, $"{Text}{"lch|111216| - Start - "}", "");
            OnStarted(Traduction.TradWord("lch|111106|Exporting session..."));

            
            try
            {
                OnInitializing(Traduction.TradWord("lch|111121|Analyzing file..."));

                InitAttributes();

                if (_fabjob != null)
                {
                    _fabjob = GetFabjobRowToSend(_fabjob);

                    // A cancel detected here returns before any result is built; otherwise the run
                    // falls through to building the result.
                    if (_fabjob != null && _fabjob.PCE_CHK.ToInt32() != 2 && _fabjob.PCE_ERR_IMP.ToInt32() != 1)
                    {
                        if (BreakIfCancelled())
                            return;
                    }
                }
                else
                {
                    _exceptions.Add(new Exception(Traduction.TradWord("lch|111160|Impossible de trouver les données dans la base de configuration")));
                }

                // An existing Result is kept as is, so its FabjobRow is not replaced by the row
                // just processed.
                if (_param.Result == null)
                    _param.Result = new SendToProductionResult(_fabjob);


                // Exceptions is assigned only when something was collected, so a newly created
                // result with no errors keeps it null.
                if (_exceptions != null && _exceptions.Count > 0)
                    _param.Result.Exceptions = new List<Exception>(_exceptions);

                OnLog(LogEventType.Message, $"{Text}{"lch|111159| - End - "}", "");
                OnCompleted(Traduction.TradWord("lch|111066|Completed"));
            }
            catch (Exception exception)
            {
                // Any exception from the steps above ends the run through the base OnAborted
                // overload instead of propagating.
                OnLog(exception, $"{"lch|111070|An error occured while "}{Text}{"lch|111075| : "}");
                OnAborted(exception);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _updateMefParams = null;
        }
    }
}
