/*
 * Specializes the link import manager for CAM links. A result that carries GED descriptions goes
 * to a GED import process inside a progress form. Any other call opens the config-log dialog under
 * the link's user and keeps the import id and the contract and project elements it produced, for
 * GetImportId and the two properties. After an import with no result, the temporary CAM file and
 * DSTV folder are deleted unless debug mode is on.
 */
using System.IO;
using ValvoNia.Base;
using NormeLin.Base.Link;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using Jalvavel.Forms.Base;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Import.Objects
{
    public class LinkManagerCam : LinkImportManager
    {
		private Element _contractElement;
		private Element _projectElement;
        /// <summary>
        /// Starts at -1 and changes only after a config-log dialog has run, so a GED-only call
        /// leaves GetImportId returning -1.
        /// </summary>
        private int _importId = -1;

        public Element ContractElement
        {
            get { return _contractElement; }
        }

        public Element ProjectElement
        {
            get { return _projectElement; }
        }

        /// <summary>
        /// The base class receives the first row of the link looked up by lnkId.
        /// </summary>
        public LinkManagerCam(int lnkId)
            : base(Link_Factory.GetById(lnkId).GetFirst()) { }

        protected override void Import(ILinkImportResult result, bool restitution = false)
        {
            Link_Row linkRow = null;

            if (result != null)
            {
                // A non-null GedDescription ends the method here even when it is empty. With Count
                // 0 neither the GED process nor the dialog runs.
                if (result.GedDescription != null)
                {
                    if (result.GedDescription.Count > 0)
                    {
                        using (GedImportProcess sharedService = new GedImportProcess())
                        {
                            using (FormProcess form = new FormProcess(sharedService, true, false, false, false))
                            {
                                form.StartLogMode(false);
                                form.LogEnabled = true;
                                form.RunWorkerAsync(result.GedDescription);
                            }
                        }
                    }
                    return;
                }
            }

            // The current user is switched to the link's user while the dialog is open. The
            // finally block restores it, so a throwing dialog still puts the previous user back.
            int oldCurrentUserId = CurrentUser.ID;
            // linkRow stays null when linkData is another ILinkData type, but the dialog still
            // gets the link id.
            if (linkData is Link_Row) linkRow = (Link_Row)linkData;
            CurrentUser.ID = linkData.UserId;
            try
            {
                using (FormConfigLogManager formConfigLog = new FormConfigLogManager(linkData.Id, linkRow, result, null, restitution))
                {
                    formConfigLog.Load();
                    formConfigLog.ShowDialog();
                    _importId = formConfigLog.ImportId;
                    _contractElement = formConfigLog.ContractElement;
                    _projectElement = formConfigLog.ProjectElement;
                }
            }
            finally
            {
                CurrentUser.ID = oldCurrentUserId;
            }

            // The temporary files are removed only on this path; a config-log run that came with a
            // result keeps them.
            if (result == null)
            {
                if (!Variables.IsModeDebug)
                {
                    File.Delete(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName));
                    if (Directory.Exists(Path.Combine(Variables.TempDirectory, Variables.TempImportDstvFolder)))
                    {
                        Directory.Delete(Path.Combine(Variables.TempDirectory, Variables.TempImportDstvFolder), true);
                    }
                }
            }
        }

        /// <summary>
        /// Reports success unconditionally, whatever the dialog did.
        /// </summary>
        protected override bool GetStatus()
        {
            return true;
        }

        protected override int GetImportId()
        {
            return _importId;
        }
    }
}
