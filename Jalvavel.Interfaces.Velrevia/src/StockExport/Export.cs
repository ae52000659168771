/*
 * Turns the rows that Fabjob_Factory.GetForVelreviaExport returns for one master format export ID
 * into CSV files, one file for each run of rows sharing an ID_FABJOB. Run and ShowDialogOptions
 * both throw ProtectException unless debug mode is on or the feature found at construction is
 * valid. Options from SetOptions or DeserializeOptions live in one field. Run reads that field for
 * the helper connection, and the options dialog receives it along with the read-only flag.
 */
using System;
using Core = ValvoNia;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelviLor;
using Jalvavel.Interfaces.Velrevia.Base;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Plm.Link;
using ValvoNia.Base.Exceptions;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Velrevia.StockExport
{
    public class Export : IFabricationJobExport, SOLVEVANReadOnly
    {
        FeatureInfo softProtect = null;
        ExportOptions options;
        /// <summary>
        /// Read only when ShowDialogOptions builds the form manager, so SetReadOnly must come
        /// before the dialog opens to affect it.
        /// </summary>
        bool readOnly = false;

        public bool HasOptions
        {
            get
            {
                return false;
            }
        }

        public string Name
        {
            get
            {
                return "Stock Export";
            }
        }

        /// <summary>
        /// The setter is private and the constructor sets it to false. When true, it bypasses the
        /// license check and adds the confirm prompt and the dialog title prefix.
        /// </summary>
        public bool IsDebugMode
        {
            get;
            private set;
        }

        public Export()
        {
            IsDebugMode = false;

            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            options = new ExportOptions();

            Log.WriteLog(Core.Base.Enums.LogEventType.Information, Name + " instance created.");
        }

        bool CheckProtection()
        {
            return (IsDebugMode) || (CheckLicense());
        }

        /// <summary>
        /// Writes one file per fabrication job. The settings are pushed to VelreviaHelper before
        /// the query, and the helper is disposed in the finally block.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            DataTable resultSet = null;
            string topB, topT, topL;
            string[] dataToExport;
            string exportFileName;

            StreamWriter sw = null;
            try
            {
                if (!CheckProtection())
                {
                    throw new ProtectException();
                }

                Log.WriteLog(Core.Base.Enums.LogEventType.Information, "IsDebugMode = " + IsDebugMode);
                // Assigned before any early return below, and the finally block disposes the
                // helper on every one of those paths.
                VelreviaHelper.ConnectionOptions = options.Connection;
                Log.WriteLog(Core.Base.Enums.LogEventType.Information, "ConnectionOptions = " + options.Connection);

                // Outside debug mode no prompt is shown and the answer counts as Yes.
                var resultQuestion = IsDebugMode ? MessageBox.Show("Are you sure you want to export these jobs to Velrevia?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) : DialogResult.Yes;
                if (resultQuestion == DialogResult.No)
                {
                    return;
                }

                int mefId = -1;
                List<int> nestingIdList = null;
                if (parameters is FabricationJobExportParameters)
                {
                    FabricationJobExportParameters po = (FabricationJobExportParameters)parameters;
                    mefId = po.MefId;
                    nestingIdList = po.NestingIdList;
                }
                else
                {
                    nestingIdList = parameters.NestingIdList;
                }

                // Zero, negative IDs and the -1 default all stop the run before any query runs or
                // any file is created.
                if (mefId <= 0)
                {
                    Log.WriteLog(Core.Base.Enums.LogEventType.Warning, "Non equal MasterFormatExport between fabricationJobs.");
                    return;
                }

                Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "START");
                Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "ID = " + mefId + (nestingIdList != null && nestingIdList.Count > 0 ? ", nesting [" + string.Join(",", nestingIdList) : null));
                
                Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "START");
                resultSet = NormeLin.Plm.Fabjob.Fabjob_Factory.GetForVelreviaExport(mefId, nestingIdList, "Velrevia Manual Export");

                // A null or empty table ends the run with a warning and leaves the folder
                // untouched.
                if (resultSet == null || resultSet.Rows.Count == 0)
                {
                    Log.WriteLog(Core.Base.Enums.LogEventType.Warning, "No fabrication job was found.");
                    return;
                }

                int total, fjId = -1;
                total = 0;
                foreach (DataRow rw in resultSet.Rows)
                {
                    // Checked once per row, before that row is written. The thrown exception still
                    // passes through the finally block.
                    if (exportThreading != null)
                    {
                        if (exportThreading.CancellationPending)
                        {
                            throw new UserCanceledOperationException();
                        }
                    }

                    int idFabjob = rw["ID_FABJOB"].ToInt32();
                    // The writer is switched only when ID_FABJOB changes between consecutive rows.
                    // Because each file opens with append false, rows of one job that are split by
                    // another job's rows overwrite that job's earlier file.
                    if (!idFabjob.Equals(fjId))
                    {
                        Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "Exporting Fab.Job ID: " + idFabjob);
                        // Releases the previous job's writer before sw points to the next file; on
                        // the first row sw is still null here.
                        sw.Release();
                        exportFileName = Path.Combine(exportFolderPath, idFabjob + ".csv");
                        sw = new StreamWriter(exportFileName, false, System.Text.Encoding.GetEncoding(1252));
                        Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "File generated into  " + exportFileName);
                    }
                    topT = (rw["T_C"].ToDouble(0)).SetPiedPouce();
                    topB = (rw["T_W"].ToDouble(0)).SetPiedPouce();
                    topL = (rw["T_L"].ToDouble(0)).SetPiedPouce();
                    fjId = idFabjob;

                    // Column order in each line: REQID, ACTION, ORDERID, JOB, the three
                    // dimensions, STRONGSIDE, COMMENTS. Values are joined by commas; a value
                    // holding a comma or line break is quoted. The inch mark of the dimensions
                    // is written as it is.
                    dataToExport = new String[] { rw["REQID"].ToTrim(), rw["ACTION"].ToTrim(), rw["ORDERID"].ToTrim(), rw["JOB"].ToTrim(), topT, topB, topL, rw["STRONGSIDE"].ToTrim(), rw["COMMENTS"].ToTrim() };

                    sw.WriteLine(String.Join(",", dataToExport.Select(f => CsvField(f))));
                    // Integer division of rows done by total rows. For 4 rows it gives 25, 50, 75
                    // and 100.
                    exportThreading?.ReportProgress((++total * 100) / resultSet.Rows.Count);
                }
            }
            finally
            {
                VelreviaHelper.Dispose();

                sw.Release();

                // Reported even when the run stopped early or threw.
                exportThreading?.ReportProgress(100);
            }

            Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "END");
        }

        public DialogResult ShowDialogOptions()
        {
            if (!CheckProtection())
            {
                throw new ProtectException();
            }

            // Stays None only if ShowDialog is never reached. The form manager is disposed by the
            // using block after the modal dialog returns.
            DialogResult resultado = DialogResult.None;
            using (FormExportOptionsManager form = new FormExportOptionsManager(options, readOnly))
            {
                if (IsDebugMode)
                {
                    form.SetTitle(Name + " - " + form.Form.Text);
                }
                form.Load();
                resultado = form.ShowDialog();
            }

            return resultado;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept. Any other type than
        /// ExportOptions throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions op = options as ExportOptions;
                if (op == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = op;
            }
        }

        /// <summary>
        /// Returns the field itself, so changes the caller makes to it are seen by the next Run.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            options = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            // False when the constructor found Manager not initialized, since softProtect then
            // stays null.
            return (softProtect != null) && (softProtect.IsValid);
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// Wraps a value in quotes only if it contains a comma, CR or LF, doubling inner quotes:
        /// x,"y" becomes "x,""y""". Null and other values pass through unchanged.
        /// </summary>
        private static string CsvField(string value)
        {
            if (value == null || value.IndexOfAny(new[] { ',', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
