/*
 * Runs the project export: after a license check, it prepares a ProjectExportObject for the
 * selected project and, when there are several drawings, asks whether to split the output by
 * drawing. It then writes the file and reports the outcome in a message box shown through
 * exportThreading.InvokMethod. Option handling follows the feedback export, holding a
 * ProjectExportOptions object that the host sets, reads or serializes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.WorkstationType;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Tornetor.ProjectExport
{
    public class ProjectExport : IProjectExport
    {
        public string Name =>
            "Tornetor Project";

        public bool HasOptions =>
            true;

        /// <summary>
        /// These are fixed answers to the host: no workstation list, no CAM creation and no mixed
        /// workstation types.
        /// </summary>
        public List<WsType> Workstations =>
            null;

        public bool CreateCAM =>
            false;

        public bool IsMixedWSType =>
            false;

        private FeatureInfo softProtect;
        private ProjectExportOptions options;
        private bool readOnly;


        public ProjectExport()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            options = new ProjectExportOptions();
        }


        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // Unlike ShowDialogOptions, an invalid license here shows an error message and returns
            // instead of throwing.
            if (!CheckLicense())
            {
                exportThreading.InvokMethod(delegate
                {
                    MessageBox.Show("Modulo non valido.", "Errore",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                return;
            }

            using (ProjectExportObject peo = new ProjectExportObject(exportFolderPath, options, parameters.SelectionId, exportThreading))
            {
                // If InitForProject returns false, Run returns without a message of its own.
                if (!peo.InitForProject())
                    return;

                using (FormProjectExportSelectManager fmSelect = new FormProjectExportSelectManager())
                {
                    // HasMultipleDrawings is set before Load, and the choice dialog is shown only
                    // when it is true; closing the dialog with any result other than OK stops the
                    // export.
                    fmSelect.HasMultipleDrawings = peo.HasMultiDrawings();

                    fmSelect.Load();

                    if (fmSelect.HasMultipleDrawings)
                    {
                        if (fmSelect.ShowDialog() != DialogResult.OK)
                            return;
                    }

                    // Option 1 means split by drawing; with a single drawing the dialog is
                    // skipped, so OptId is whatever the form holds after Load.
                    peo.splitByDrawing = fmSelect.OptId == 1; // Dividi Per Disegni
                }

                // The result of ExportToFile chooses between a success message and an error
                // message, and both are shown through exportThreading.
                if (peo.ExportToFile())
                    exportThreading.InvokMethod(delegate
                    {
                        MessageBox.Show("Esportazione avvenuta con successo",
                            "Ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                else
                    exportThreading.InvokMethod(delegate
                    {
                        MessageBox.Show("Errore in fase di esportazione",
                            "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
            }
        }

        public bool CheckLicense()
        {
            return (softProtect != null && softProtect.IsValid);
        }

        /// <summary>
        /// Falls back to default options when the XML does not yield a ProjectExportOptions.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ProjectExportOptions)) as ProjectExportOptions;

            if (options == null)
                options = new ProjectExportOptions();
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Null keeps the current options, and another LinkOptions type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ProjectExportOptions popt = options as ProjectExportOptions;

                if (popt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = popt;
            }
        }

        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult dlgResult = DialogResult.None;

            using (FormProjectExportOptionsManager fm = new FormProjectExportOptionsManager(options, readOnly))
            {
                fm.Load();
                dlgResult = fm.ShowDialog();
            }

            return dlgResult;
        }
    }
}
