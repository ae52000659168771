/*
 * Runs a part import for one link and, depending on the import manager's result, refreshes the 3D
 * geometries of the import it produced. ImportPartAndRefreshGeometries surrounds each stage with
 * log banners, calls PartImport to run the import through a project import manager, then passes
 * the returned import number to RefreshPartGeometries. Progress and log messages from both stages
 * are forwarded to the optional background worker form. Every use of that form is guarded, so with
 * no form the stages run without reporting. Cancellation is checked on the form after each stage
 * and reported through the DoWorkEventArgs.
 */
using Core = ValvoNia;
using Data = NormeLin;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using Jalvavel.Forms.Plm.Import.ImportManager;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.Import.ImportManager;
using System.ComponentModel;

namespace Jalvavel.Interfaces.Plm.PartImport
{
    public static class PartImportHelper
    {
        /// <summary>
        /// Returns the import number from PartImport, or -1 with e.Cancel set when the worker form
        /// reports a pending cancellation after the import or after the refresh; a cancellation
        /// after the import skips the refresh. e is only read when bgwImport is non-null and a
        /// cancellation is pending.
        /// </summary>
        public static int ImportPartAndRefreshGeometries(IBackGroundWorkerForm bgwImport, int lnkId, DoWorkEventArgs e, ILinkImportResult lnkImportResult = null)
        {
            if (bgwImport != null)
                bgwImport.AddLogMessage("");

            if (bgwImport != null)
                bgwImport.AddLogMessage("==================================");

            if (bgwImport != null)
                bgwImport.AddLogMessage(Traduction.TradWord("START UP GEARBOX") + "\r\n");

            if (bgwImport != null)
                bgwImport.AddLogMessage("==================================");

            if (bgwImport != null)
                bgwImport.AddLogMessage("");


            bool needNewRefresh3D;



            int noImport = PartImport(bgwImport, lnkId, out needNewRefresh3D, lnkImportResult);


            if (bgwImport != null)
                bgwImport.AddLogMessage("");

            if (bgwImport != null)
                bgwImport.AddLogMessage("==================================");

            if (bgwImport != null)
            {
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return (-1);
                }
            }

            // True only when the import manager's NeedRefresh3D was false, because PartImport
            // negates that flag.
            if (needNewRefresh3D)
            {
                if (bgwImport != null)
                    bgwImport.AddLogMessage("");

                if (bgwImport != null)
                    bgwImport.AddLogMessage("==================================");

                if (bgwImport != null)
                    bgwImport.AddLogMessage(Traduction.TradWord("START UP CAO") + "\r\n");

                if (bgwImport != null)
                    bgwImport.AddLogMessage("==================================");

                if (bgwImport != null)
                    bgwImport.AddLogMessage("");


                RefreshPartGeometries(bgwImport, noImport);

                if (bgwImport != null)
                    bgwImport.AddLogMessage("");

                if (bgwImport != null)
                    bgwImport.AddLogMessage("==================================");

                if (bgwImport != null)
                {
                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return (-1);
                    }
                }
            }
            return noImport;

        }



        /// <summary>
        /// Sets fixed import options, runs the import and returns the manager's NoImport, with
        /// needNewRefresh3D set to the negation of its NeedRefresh3D flag.
        /// </summary>
        public static int PartImport(IBackGroundWorkerForm bgwImport, int lnkId, out bool needNewRefresh3D, ILinkImportResult lnkImportResult = null)
        {

            ProjectImportOptions pio = new ProjectImportOptions();

            pio.Restitution = false;
            pio.DataCompare = ProjectCompareMode.Colorisation;
            pio.DrillCheckingGap = 0.0;
            pio.DrillChecking = false;
            pio.DrawingDispatching = false;

            pio.AutoSetProfileGroup = true;
            pio.CodePage = CodePage.Unknown;

            ProjectImportManagerBase importManager;


            // Outside service mode the forms-based manager is used and given the worker form; in
            // service mode the base manager runs without any form.
            if (ValvoNia.Base.Variables.ExecutionMode != Core.Base.Enums.ExecutionMode.Service)
            {
                importManager = new Jalvavel.Forms.Plm.Import.ImportManager.ProjectImportManager(bgwImport?.Control, lnkId, pio, lnkImportResult);
                ((Jalvavel.Forms.Plm.Import.ImportManager.ProjectImportManager)importManager).SetBackGroundWorkerForm(bgwImport);
            }
            else
            {
                importManager = new ProjectImportManagerBase(lnkId, pio, lnkImportResult);
            }

            // Both handlers are attached before StartImport so that progress and log messages
            // raised during the import reach the worker form; with no form they return at once.
            importManager.ProgressChanged += delegate (object obj, System.ComponentModel.ProgressChangedEventArgs args)
            {
                if (bgwImport == null)
                    return;
                bgwImport.ReportProgress(args.ProgressPercentage, args.UserState);
            };

            importManager.LogMessageAdded += delegate (object obj, LogMessageAddedEventArgs args)
            {
                if (bgwImport == null)
                    return;
                bgwImport.AddLogMessage("\r\n" + args.LogMessage);

            };

            // Run process
            importManager.StartImport();
            needNewRefresh3D = !importManager.NeedRefresh3D;
            return importManager.NoImport;
        }

        /// <summary>
        /// Refreshes 3D data at import level for the given import number and the current company,
        /// forwards progress, then logs the totals.
        /// </summary>
        public static void RefreshPartGeometries(IBackGroundWorkerForm bgwImport, int noImport)
        {
            Refresh3D newRefresh3D = new Refresh3D(ValvoNia.Base.Enums.Refresh3DPartLevel.Import, new int[] { noImport, CurrentCompany.ID }, Data.Cam3DUpdateToolingsSource.Undefined);

            newRefresh3D.ProgressChanged += delegate (object obj, Processes.ProgressChangedEventArgs args)
            {
                if (bgwImport == null)
                    return;
                bgwImport.ReportProgress(args.Percent, args.StatusText);
            };

            // Run process
            newRefresh3D.Run();

            if (bgwImport != null)
                bgwImport.AddLogMessage(Traduction.TradWord("3D geometries imported") + " : " + newRefresh3D.NbTotal.ToString());

            // The refreshed count is processed minus errors; for example, 10 processed with 2
            // errors logs 8.
            if (bgwImport != null)
                bgwImport.AddLogMessage(Traduction.TradWord("3D geometries refreshed") + " : " + (newRefresh3D.NbProcessed - newRefresh3D.NbError).ToString());


        }

    }
}
