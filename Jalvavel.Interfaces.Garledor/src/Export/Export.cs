/*
 * Exports validated projects to a web API. Run selects the company's projects with Validated
 * status and has PniPrjExporter write one file per project. Pni2ExportData turns each file into an
 * ExportData tree, adding tooling rows from GetProjectTooling, and SendFile posts that tree as
 * JSON. Projects whose post succeeds are marked Exported in one database save, with a
 * status-history table added to the same save. Connection settings live in _options, which the
 * ILinkExport members load, store, serialize or edit in a dialog. Run and the dialog both first
 * require the licence feature read in the constructor.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Product;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Status_Evol;
using NormeLin.Base.Project_Toolbom;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.Garledor.Export;
using VelviLor;
using Licensing = VelviLor;
using Jalvavel.Pni;
using Jalvavel.Pni.Base;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Garledor.Export
{
    public class Export : IFeedbackDataExport
    {
        /// <summary>
        /// Licence feature looked up once in the constructor; it stays null when the licensing
        /// manager is not initialized, and CheckLicense then passes null on.
        /// </summary>
        private FeatureInfo _licenceDllExport;
        /// <summary>
        /// Host, port, entry point and credentials used by SendFile; it is non-null after
        /// construction, after DeserializeOptions and after any SetOptions call.
        /// </summary>
        private ExportOptions _options;
        /// <summary>
        /// Set by SetReadOnly and only passed on to the options form in ShowDialogOptions.
        /// </summary>
        private bool _isReadOnly = false;

        /// <summary>
        /// Always true; the options are edited through ShowDialogOptions.
        /// </summary>
        public bool HasOptions
        {
            get { return true; }
        }

        public string Name
        {
            get { return "Web API"; }
        }

        public Export()
        {
            if (Licensing.Manager.Initialized)
            {
                _licenceDllExport = Licensing.Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            //Mettre valeur par défaut ici
            _options = new ExportOptions();
        }

        #region IFeedbackDataExport Members

        /// <summary>
        /// Any exception in the try block, including the ProtectException from a failed licence
        /// check, is caught below, written to the file log and, when exportThreading is not null,
        /// to the export log, so it does not leave Run. The finally block then reports 100 percent.
        /// exportThreading may be null, and every use of it is guarded.
        /// </summary>
        public void Run(ILinkData linkRow, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            PniPrjExporterResult res = null;

            try
            {
                if (!CheckLicense())
                    throw new ProtectException();

                //  Projets à exporter
                Project_Table table = Project_Factory.GetProjectsWithStatus(CurrentCompany.ID, DrawingStatus.Validated);
                // With no validated projects nothing is exported or saved, but the finally block
                // still reports completion.
                if (table != null && table.Count > 0)
                {
                    using (PniPrjExporter prjExporter = new PniPrjExporter())
                    {
                        PniPrjExporterArgs prjExporterArgs = new PniPrjExporterArgs();
                        // Every selected project ID goes into a single exporter run.
                        foreach (Project_Row prjRow in table)
                            prjExporterArgs.BradavanPrjId.Add(prjRow[Project_Table.COL_I_ID].ToInt32());
                        prjExporterArgs.ExportFolderPath = exportFolderPath;
                        // Routes exporter log events. An exception is logged as such, and a
                        // None-type event with a percent of 0 or more counts as progress, e.g.
                        // Percent 40 moves progress to 40. Debug events are dropped. Every other
                        // event, including a None event with a negative percent, is logged as
                        // text.
                        prjExporter.Log += delegate (object sender, LogEventArgs e)
                        {
                            if (exportThreading != null)
                            {
                                if (e.Exception != null)
                                    exportThreading.AddLogMessage(e.Exception);
                                else
                                {
                                    if (e.Type == LogEventType.None && e.Percent >= 0)
                                        exportThreading.ReportProgress(e.Percent);
                                    else if (e.Type != LogEventType.Debug)
                                        exportThreading.AddLogMessage(e.Message);
                                }
                            }
                        };
                        prjExporter.ProgressChanged += delegate (object sender, ProgressChangedEventArgs e)
                        {
                            if (exportThreading != null)
                                exportThreading.ReportProgress(e.Percent);
                        };
                        // The same threading manager, possibly null, is handed to the exporter as
                        // its method invoker.
                        prjExporterArgs.MethodInvoker = exportThreading;
                        prjExporterArgs.PartExportFormat = PartExportFormat.BeamsSurfaces;
                        res = prjExporter.Run(prjExporterArgs);  //  Appeller presque toujours méthode Run du processus
                        // dctResult maps a key to a file path; the key is passed to Pni2ExportData
                        // as the company ID for the tooling query and is later matched against
                        // Project_Table.COL_I_ID.
                        if (res != null && res.dctResult.Count > 0)
                        {
                            // Collects only entries whose post succeeded; a file that cannot be
                            // read or converted is logged KO and left out.
                            Dictionary<int, string> dctExported = new Dictionary<int, string>();
                            foreach (KeyValuePair<int, string> item in res.dctResult)
                            {
                                ExportData exportData = Pni2ExportData(item.Key, item.Value);
                                if (exportData != null)
                                {
                                    Boolean isOk = SendFile(exportData);
                                    // Logs the path followed by OK or KO, e.g. a path P gives "P :
                                    // OK".
                                    String s = string.Format("{0} : " + (isOk ? "OK" : "KO"), item.Value);
                                    Log.WriteLog(LogEventType.Info, s, "", "");
                                    if (isOk)
                                        dctExported.Add(item.Key, item.Value);
                                }
                                else
                                {
                                    String s = string.Format("{0} : " + "KO", item.Value);
                                    Log.WriteLog(LogEventType.Info, s, "", "");
                                }
                            }

                            //Update des colonnes non null
                            if (dctExported.Count > 0)
                            {
                                Project_Status_Evol_Table tableStatus = null;

                                tableStatus = Project_Status_Evol_Factory.GetByProjectId(CurrentUser.ID, -1);
                                // Both columns are made to accept nulls in memory, so status rows
                                // without a responsible or implied user do not break the
                                // DataTable's null constraint before the save.
                                tableStatus.GetTable().Columns[Project_Status_Evol_Table.COL_USER_RESPONSIBLE_ID].AllowDBNull = true;
                                tableStatus.GetTable().Columns[Project_Status_Evol_Table.COL_IMPLIED_USER_ID].AllowDBNull = true;

                                // The status table is attached to the project table, both are
                                // added to one SP_Database, and Save below is called once for the
                                // two.
                                table.ProjectStatusEvolTable = tableStatus;

                                using (SP_Database database = new SP_Database())
                                {
                                    database.Add(table);
                                    database.Add(tableStatus);

                                    // Only rows whose ID was posted successfully get COM_CAT set
                                    // to Exported; the other rows keep their value.
                                    foreach (Project_Row pRow in table)
                                    {
                                        if (dctExported.ContainsKey(pRow[Project_Table.COL_I_ID].ToInt32()))
                                            pRow.COM_CAT = (int)DrawingStatus.Exported;
                                    }

                                    database.Save();
                                }
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                if (exportThreading != null)
                    exportThreading.AddLogMessage(ex);
            }
            finally
            {
                if (exportThreading != null)
                {
                    exportThreading.ReportProgress(100);
                    // Pumps pending window messages so the final progress can be displayed.
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Returns true only when the JSON is posted and the reply parses to a status whose
        /// GetResult is not false. A null reply status gives false. A serialization error, HTTP
        /// error or rejected status is caught, logged and also gives false.
        /// </summary>
        protected bool SendFile(ExportData expData)
        {
            try
            {
                String jsonString = JsonConvert.SerializeObject(expData);

                if (jsonString != null)
                {
                    // The caller is built from _options with header authentication and is disposed
                    // after the single post.
                    using (WaEntryPointCaller ws = new WaEntryPointCaller(new WaBaseData(_options.PcName, _options.PcPort, _options.EntryPointInp, false, _options.UserName, _options.UserPwd), false, Jalvavel.Processes.Plm.WebApiTools.BaseData.WaEntryPointCaller.AuthMethod.AuthHeaders))
                    {
                        // The other version's third argument named the call ("Export"); here it is the body's media type: JSON.
                        String sb = ws.HttpPost(null, jsonString, "application/json");
                        //Vérification ok ou ko
                        ExportDataStatus eds = JsonConvert.DeserializeObject<ExportDataStatus>(sb);
                        // A rejected status throws with the server's Text, so the catch below logs
                        // that text before returning false.
                        if (eds != null)
                        {
                            if (eds.GetResult() == false)
                                throw new Exception(eds.Text);
                        }
                        else
                            return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the file written by the exporter and builds one ExportDataElement per order part.
        /// It returns null if the file does not open or any step throws, and Run then logs the
        /// entry as KO.
        /// </summary>
        protected ExportData Pni2ExportData(Int32 comId, String fullPath)
        {
            try
            {
                Boolean isOpen = true;
                ProductionNestingIntegration pni = PniSerializer.Open(fullPath, ref isOpen);
                if (isOpen)
                {
                    // Tooling rows for the whole comId are read once and filtered per part below.
                    DataTable dt = GetProjectTooling(comId);

                    OrderProject object_project = null;
                    // Only the first order project supplies IDExterne; without one, every element
                    // gets an empty IDExterne.
                    if (pni.OrderProjects != null && pni.OrderProjects.Count > 0)
                        object_project = pni.OrderProjects[0];

                    ExportData exData = new ExportData();

                    foreach (OrderPart op in pni.OrderParts)
                    {
                        ExportDataElement expData = new ExportDataElement();
                        expData.Grade = op.Grade;
                        expData.IDExterne = object_project == null ? "" : object_project.PrjObject;
                        expData.Length = op.Length.Value;
                        expData.Width = op.Width.Value;
                        expData.Profile = op.Profile;
                        expData.Part = op.Part;
                        expData.Drawing = op.Drawing;
                        expData.Assembly = op.Assembly;
                        expData.Project = op.Project;
                        expData.ProfileGroup = op.ProfileGroup;
                        expData.Quantity = op.Quantity;

                        expData.DSTVProgarlaVel = op.DSTVProgarlaVel.ToString();

                        // For B profile codes the thickness is made from the first run of digits
                        // of the profile text, so "PL12*200" gives 12, not 12200. Without
                        // digits Thickness is left unset.
                        if (op.DSTVProgarlaVel == DstvProgarlaVel.B)
                        {
                            string profile = op.Profile;
                            String DimG = null;
                            char c;

                            for (int i = 0; i < profile.Length; i++)
                            {
                                c = profile[i];
                                if (Char.IsDigit(c))
                                    DimG += c;
                                else if (DimG != null)
                                    break;
                            }
                            // DimG holds only digits here, so the conversion sees a plain integer
                            // string.
                            if (!String.IsNullOrEmpty(DimG))
                                expData.Thickness = Convert.ToDouble(DimG);
                        }

                        // When tooling rows exist, a part gets one treatment per matching row, and
                        // none if no row matches. When there are no tooling rows at all, each part
                        // gets a single empty treatment.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // Apostrophes are doubled for the DataTable.Select expression, e.g.
                            // part A'1 is compared against 'A''1'; a null part is compared against
                            // an empty string.
                            string filter = String.Format("{0} = '{1}'", Project_Toolbom_Table.COL_PART, (op.Part ?? "").Replace("'", "''"));
                            DataRow[] dw = dt.Select(filter);
                            if (dw != null)
                            {
                                if (dw.Length > 0)
                                {
                                    foreach (DataRow data in dw)
                                    {
                                        ExportDataElementTrt edt = new ExportDataElementTrt();
                                        edt.Treatment = data[Project_Toolbom_Table.COL_TOOLING_REFERENCE].ToTrim();
                                        expData.Treatments.Add(edt);
                                    }
                                }
                            }
                        }
                        else
                            expData.Treatments.Add(new ExportDataElementTrt());

                        exData.Items.Add(expData);
                    }

                    return exData;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns every tooling row for the given COM_ID, with plasma out and in treatments
        /// computed by the database function getTrtPlasmaInOut. The RIGHT JOIN keeps tooling rows
        /// that have no extended part row, and the LEFT JOIN leaves PART null when the part row is
        /// missing.
        /// </summary>
        protected DataTable GetProjectTooling(Int32 comId)
        {
            String query = @"SELECT 
                            dbo.getTrtPlasmaInOut('Out', PRJ_PARTS_EXTEND.DECOUPE_PLMA_INT, '') AS 'TrtPlasmaOut', 
                            dbo.getTrtPlasmaInOut('In', PRJ_PARTS_EXTEND.DECOUPE_PLMA_INT, '') AS 'TrtPlasmaIn',
                            PRJ_PARTS_TOOLBOM.TOOLING_REFERENCE, PRJ_PARTS_TOOLBOM.TOOLING_REFERENCE_STATION,
                            PRJ_PARTS.PART
                            FROM PRJ_PARTS_EXTEND 
                            RIGHT JOIN PRJ_PARTS_TOOLBOM ON (PRJ_PARTS_EXTEND.PRJ_PART_GUID = PRJ_PARTS_TOOLBOM.PRJ_PART_GUID) 
                            LEFT JOIN PRJ_PARTS ON (PRJ_PARTS_TOOLBOM.PRJ_PART_GUID = PRJ_PARTS.ID)
                            WHERE PRJ_PARTS_TOOLBOM.COM_ID = @CompanyProductId";

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);
            // The value is bound under Project_Table.PARAM_COMPANY_ID, which has to match the
            // @CompanyProductId placeholder in the query.
            ConnexionManager.PlmMain.AddIntParameter(command, Project_Table.PARAM_COMPANY_ID, comId);
            SP_DataTable dt = null;
            // dt is filled through the ref argument and returned as is.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt);
            return dt;
        }
        #endregion IFeedbackDataExport Members

        #region ILinkExport Members

        /// <summary>
        /// Called by Run and ShowDialogOptions before any work, with the feature read in the
        /// constructor.
        /// </summary>
        public Boolean CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(_licenceDllExport);
        }

        /// <summary>
        /// Falls back to default options when the XML yields null or another type, so _options
        /// stays non-null.
        /// </summary>
        public void DeserializeOptions(String xml)
        {
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (_options == null)
                _options = new ExportOptions();
        }

        public LinkOptions GetOptions()
        {
            return _options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        /// <summary>
        /// A null argument keeps the current options; a LinkOptions object of another type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions temp = options as ExportOptions;
                if (temp == null)
                    throw new ArgumentOutOfRangeException();

                _options = temp;
            }
        }

        public void SetReadOnly(Boolean value)
        {
            _isReadOnly = value;
        }

        /// <summary>
        /// Throws ProtectException before opening anything when unlicensed. The form receives the
        /// current _options object and the read-only flag, is loaded before being shown, and is
        /// disposed once the dialog returns.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new VelviLor.ProtectException();

            using (FormExportOptionsManager manager = new FormExportOptionsManager(_options, _isReadOnly))
            {
                manager.Load();
                return manager.ShowDialog();
            }
        }

        #endregion ILinkExport Members
    }
}
