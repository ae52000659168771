/*
 * ExportHelper checks the bars of one MEF in the database against the bars that a set of
 * simulations actually contains. It gathers the distinct bar ids from the root bars of every
 * batch, and any database bar that is not among them produces an Info message through the static
 * ReportProgress event. The check does not fail in that case. The collected ids are held in a
 * static list that is rebuilt on every call, so concurrent calls share and overwrite it.
 */
#region

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

#endregion

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    public static class ExportHelper
    {
        #region Event

        /// <summary>
        /// Backing delegate for the explicit add and remove accessors; it stays null until
        /// something subscribes.
        /// </summary>
        private static ProgressChangedEventHandler reportProgress;

        public static event ProgressChangedEventHandler ReportProgress
        {
            add => reportProgress += value;
            remove => reportProgress -= value;
        }

        #endregion
        #region Variables privées

        private static List<int> listBarsMef;

        #endregion
        #region Méthodes internes

        /// <summary>
        /// Throws if any context has other than exactly one fabrication job, or if no bar ids were
        /// collected at all; otherwise it always returns true, even when bars were left out.
        /// </summary>
        internal static bool AreAllBarsSimulated(List<SimContext> simulations, int mefId)
        {
            listBarsMef = new List<int>();

            var cmdAllBarsOfMef = ConnexionManager.PlmMain.GetCommand(Queries.MefAllBarList);
            ConnexionManager.PlmMain.AddParameter(cmdAllBarsOfMef, "@MefId", DbType.Int32, mefId);
            SP_DataTable dtAllBarsOfMef = null;
            // Fills dtAllBarsOfMef with the MEF's bars; its ItemId column is compared against the
            // collected ids below.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmdAllBarsOfMef, ref dtAllBarsOfMef, false);

            foreach (var context in simulations)
            {
                if (context.SimProject.FabricationJobs.Count != 1)
                    throw new NotImplementedException("THIS_CASE_IS_NOT_AVAILABLE_YET");

                FabricationJob fabJob = context.SimProject.FabricationJobs[0];

                foreach (Batch bat in fabJob.Batches)
                {
                    foreach (var rb in bat.RootBars)
                    {
                        var iBarId = rb.InternalBar.BarId.ToInt32(-1);

                        // Deduplicates bar ids, so a bar that appears in several batches or
                        // simulations is counted once.
                        if (listBarsMef.Contains(iBarId) == false)
                            listBarsMef.Add(iBarId);
                    }
                }
            }

            if (listBarsMef.Count <= 0)
                throw new Exception(Traduction.TradWord("MEF_DOESN'T_CONTAIN_ANY_EDI_BAR"));

            List<int> listBarsExcl = new List<int>();

            foreach (DataRow row in dtAllBarsOfMef.Rows)
            {
                var iRepId = row["ItemId"].ToInt32(0);

                if (listBarsMef.Contains(iRepId) == false)
                    listBarsExcl.Add(iRepId);
            }

            // Excluded bars only produce an Info message with progress 0; the caller is not told
            // which bars were excluded.
            if (listBarsExcl.Count > 0)
            {
                OnReportProgress(ProgressArgType.Info, 0, Traduction.TradWord("THIS_MEF_CONTAINS_NON-SIMULATABLE_BAR"));
            }
            
            return true;

        }

        #endregion

        #region Méthodes privées

        private static void OnReportProgress(ProgressArgType mResult, int nbFactors, string message)
        {
            // The sender is null because the method is static, and nbFactors is passed as the
            // ProgressPercentage of the event arguments.
            reportProgress?.Invoke(null, new ProgressChangedEventArgs(nbFactors, new ProgressArg(mResult, message)));
        }

        #endregion
    }
}
