/*
 * Holds three older DSTV import helpers, each marked obsolete as an error so that callers must use
 * PartImportHelper instead. PartImport runs a ProjectImportManager on the caller's background
 * worker form, relays its progress and log messages, and returns the manager's NoImport. The other
 * two methods have empty bodies.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Properties;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;

using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia.Cad;

using NormeLinbase;
using NormeLinbase.Data;
using NormeLinbase.Base;

using VelviLor;
using VelviLor.Licences;

using Jalvavel.Interfaces.SollaVio.API;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using Jalvavel.Interfaces.SollaVio.API.Requ;

using Jalvavel.Processes.Base;

using Jalvavel.Forms.Plm.Import.ImportManager;
using Jalvavel.Processes.Plm.DataSwitcher;
using Jalvavel.Interfaces.Plm.PartImport;

namespace Jalvavel.Interfaces.Job.SollaVio.ImpC
{
    public static class SollaVioCommonMethodsDSTV
    {
        /// <summary>
        /// Passing true to Obsolete makes any call a compile error. The options are fixed: default
        /// code page, automatic profile groups, no compare mode, and no drawing dispatching or
        /// drill checking.
        /// </summary>
        [Obsolete("Utiliser Jalvavel.Interfaces.Plm.PartImport.PartImportHelper.PartImport", true)]
        internal static int PartImport(Jalvavel.Forms.BackGroundWorkerForm bgwImport, int LNK_ID)
        {
            // Read options
            Jalvavel.Processes.Plm.Import.ImportManager.ProjectImportOptions options = new Jalvavel.Processes.Plm.Import.ImportManager.ProjectImportOptions()
            {
                CodePage = ValvoNia.Base.Enums.CodePage.Default,
                AutoSetProfileGroup = true,
                DataCompare = ValvoNia.Base.Enums.ProjectCompareMode.None,
                DrawingDispatching = false,
                DrillChecking = false,
                DrillCheckingGap = 0d,
            };

            ProjectImportManager importManager = new ProjectImportManager(bgwImport.Form, LNK_ID, options, null);

            importManager.SetBackGroundWorkerForm(bgwImport);

            // Forwards progress unchanged, so the worker's percentage and state follow the
            // manager's.
            importManager.ProgressChanged += delegate (object obj, ProgressChangedEventArgs args)
            {
                bgwImport.ReportProgress(args.ProgressPercentage, args.UserState);
            };

            // Each manager log line is indented by four spaces in the worker's log, so it reads as
            // a sub-entry.
            importManager.LogMessageAdded += delegate (object obj, Jalvavel.Processes.Plm.Import.LogMessageAddedEventArgs args)
            {
                bgwImport.AddLogMessage(string.Format("    {0}", args.LogMessage));
            };

            // Both handlers are attached before this call, so events raised once the import starts
            // reach the worker.
            importManager.StartImport();

            // Reads NoImport only after StartImport returns.
            return importManager.NoImport;
        }

        /// <summary>
        /// The body is empty, so a call here would do nothing.
        /// </summary>
        [Obsolete("Utiliser Jalvavel.Interfaces.Plm.PartImport.PartImportHelper.RefreshPartGeometries", true)]
        internal static void RefreshPartGeometries(Jalvavel.Forms.BackGroundWorkerForm bgwImport, int noImport)
        {
        }

        /// <summary>
        /// Also empty. The DoWorkEventArgs it takes is never touched, so nothing is reported back
        /// through it.
        /// </summary>
        [Obsolete("Utiliser Jalvavel.Interfaces.Plm.PartImport.PartImportHelper.ImportPartAndRefreshGeometry", true)]
        internal static void ImportPartAndRefreshGeometry(Jalvavel.Forms.BackGroundWorkerForm bgwImport, int LNK_ID, DoWorkEventArgs e)
        {
        }
    }
}
