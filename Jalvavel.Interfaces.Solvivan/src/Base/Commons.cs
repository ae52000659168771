/*
 * Imports the parts of a production nesting integration through a PniPartsImporter while keeping a
 * background-worker form's progress bar and log in step. ImportParts checks its arguments, then
 * logs any part-level inner exceptions before the run starts. It builds the importer arguments
 * from the pni and the import options and hooks both importer events. It runs the importer and
 * logs each exception in the result. A cancel request seen during progress makes the method return
 * null instead of the result.
 */
using System;
using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Interfaces.Solvivan.JobImport;
using Jalvavel.Processes;
using System.Collections.Generic;
using System.Linq;
using ElnoRa;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Processes.Base;
using System.Linq.Expressions;

namespace Jalvavel.Interfaces.Solvivan.Base
{
  internal static class Commons
  {
    public static PniPartsImporterResult ImportParts(ProductionNestingIntegration pni, ImportOptions options, IBackGroundWorkerForm iBackgroundWorkerForm)
    {
      // Each null argument fails at once with ArgumentNullException, and the parameter name is
      // passed as the exception's parameter name.
      if (pni == null)
      {
        throw new ArgumentNullException($@"{nameof(pni)}");
      }

      if (options == null)
      {
        throw new ArgumentNullException($@"{nameof(options)}");
      }

      if (iBackgroundWorkerForm == null)
      {
        throw new ArgumentNullException($@"{nameof(iBackgroundWorkerForm)}");
      }

      // The progress handler sets this flag, and the return choice below reads it after Run has
      // finished.
      var canceled = false;
      using (var pniPartsCreator = new PniPartsImporter())
      {
        // If even one part carries inner exceptions, the log stays open and every part's entry is
        // written out after a blank separator line.
        if (pni.CNCParts.Any(cncPart => (cncPart.InnerExceptions != null)))
        {
          iBackgroundWorkerForm.LogModeAutoClose = false;
          IEnumerable<System.AggregateException> innerExceptions = pni.CNCParts.Select(cncPart => cncPart.InnerExceptions);
          iBackgroundWorkerForm.AddLogMessage(string.Empty);
          foreach (var innerException in innerExceptions)
          {
            iBackgroundWorkerForm.AddLogMessage(innerException);
          }
        }

        var pniPartsCreatorArgs = new PniPartsImporterArgs
        {
          Pni = pni,
          CreatePartsIfNoDSTV = options.CreatePartsIfNoDSTV,
          DstvOptions = options.dstvOption,
          Unit = options.Unit,
          NoDeleteTmpCamFileBefore = options.NoDeleteTmpCamFileBefore
        };
        // Cancellation is only polled here, so a cancel request takes effect only on the
        // importer's next progress report. That report is still logged after CancelProcess is
        // requested.
        pniPartsCreator.ProgressChanged += new ProgressChangedEventHandler((obj, args) =>
        {
          iBackgroundWorkerForm.ReportProgress(args.Percent, args.StatusText);
          if (iBackgroundWorkerForm.CancellationPending)
          {
            pniPartsCreator.CancelProcess();
            canceled = true;
          }            
          iBackgroundWorkerForm.AddLogMessage(string.Format(Traduction.TradWord("ProgressStatus"), args.StatusText));
        });

        // Any exception reported through Log is rethrown from inside the handler, so it surfaces
        // wherever the importer raises this event rather than being collected into the result.
        pniPartsCreator.Log += new LogEventHandler((object obj, LogEventArgs args) =>
        {
          if (args.Exception != null)
          {
            throw args.Exception;
          }
        });

        PniPartsImporterResult result = pniPartsCreator.Run(pniPartsCreatorArgs);
        // A null list and an empty list are treated alike: nothing is logged and the log may still
        // auto-close.
        if ((result.Exceptions != null) && (result.Exceptions.Count > 0))
        {
          iBackgroundWorkerForm.AddLogMessage(string.Empty);
          iBackgroundWorkerForm.LogModeAutoClose = false;
          foreach (var exception in result.Exceptions)
          {
            iBackgroundWorkerForm.AddLogMessage(string.Format(Traduction.TradWord("GenieExceptionError"), exception.Message));
          }
        }
        // When canceled, the result is dropped and null is returned, even though its exceptions
        // have already been logged above.
        if (!canceled)
        {
          return result;
        }
        else
        {
          return null;
        }

      }

    }
  }
}
