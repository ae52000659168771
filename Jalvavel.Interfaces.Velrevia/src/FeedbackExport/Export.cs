/*
 * Exports new feedback rows to per-site tables as a feedback data export plug-in. The code keeps
 * its settings, including the last feedback id it processed, in an ExportOptions object. Run reads
 * rows newer than that id and groups them by the "YY" column. Each group goes into the table named
 * by the matching WsTableInfo. All the tables are saved together, and the stored id moves forward
 * only after that save succeeds. Settings reach the object through SetOptions, DeserializeOptions
 * or the options dialog, and these must happen before Run, which reads options.
 */
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using Jalvavel.Interfaces.Velrevia.Base;
using Jalvavel.Interfaces.Velrevia.Data;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System.Windows.Forms;
using System.Linq;
using System;
using System.Data;
using System.Xml.Serialization;
using NormeLin.Base.Link;
using VelviLor;
using NormeLin;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Velrevia.FeedbackExport
{
    using Enums = ValvoNia.Base.Enums;

    public class Export : IFeedbackDataExport
    {

        #region FIELD
        /// <summary>
        /// Stays null when VelviLor.Manager is not initialized at construction; CheckLicense reads
        /// it directly.
        /// </summary>
        FeatureInfo softProtect = null;
        /// <summary>
        /// Starts as defaults in the constructor and is replaced wholesale by SetOptions or
        /// DeserializeOptions.
        /// </summary>
        ExportOptions options;
        bool isDebugMode;
        #endregion


        #region PROPERTIES
        public bool HasOptions { get { return true; } }
        public string Name { get { return "Feedback - Velrevia"; } }
        public bool IsDebugMode { get => isDebugMode; set => isDebugMode = value; }
        #endregion

        #region CONSTUCTOR
        public Export()
        {
            if (VelviLor.Manager.Initialized)
                softProtect = VelviLor.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];

            options = new ExportOptions();

            Log.WriteLog(Enums.LogEventType.Information, this.Name + @" (Not expired), constructor", "", "");
        }
        #endregion


        /// <summary>
        /// Debug mode short-circuits the licence check, so CheckLicense is not called at all then.
        /// </summary>
        private bool CheckProtection()
        {
            return this.IsDebugMode || this.CheckLicense();
        }

        /// <summary>
        /// The outer finally always resets the helper connection and command logging and reports
        /// 100 percent, whether the run returns early, is cancelled or throws.
        /// </summary>
        public void Run(Jalvavel.Processes.Api.Model.Link.ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            try
            {
                if (!this.CheckProtection())
                    throw new VelviLor.ProtectException();

                if (linkData == null)
                    throw new ArgumentNullException("null link data");

                // Command logging follows the debug flag only for this run; the finally block
                // turns it back off.
                NormeLin.ConnexionManager.PlmMain.LogCommand = this.IsDebugMode;

                var id = linkData.Id;

                Log.WriteLog(Enums.LogEventType.Information, this.Name + @" IsDebugMode : " + this.IsDebugMode, "", "");

                // The helper takes the connection settings from the current options, so options
                // must be set before Run is called.
                VelreviaHelper.ConnectionOptions = options.Connection;

                Log.WriteLog(Enums.LogEventType.Information, @"Connection parameters : " + (this.options.Connection?.ToString()), "", "");

                Log.WriteLog(Enums.LogEventType.Information, @"id : " + id, "", "");
                Log.WriteLog(Enums.LogEventType.Information, string.Format(@"Last processed : {0}", options.LastProcessedFeedbackId), "", "");

                // In debug mode a confirmation dialog is shown first, and answering No ends the
                // run before any data is read.
                if (IsDebugMode && MessageBox.Show(@"O elrito/PLM se lograron encontrar las referencias necesarias para indentificar dónde están las planchas del cliente en los juegos pasados; la información ha sido capturada y se ha generado en la carpeta de Documentos del escritorio de la PC. Por favor proceda a abrirla y verificar que la información se encuentre en formato CSV (separada con comas) y así poder cargarla al sistema del cliente. Si no se muestra la información requerida por favor comuníquese con soporte@proveedor.example para asistencia adicional.", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // A null list compares false under the lifted operator, so only an empty list ends
                // the run here.
                if (options.WsTableInfos?.Count <= 0)
                {
                    Log.WriteLog(Enums.LogEventType.Warning, @"Add warehouse-sale-table info", "", "");
                    return;
                }

                DataTable feedbackTable = null;

                // The returned id is compared with the stored one below; only a larger value leads
                // to reading and exporting rows.
                var lastFeedbackId = FeedbackFbkCsl_Factory.GetVelreviaNextLastId(CurrentCompany.ID, options.LastProcessedFeedbackId);


                Log.WriteLog(Enums.LogEventType.Information, @"New last feedback : " + lastFeedbackId, "", "");

                if (exportThreading != null && exportThreading.CancellationPending)
                    throw new UserCanceledOperationException();

                // If the id has not advanced, nothing is read and the stored id is left as it was.
                if(lastFeedbackId > options.LastProcessedFeedbackId)
                {
                    feedbackTable = FeedbackFbkCsl_Factory.GetVelreviaFeedbackExport(CurrentCompany.ID, options.LastProcessedFeedbackId, "JSA");

                    if (feedbackTable != null && feedbackTable.Rows.Count > 0)
                    {
                        var db = new NormeLin.SP_Database();
                        try
                        {

                        Log.WriteLog(Enums.LogEventType.Information, @"feedback table rows : " + feedbackTable.Rows.Count + "...", "", "");

                        // The sequence, the last barcode and the progress counter are declared
                        // outside the group loop, so they carry over from one group to the next.
                        var sequence = 1;
                        string lastBarcode = null;
                        var current = 0;

                        // Each group key is matched against WsId; groups with no match or no table
                        // name are only logged and skipped.
                        foreach (var group in feedbackTable.AsEnumerable().GroupBy(row => row["YY"].ToInt32()))
                        {
                            var info = options.WsTableInfos.FirstOrDefault(ws => ws.WsId == group.Key);

                            if (info != null && !string.IsNullOrWhiteSpace(info.TableName))
                            {
                                // One empty target table is created per matched group and added to
                                // the shared database object, so every table is saved by the
                                // single Save call below.
                                var t = VelreviaPlateFeedback_Factory.GetEmptyTable(info.TableName);

                                db.Add(t);

                                using (var dt = feedbackTable)
                                {
                                    foreach (var row in group.ToList())
                                    {
                                        if (exportThreading != null)
                                        {
                                            if (exportThreading.CancellationPending)
                                                throw new UserCanceledOperationException();
                                        }

                                        var mr = new VelreviaPlateFeedback_Row(t.GetTable());

                                        // Left-pads the site to the column's maximum length, so
                                        // site "12" in a 4-character column becomes "  12".
                                        mr.Branch = info.Site.PadLeft(t.GetMaxLength("Branch"));
                                        mr.BarBarcode = row["Plancha"].ToTrim();

                                        // The number restarts at 1 whenever the barcode changes,
                                        // so barcodes A, A, B get sequences 1, 2, 1. If the next
                                        // group starts with the same barcode as the previous row,
                                        // the count keeps going.
                                        if (lastBarcode != mr.BarBarcode)
                                        {
                                            sequence = 1;
                                            lastBarcode = mr.BarBarcode;
                                        }

                                        mr.ItemCode = row["PA"].ToInt32();
                                        mr.Contract = row["Contract"].ToInt32();
                                        mr.ParkMark = row["ParkMark"].ToTrim();
                                        mr.PartQty = row["Score2"].ToInt32();
                                        // Converts to double and truncates toward zero, so 12.7
                                        // becomes 12.
                                        mr.PartSurface = (int)row["PartSurface"].ToDouble(0d);
                                        mr.PlateQty = row["PlanchasFuera"].ToInt32();
                                        mr.Operator = row["Operator"].ToStringValue(string.Empty);
                                        // Both date fields take the same source column.
                                        mr.Date1 = row["Date"].ToInt32();
                                        mr.Date2 = row["Date"].ToInt32();

                                        mr.Time = row["Hora"].ToInt32();
                                        mr.Sequence = (sequence++).ToString();

                                        t.NewRow(mr);

                                        Log.WriteLog(Enums.LogEventType.Debug, string.Format(@"1) BEFORE :{0}", mr), "", "");

                                        if (exportThreading != null)
                                        {
                                            // Progress is counted over all fetched rows, not per
                                            // group, so after 3 of 12 rows it reports 3*100/12 =
                                            // 25.
                                            exportThreading.ReportProgress((current += 1) * 100 / feedbackTable.Rows.Count);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Log.WriteLog(Enums.LogEventType.Warning, string.Format(@"No velrevia info for warehouse : {0}", group.Key), "", "");
                            }
                        }

                        // Nothing is saved and the stored id stays unchanged when no group matched
                        // a table.
                        if (db.Count > 0)
                        {
                            if (exportThreading != null)
                            {
                                if (exportThreading.CancellationPending)
                                    throw new UserCanceledOperationException();
                            }

                            using (var save = db)
                            {
                                try
                                {
                                    db.Save();

                                    // The stored id moves forward only after Save returns. A
                                    // failed save leaves it unchanged, so the same range is read
                                    // again on the next run.
                                    options.LastProcessedFeedbackId = lastFeedbackId;

                                    Log.WriteLog(Enums.LogEventType.Debug, string.Format(@"AFTER Save last feedback id : {0}", options.LastProcessedFeedbackId), "", "");
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                    throw;
                                }
                            }
                        }
                        }
                        finally
                        {
                            db.Dispose();
                        }
                    }
                    
                }

                // Logs the case where a newer id was found but the query returned no rows.
                if((feedbackTable == null || feedbackTable.Rows.Count == 0) && lastFeedbackId > options.LastProcessedFeedbackId)
                {
                    Log.WriteLog(Enums.LogEventType.Debug, @"No changes in feedback table!", "", "");
                }
            }
            finally
            {
                VelreviaHelper.Dispose();
                NormeLin.ConnexionManager.PlmMain.LogCommand = false;

                if (exportThreading != null)
                {
                    exportThreading.ReportProgress(100);
                }

                Log.WriteLog(Enums.LogEventType.Debug, @"Export 'Feedback - Velrevia' end", "", "");
            }
        }


        /// <summary>
        /// Uses the same protection check as Run, so an unlicensed call throws before any form is
        /// created.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (!this.CheckProtection())
                throw new VelviLor.ProtectException();

            var r = DialogResult.None;
            // The form is given the live options instance, so edits made in the dialog become the
            // export's options.
            using (var f = new FormExportOptionsManager(this.options, false, this.IsDebugMode))
            {
                if (this.IsDebugMode)
                    f.SetTitle(this.Name + " - " + f.Form.Text);

                f.Load();
                r = f.ShowDialog();
            }

            return r;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept; any other type than
        /// ExportOptions throws.
        /// </summary>
        public void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
        {
            if(options != null)
            {
                var opt = options as ExportOptions;
                if (opt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = opt;
            }
        }

        public Jalvavel.Processes.Api.Model.Link.LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Falls back to fresh defaults when deserialization yields null or an object of another
        /// type.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
                this.options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            return this.softProtect.CheckFeedbackDataExportLicense();
        }
    }

    /// <summary>
    /// Holds the settings that are serialized with the plug-in, including the progress marker
    /// between runs.
    /// </summary>
    [Serializable]
    public class ExportOptions : ExportBaseOptions
    {
        #region PROPERTIES
        /// <summary>
        /// Marks how far the export has got: Run reads rows after this id and sets it to the new id
        /// after a successful save.
        /// </summary>
        public int LastProcessedFeedbackId { get; set; }

        /// <summary>
        /// Serialized as an XML element WsTableInfos that holds one WsTableInfo element per entry.
        /// </summary>
        [XmlArray(@"WsTableInfos")]
        [XmlArrayItem(@"WsTableInfo", typeof(WsTableInfo))]
        public WsTableInfoList WsTableInfos { get; set; }
        #endregion


        #region CONSTRUCTOR
        /// <summary>
        /// Starts with an empty list, so a fresh options object stops Run at the empty-list check
        /// instead of exporting.
        /// </summary>
        public ExportOptions()
        {
            this.WsTableInfos = new WsTableInfoList();
        }
        #endregion
    }

}
