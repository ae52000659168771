/*
 * Runs a SAP command, and when it fails with an error that SapHelperBase can decode, logs the
 * error and uses a modal arbitration dialog to ask the user whether to retry, ignore or cancel.
 * The dialog is built inside a delegate passed to the export threading manager's IMethodInvoker.
 * The retry and override flags that the delegate sets then drive the loop. Without an export
 * threading manager, no dialog is shown and a failing command returns false.
 */
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Processes.Base.Link;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  internal class SapRunner : IDisposable
  {
    /// <summary>
    /// May be null. Every use is guarded, so in that case the runner only executes commands, with
    /// no logging and no dialog.
    /// </summary>
    private IExportThreadingManager exportThreading;

    internal SapHelper SapHelper { get; private set; }

    internal SapRunner(IExportThreadingManager exportThreading, SapHelper sapHelper)
    {
      this.exportThreading = exportThreading;
      SapHelper = sapHelper;
    }

    /// <summary>
    /// Returns true when the action completes without an exception or the user chooses Ignore. It
    /// returns false on Cancel, on Abort, on any other dialog result, or when the exception cannot
    /// be decoded. hrSummary and hrError are optional builders for the dialog text.
    /// </summary>
    internal bool RunSapCommandAndHandleError(Action action, Func<string> hrSummary, Func<string, string> hrError, Action<string, string> resultOverride = null, bool resultExpected = false)
    {
      bool retry;
      bool isOdataError;
      bool hasOverriden = false;

      do
      {
        // The flags are reset on each pass, so a retried run that succeeds returns true.
        retry = false;

        isOdataError = false;
        hasOverriden = false;
        try
        {
          action();
        }
        catch (Exception odKo)
        {
          isOdataError = true;
          retry = false;

          var error = new System.Text.StringBuilder();

          // Only a decodable error leads to the dialog. Any other exception is logged raw and ends
          // the loop with false.
          if (SapHelperBase<ZIP_SRV_Entities>.DecodeExcep(odKo, error))
          {
            string summary = hrSummary == null ? null : hrSummary();
            string errorMessage = hrError == null ? null : hrError(error.ToString());

            exportThreading?.AddLogMessage(Traduction.TradWord("SAP error"));
            exportThreading?.AddLogMessage(errorMessage);

            if (exportThreading != null)
            {
              ((IMethodInvoker)exportThreading).InvokMethod(new MethodInvoker(delegate ()
              {
                FormSapErrorArbitrationManager w = new FormSapErrorArbitrationManager(summary, errorMessage, resultExpected);

                w.Load(); // forcément immédiat

                // Setting TopMost and then clearing it brings the owner window to the front
                // without keeping it above other windows.
                Form owner = (Form)exportThreading.Control.TopLevelControl;

                if (owner != null)
                {
                  owner.TopMost = true;
                }

                exportThreading.Control.BringToFront();

                if (owner != null)
                {
                  owner.TopMost = false;
                }

                var dialogResult = w.ShowDialog();

                switch (dialogResult)
                {
                  case DialogResult.Cancel:
                  case DialogResult.Abort:
                    retry = false;
                    break;
                  case DialogResult.Ignore:
                    hasOverriden = true;
                    retry = false;
                    // On Ignore, the user's override value and the current user name are passed to
                    // the caller.
                    resultOverride?.Invoke(w.ResultOverride, CurrentUser.Name);
                    break;
                  case DialogResult.Retry:
                    retry = true;
                    break;
                }

                w.Dispose();
              }));
            }

            // These checks read flags set inside the delegate, so they depend on InvokMethod
            // having run it before returning.
            if (retry)
            {
              exportThreading?.AddLogMessage(Traduction.TradWord("Retrying SAP command"));
            }
            else if (hasOverriden)
            {
              exportThreading?.AddLogMessage(Traduction.TradWord("SAP error ignored by user"));
            }
            else
            {
              exportThreading?.AddLogMessage(Traduction.TradWord("SAP command cancelled"));
            }
          }
          else
          {
            exportThreading?.AddLogMessage(error.ToString());
          }
        }
      } while (isOdataError && retry); // retry and no system error

      return !isOdataError || hasOverriden;
    }

    #region Dispose Manageent
    private bool disposedValue = false;

    /// <summary>
    /// Only records that disposal happened; neither SapHelper nor the threading manager is released
    /// here.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        disposedValue = true;
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    #endregion
  }
}
