/*
 * Export plug-in that turns one fabrication job into lines appended to SPOT.txt. Run checks the
 * license and reads the job id from FabricationJobExportParameters. It then queries drawings with
 * the configured Section, maps each row to a FileLine and writes the file into the export folder.
 * Options can be replaced through SetOptions or DeserializeOptions and are edited in place by
 * ShowDialogOptions.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fabjob;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Brinolor.JobExport;
using Jalvavel.Interfaces.Brinolor.JobExport.File;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Brinolor.JobExport
{
    public class JobExport : IFabricationJobExport
    {
        #region Variables

        private FeatureInfo softProtect;
        private ExportOptions options;
        private bool readOnly;

        #endregion

        #region Properties

        public bool HasOptions { get { return true; } }
        public string Name { get { return "Brinolor | Job Export"; } }

        #endregion

        #region Constructors

        public JobExport()
        {
            // The license feature is read only here; if the manager is not initialized yet,
            // softProtect stays null and every later CheckLicense returns false.
            if (Manager.Initialized)
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            this.options = new ExportOptions();
        }

        #endregion

        #region Public methods

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            DataTable dtDrawings = null;

            try
            {
                if (!CheckLicense()) throw new ProtectException();

                // The value -1 remains when the parameters are of another type, and the check
                // below then treats the run as having nothing to export.
                int intMefId = -1;

                if (parameters is FabricationJobExportParameters)
                {
                    var fabjobParams = (FabricationJobExportParameters)parameters;

                    intMefId = fabjobParams.MefId;
                }

                if (intMefId <= 0)
                {
                    Log.WriteLog(LogEventType.Warning, "No fabrication job to export.", String.Empty, String.Empty);
                    return;
                }

                dtDrawings = Fabjob_Factory.GetFabjobDrawingsForBrinolorExport(intMefId, this.options.Section);

                // A null or empty result ends the run without touching the file, though the
                // finally block still reports progress.
                if (dtDrawings == null || dtDrawings.Rows.Count <= 0) return;

                var file = new File.File();

                foreach (DataRow drRow in dtDrawings.Rows)
                {
                    FileLine fileLine = file.GetNewLine();

                    // With a prefix set, every occurrence of it is removed before conversion, e.g.
                    // prefix "MEF" turns "MEF123" into "123".
                    if (String.IsNullOrEmpty(Param.MefNamePrefix)) fileLine.MefNum = drRow["NUMERO DE MEF"].ToString().ToInt32(0);
                    else fileLine.MefNum = drRow["NUMERO DE MEF"].ToString().Replace(Param.MefNamePrefix, String.Empty).ToInt32(0);
                    // The ProjectName setter keeps only the first five characters.
                    fileLine.ProjectName = drRow["ANCIEN CODE AFFAIRE"].ToString();
                    fileLine.WorkstationDescription = drRow["DESIGNATION DU POSTE"].ToString();
                    fileLine.SectionName = drRow["LIBELLE SERVICE"].ToString();
                    fileLine.WorkstationCode = drRow["CODE SERVICE"].ToString();
                    fileLine.WorkstationName = drRow["CODE SERVICE LIBELLE"].ToString();

                    file.Add(fileLine);
                }

                // The boolean returned by Write is not checked; an exception raised while opening
                // the file is handled by the catch below.
                file.Write(exportFolderPath);
            }
            catch (Exception ex)
            {
                // Errors are logged and, when a threading manager is given, added to its messages;
                // Run does not rethrow them.
                Log.WriteLog(ex);
                if (exportThreading != null) exportThreading.AddLogMessage(ex);
            }
            finally
            {
                if (exportThreading != null)
                {
                    // This runs after success, an early return or an error alike, so progress
                    // always ends at 100; DoEvents lets the UI process pending messages.
                    exportThreading.ReportProgress(100);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Show dialog for set link export options.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense()) throw new ProtectException();

            DialogResult dlgResult = DialogResult.None;

            // The form binds this.options directly, so text typed in the Section box is written
            // into the current options as it changes.
            using (FormExportOptionsManager fManager = new FormExportOptionsManager(this.options, this.readOnly))
            {
                fManager.Load();

                dlgResult = fManager.ShowDialog();
            }

            return dlgResult;
        }

        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions typedOptions = options as ExportOptions;

                // Options of another LinkOptions type are rejected, while null is ignored and
                // keeps the current options.
                if (typedOptions == null) throw new ArgumentOutOfRangeException();

                this.options = typedOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        public void DeserializeOptions(string xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            // A null or non-ExportOptions result falls back to default options, so this.options is
            // never null after this call.
            if (this.options == null) this.options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            return (this.softProtect != null && this.softProtect.IsValid);
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        #endregion
    }
}
