/*
 * Export drives the simulation export link's option handling and its modal export dialog. The
 * constructor looks up the simulation feature licence. ShowFormExport first restores any options
 * saved in the link data. It then copies those options and the simulation tables from the export
 * parameters into an export form and shows that form modally. On OK it marks the parameters
 * Succeed and writes the options back into the link data; otherwise it marks them Aborted.
 * ShowDialogOptions, SetOptions, GetOptions and the serialize pair all work on the one
 * exportOptions instance. Both Run overloads throw, so this class only ever opens dialogs.
 */
#region

using System;
using ValvoNia.Base.Tools;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Link;
using System.Windows.Forms;
using ValvoNia.Base;

#endregion

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    public class Export : IFabJobSimulationExport
    {
        public bool HasOptions => true;
        public string Name => "STRING_SIMULATION_INTERFACE";

        /// <summary>
        /// Passed to the options form each time ShowDialogOptions opens it, so SetReadOnly only
        /// affects dialogs opened afterwards.
        /// </summary>
        private bool ReadOnly = false;

        private FormExportManager formExportM;
        private ExportOptions exportOptions;
        /// <summary>
        /// Remains null when Manager was not initialized at construction time, which makes
        /// CheckLicense return false for the life of this object.
        /// </summary>
        private FeatureInfo fiExportToSimulation;

        public Export()
        {
            if (Manager.Initialized)
            {
                fiExportToSimulation = Manager.CompleteFeatureInfoList[Features.TTSSimulationInterface];
            }

            exportOptions = new ExportOptions();
        }

        public void ShowFormExport(ILinkData linkData, ILinkExportParameters exParams)
        {
            if (CheckLicense() == false)
            {
                throw new ProtectException();
            }

            // Saved options replace exportOptions only when the link data holds some; otherwise
            // whatever was set through SetOptions or the defaults is used.
            if (CompareFunctions.NullOrDbNull(linkData.Options) == false)
            {
                DeserializeOptions(linkData.Options.ToString());
            }

            var simParams = exParams as FabJobSimulationExportParameters;

            formExportM = new FormExportManager();

            formExportM.Options = exportOptions;

            formExportM.CurrentPathViewMode = exportOptions.CurrentPathViewMode;
            formExportM.ExePath = exportOptions.ExePath;
            // The condition is evaluated as a whole before the ternary: with non-null parameters
            // and Silent true the preview is forced off; in every other case the saved
            // ShowsPreview is used.
            formExportM.ShowsPreview = !CompareFunctions.NullOrDbNull(simParams) && simParams.Silent ? false : exportOptions.ShowsPreview;
            formExportM.SendProtectServerName = exportOptions.SendProtectServerName;
            formExportM.Optimize = exportOptions.Optimize;
            formExportM.FilesPath = exportOptions.FilesPath;
            formExportM.ExistingMef = exportOptions.ExistingMef;
            formExportM.DeleteFiles = exportOptions.DeleteFiles;
            formExportM.SourcePPM = simParams.SourcePPM;
            formExportM.FabJobPiTable = simParams.FabJobPiTable;
            formExportM.NestBarTable = simParams.NestBarTable;
            formExportM.NestItemTable = simParams.NestItemTable;
            formExportM.NestDetViewTable = simParams.NestDetViewTable;
            formExportM.PttTable = simParams.PttTable;

            formExportM.Load();

            try
            {
                // A cancelled dialog records Aborted and returns before the options are
                // serialized, so the link data keeps its previous options.
                if (formExportM.ShowDialog() != DialogResult.OK)
                {
                    simParams.SimulationStatus = SimulationStatuses.Aborted;
                    return;
                }

                simParams.SimulationStatus = SimulationStatuses.Succeed;

                // Runs only on OK, storing the current exportOptions as serialized text so that
                // the next call's DeserializeOptions restores them.
                linkData.Options = SerializeOptions();
            }
            finally
            {
                // The finally block disposes the form on every exit: the OK path, the cancel path
                // and any exception thrown by ShowDialog.
                formExportM.Dispose();
            }
        }

        public void ShowFormImport(ILinkData linkData, ILinkImportParameters inParams)
        {
        }

        public void Dispose()
        {
        }

        #region IFabJobSimulationExport members

        public void Run(IExportThreadingManager exportThreading, string[] filePath, ILinkImportParameters parameters)
        {
            throw new Exception("NO_LAUNCHING_WITH_THIS_METHOD");
        }

        #endregion

        #region ILinkExport members

        public string GetFileFilter()
        {
            return "STRING_READY_EDICUT_FILE";
        }

        public void SetOptions(LinkOptions options)
        {
            // Passing null leaves the current options unchanged, and any LinkOptions that is not
            // an ExportOptions is rejected with an exception.
            if (options != null)
            {
                if (!(options is ExportOptions opt))
                {
                    throw new ArgumentOutOfRangeException();
                }

                exportOptions = opt;
            }
        }

        public LinkOptions GetOptions()
        {
            return exportOptions;
        }

        public DialogResult ShowDialogOptions()
        {
            if (CheckLicense() == false)
            {
                throw new ProtectException();
            }

            var drResult = DialogResult.None;

            // The using block disposes the options form before the dialog result is returned to
            // the caller.
            using (var fom = new FormExportOptionsManager(exportOptions, ReadOnly))
            {
                fom.Load();
                drResult = fom.ShowDialog();
            }

            return drResult;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(exportOptions);
        }

        public void DeserializeOptions(string xml)
        {
            // When the text does not yield an ExportOptions, the existing options are kept and no
            // error is raised.
            if (LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) is ExportOptions opt)
            {
                exportOptions = opt;
            }
        }

        public bool CheckLicense()
        {
            return fiExportToSimulation != null && fiExportToSimulation.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            ReadOnly = value;
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
