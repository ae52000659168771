/*
 * Holds the options, license, cancellation and certificate-matching parts of a background
 * fabrication-job import. MatchArrivalCertificate finds the job by name and loads, for that job's
 * MEF_ID, both element descriptions and fabdet rows. It matches each work-package entry to an
 * element row by project, drawing, assembly and part, then writes the entry's Wpn into LMF_CMT on
 * the fabdet row with the same LMF_ID. Options reach importOptions through SetOptions or
 * DeserializeOptions; ShowDialogOptions edits them and ShouldInclude reads FilterValidOnly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Data;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fabdet;
using Jalvavel.Forms.Base;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    public partial class Import : BackgroundImportNoFile, IFabricationJobImport
    {
        #region Private and Protected Members

        public override string Name => "Sp.Interfaces.SollaVio.API.FabJob.Import";

        /// <summary>
        /// Returns true only when the job exists, both lookups return rows and the save succeeds;
        /// entries with no matching element or fabdet row are skipped without making the call fail.
        /// </summary>
        private bool MatchArrivalCertificate(string immediateJobName, List<PartWorkPackageNumber> list)
        {
            // in order to match the ARI we would like from FSDISI, we need to know which JOB
            // we're interested in (the immediate job), which we already have.
            //
            // Then we need to know the CertificateNumber for a given assembly (see list).
            //
            // we already have fabdet_table in our import implementation, so we need to:
            // 1. find the fab_det mef_id that matches the immediate job name (```immediateJobName```).
            // 2. for every matching fabdet LMF_ID, set fabdet.LMF_CMT = CertificateNumber (from list).
            //
            // if no match exists, we do nothing.
            //

            var jobs = Fabjob_Factory.GetByNam(immediateJobName);

            if (jobs != null && jobs.Count != 0)
            {
                // Only the first job with this name is used, and its MEF_ID scopes both the
                // element lookup and the fabdet rows.
                var emefid = jobs[0].MEF_ID.ToInt32();
                var elements = SollavioAPIHelper.GetElementDescriptionInFabDet(emefid);
                var fabdet = Fabdet_Factory.GetByMefId(new List<int> { emefid });

                if (elements == null || elements.Rows.Count == 0)
                    return false;

                if (fabdet == null || fabdet.Count == 0)
                    return false;

                DataRow row = null;

                foreach (var item in list)
                {
                    var Project = item.Project;
                    var Part = item.Part;
                    var Assembly = item.Assembly;
                    var Drawing = item.Drawing;
                    var CertificateNumber = item.Wpn;

                    // DataTable filter on the four identifiers; each value is escaped so a quote
                    // cannot end the literal early, e.g. A'1 becomes 'A''1'.
                    var expression = $"ID1='{EscapeFilterValue(Project)}' AND ID2='{EscapeFilterValue(Drawing)}' AND ID3='{EscapeFilterValue(Assembly)}' AND ID4='{EscapeFilterValue(Part)}'";

                    try
                    {
                        // First() throws when nothing matches, and the catch turns that, or a bad
                        // filter, into null so this entry is skipped.
                        row = elements.Select(expression)?.ToList().First();

                    }
                    catch
                    {
                        row = null;
                    }

                    if (row != null)
                    {
                        expression = $"LMF_ID={row["LMF_ID"].ToInt32()}";

                        var fab_det = fabdet.SelectFirst(expression);

                        if (fab_det != null)
                        {
                            // A null or empty certificate clears the column with DBNull instead of
                            // storing an empty string.
                            fab_det.LMF_CMT = string.IsNullOrEmpty(CertificateNumber) ? DBNull.Value : (object) CertificateNumber;
                        }
                    }
                }

                try
                {
                    // A single save runs after all entries are processed, so a failure here
                    // discards the whole batch's result and returns false.
                    fabdet.FactorySave();
                }
                catch
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubling single quotes is the escape DataTable filter literals expect; null passes
            // through as null.
            return value?.Replace("'", "''");
        }

        private IEnumerable<fsresCNCData_PieceMarkCNCData> MyGetDSTVs(SollavioAPIHelper a, IEnumerable<string> b)
        {
            return a.GetDSTVs(b);
        }

        /// <summary>
        /// Either worker having a cancellation pending sets e.Cancel, so the DoWork handler is
        /// reported as cancelled, and returns true for the caller to stop.
        /// </summary>
        private bool SafeCheckCancellation(DoWorkEventArgs e)
        {
            var cancelled = false;

            if (bgwImport != null && bgwImport.CancellationPending ||
                backGroundWorkerPerso != null && backGroundWorkerPerso.CancellationPending)
            {
                e.Cancel = true;
                return true;
            }

            return cancelled;
        }

        #endregion

        #region IFabricationJobImport Members

        public override bool HasOptions
        {
            get { return true; }
        }

        public override DialogResult ShowDialogOptions()
        {
            // The license is checked before any dialog is built; without it ProtectException is
            // thrown.
            if (!CheckLicense())
                throw new ProtectException();

            var dialogResult = DialogResult.None;
            // The manager edits importOptions and honours readOnly; it is disposed once the dialog
            // closes.
            using (var manager = new FormImportOptionsManager(importOptions, readOnly))
            {
                manager.Load();
                dialogResult = manager.ShowDialog();
            }

            return dialogResult;
        }

        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var value = options as ImportOptions;
                // Options of another type are rejected, while null leaves the current options
                // untouched.
                if (value == null)
                    throw new ArgumentOutOfRangeException();
                importOptions = value;
            }
        }

        public override LinkOptions GetOptions()
        {
            return importOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(importOptions);
        }

        public override void DeserializeOptions(string xml)
        {
            importOptions = LinkDllLoader.Deserialize(xml, typeof (ImportOptions)) as ImportOptions;
            // A failed or mismatched deserialization falls back to default options, so
            // importOptions is not null after this call.
            if (importOptions == null)
                importOptions = new ImportOptions();
        }

        public override bool CheckLicense()
        {
            return sollaVioInterfaceFeatureInfo != null && sollaVioInterfaceFeatureInfo.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        private bool ShouldInclude(fsresGetProjectStatus_CutList a)
        {
            // Valid cut lists are always included; invalid ones only when FilterValidOnly is off.
            return a.IsValid || !importOptions.FilterValidOnly;
        }

        #endregion
    }
}
