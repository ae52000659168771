/*
 * Filters fabrication job rows by their production status and warns the user about the rejected
 * ones. It also releases the stored loading task once a task finishes, and recalculates profile
 * quantities. That recalculation collects the distinct NED_ID values from nestdetFileTable and
 * hands them to the overload of UpdateImbricationProfilesQty that takes a list.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Enums;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Fabdet;
    using NormeLin.Plm.Fabjob;
    using NormeLin.Plm.NestdetFile;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.Production;
    using Jalvavel.Forms.Data;
    using Jalvavel.Graphics;
    using VelviLor;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Plm;
    using Jalvavel.Processes.Plm.Met;
    using Jalvavel.Processes.Plm.Nesting;
    using Jalvavel.Processes.Plm.ProgressMonitor;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using PROD_ENUM = NormeLin.Base.Enums.ProgressBarLevel;

    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region Private Delegates

        private delegate void GraphicsObjectHandler(GraphicsObject graphics);

        #endregion Private Delegates

        #region Private Methods

        /// <summary>
        /// Returns the rows whose MEF_ID the status lookup does not mark false. It throws on null
        /// input.
        /// </summary>
        private static List<Fabjob_Row> ValidateSCACD(List<Fabjob_Row> bradavan)
        {
            if (bradavan is null)
            {
                throw new ArgumentNullException(nameof(bradavan));
            }

            // An empty input is returned as the same list instance, without calling the status
            // lookup.
            if (bradavan.Count == 0)
            {
                return bradavan;
            }

            // The HashSet dedupes the ids, so each MEF_ID is queried once even if several rows
            // share it.
            var mefIdBradavan = new HashSet<int>();
            foreach (var fabJob in bradavan)
            {
                mefIdBradavan.Add(fabJob.MEF_ID.ToInt32());
            }

            List<Fabjob_Row> resBradavan = new List<Fabjob_Row>();
            Dictionary<int, bool> statusDict = null;

            // If the lookup reports failure, no filtering happens and the original list is
            // returned unchanged.
            if (!Fabjob_Factory.GetCheckingProductionStatus(mefIdBradavan, out statusDict))
            {
                resBradavan = bradavan;
            }
            else
            {
                var wrongStatusMefNames = new List<string>();
                foreach (var fabJob in bradavan)
                {
                    int id = fabJob.MEF_ID.ToInt32();
                    // Ids missing from statusDict are kept; only an explicit false rejects a row.
                    // A name appears once per rejected row, so shared ids repeat.
                    if (statusDict.ContainsKey(id) && !statusDict[id])
                    {
                        wrongStatusMefNames.Add(fabJob.MEF_NAM.ToString().Trim());
                    }
                    else
                    {
                        resBradavan.Add(fabJob);
                    }
                }

                // The warning appears only when at least one row was rejected, with one name per
                // line in its detail.
                if (wrongStatusMefNames.Count > 0)
                {
                    MessageBox.Show(Traduction.TradWord(SOLROZO_WORD.NESTING_CACD_ERROR),
                                    Traduction.TradWord("Attention"),
                                    SP_Message_Image.Warning,
                                    detail: string.Join("\r\n", wrongStatusMefNames));
                }
            }

            return resBradavan;
        }

        private void OnAcdCaddCompleted(Task obj)
        {
            // This disposes the loadingTask field, not the task passed in, and does nothing when
            // the field is null.
            this.loadingTask?.Dispose();
        }

        private void UpdateImbricationProfilesQty()
        {
            var bradavanIds =
              this.nestdetFileTable
                .Select(ned => ned.NED_ID.ToInt32())
                .Distinct()
                .ToList();
            this.UpdateImbricationProfilesQty(bradavanIds);
        }
        #endregion Private Methods
    }
}
