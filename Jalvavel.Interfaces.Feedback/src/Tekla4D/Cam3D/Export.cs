/*
 * Exports the production feedback recorded for a link into Cam3D production files, building one
 * model for each run of rows that share a project and writing it under a folder named by a login.
 * Run first checks the license, loads monitor quantities for the link and the current company, and
 * stages them as link rows through Add, which sums the quantities for each monitor id. It then
 * loads the company feedback types, which CreateCam3D copies into every new model, builds
 * drawings, assemblies, parts and production feedbacks from the part rows, and adds assembly-level
 * feedbacks from a second query. The staged link rows are saved before the files are written. The
 * dialog, the accessors and the serialization methods all read and replace one shared
 * ExportOptions instance.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Production;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.Fabdet_Monitor;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.LinkFabdetMonitor;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cam3DModel = ValvoNia.Cad.Cam3D.Cam3D;

namespace Jalvavel.Interfaces.Feedback.Tekla4D.Cam3D
{
    [LinkObjectInfo((int)IndexFeedback.Index.Export)]
    public class Export : IFeedbackDataExport
    {
        #region FIELDS

        /// <summary>
        /// Feature entry whose license check gates ShowDialogOptions and Run; it is set only when
        /// Manager is initialized at construction.
        /// </summary>
        private FeatureInfo _info;
        private string _folderPath;
        /// <summary>
        /// Read-only flag handed to the options form; only SetReadOnly changes it.
        /// </summary>
        private bool _isReadOnly;

        private ExportOptions _options;

        /// <summary>
        /// Holds the link table during one Run so that a single Save writes every row staged by
        /// Add.
        /// </summary>
        private SP_Database _database;
        /// <summary>
        /// Company feedback types built in Run before any model is created, because CreateCam3D
        /// copies them into each model.
        /// </summary>
        private FeedbackTypes _fdbType;
        /// <summary>
        /// Stored link-to-monitor rows for the current link id; Add looks up and stages rows here,
        /// so this must be loaded before Add is called.
        /// </summary>
        private LinkFabdetMonitor_Table _linkFabdetMonitorTable;

        #endregion FIELDS

        #region PROPERTIES

        public bool HasOptions { get { return false; } }

        /// <summary>
        /// Also written as the program description in every exported file.
        /// </summary>
        public string Name { get { return "Export Plm to Tekla4d"; } }

        #endregion PROPERTIES

        #region METHODS

        public Export()
        {
            // _info is filled only when the Manager is initialized, and CheckLicense reads it.
            if (Manager.Initialized)
                _info = Manager.CompleteFeatureInfoList[Features.T4DExport];

            _options = new ExportOptions();
        }

        /// <summary>
        /// Stages one monitor quantity against the link, keyed by the pair of link id and monitor
        /// id. A new pair gets a new row, and a known pair has its quantity increased. For example,
        /// two source rows for monitor 7 with quantities 3 and 2 and no stored row give one row
        /// with quantity 5; with a stored row already at 4, the result is 9. Nothing is written
        /// until the database is saved.
        /// </summary>
        private void Add(int lnkId, int lmmId, int lmmQty)
        {
            if (lnkId <= 0)
                throw new ArgumentOutOfRangeException("lnkId");

            if (lmmId <= 0)
                throw new ArgumentOutOfRangeException("lmmId");

            LinkFabdetMonitor_Row row = _linkFabdetMonitorTable.FindPrimaryKey(lnkId, lmmId);
            if (null == row)
            {
                row = new LinkFabdetMonitor_Row(_linkFabdetMonitorTable.GetTable());
                row.LMM_ID = lmmId;
                row.LNK_ID = lnkId;
                row.LNM_QTY = lmmQty;

                _linkFabdetMonitorTable.NewRow(row);
            }
            else
            {
                row.LNM_QTY = row.LNM_QTY.ToInt32() + lmmQty;
            }
        }

        #region Options

        /// <summary>
        /// Opens the options form on the current options object with the read-only flag, disposes
        /// the form when the dialog closes and returns the dialog's result.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult res = DialogResult.None;

            using (FormExportOptionsManager manager = new FormExportOptionsManager(_options, _isReadOnly))
            {
                manager.Load();
                res = manager.ShowDialog();
            }

            return res;
        }

        /// <summary>
        /// A null argument keeps the current options; any object that is not an ExportOptions is
        /// rejected with ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (null != options)
            {
                ExportOptions opt = options as ExportOptions;
                if (null == opt)
                    throw new ArgumentOutOfRangeException();

                _options = opt;
            }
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
        /// Falls back to default options when the XML does not yield an ExportOptions, then turns
        /// on ExportParts whatever the stored value was, so Run builds parts after any
        /// deserialization.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (null == _options)
                _options = new ExportOptions();

            _options.ExportParts = true;
        }

        #endregion Options

        #region IFeedbackDataExport

        public bool CheckLicense()
        {
            return _info.CheckFeedbackDataExportLicense();
        }

        /// <summary>
        /// Nothing is exported when the monitor query returns no rows, and the method also returns
        /// early when the parts query is empty. Otherwise it prepares the feedback types and link
        /// rows, builds the models, saves the database and writes the files, in that order.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
                throw new ProtectException();

            _folderPath = exportFolderPath;
            int lnkId = linkData.Id;
            DataTable dataTable = Fabdet_Monitor_Factory.GetTekla4DMonitorQty(lnkId, CurrentCompany.ID);

            if (null != dataTable && dataTable.Rows.Count > 0)
            {
                // Distinct monitor row ids taken from the quantity rows; they select the part and
                // assembly rows queried below.
                HashSet<int> rowIds = new HashSet<int>();

                _database = new SP_Database();
                // Loading the stored rows first lets Add find and increase existing quantities
                // instead of creating a second row for the same key.
                _linkFabdetMonitorTable = LinkFabdetMonitor_Factory.GetByLnkId(lnkId);
                _database.Add(_linkFabdetMonitorTable);

                // Feedback types must be filled before the part loop, because CreateCam3D copies
                // them into each new model and feedback rows resolve their type by Order.
                _fdbType = new FeedbackTypes();
                foreach (Feedback_Type_Row row in Feedback_Type_Factory.GetByCpyId(CurrentCompany.ID))
                {
                    FeedbackType type = new FeedbackType();
                    type.Name = Convert.ToString(row.FDB_TYP_NAM);
                    type.Order = row.FDB_TYP_ORD.ToInt32();
                    type.CompanyId = row.CPY_ID.ToInt32();

                    _fdbType.Add(type);
                }

                foreach (DataRow row in dataTable.Rows)
                {
                    // Duplicate row ids collapse in the set, while Add still sums the quantity of
                    // every row.
                    rowIds.Add(row["LMMB_RowId"].ToInt32());
                    Add(lnkId, row["LMM_ID"].ToInt32(), row["PYMDB_PartQty"].ToInt32());
                }

                DataTable feedbackMonitorParts = Fabdet_Monitor_Factory.GetTekla4DExportForParts(rowIds.ToArray());
                // This return comes before _database.Save, so the link rows staged above are not
                // written when no part rows are found.
                if (null == feedbackMonitorParts || !(feedbackMonitorParts.Rows.Count > 0))
                    return;

                List<Tuple<int, string, Cam3DModel>> cam3DListeProject = new List<Tuple<int, string, Cam3DModel>>();

                Tuple<int, string, Cam3DModel> cam3DTri = null;

                foreach (DataRow row in feedbackMonitorParts.Rows)
                {
                    int prjId = row["PRJ_ID"].ToInt32();

                    string prjName = row["PRJ_N_COD"].ToTrimmedString();
                    string assemblyName = row["ACT_N_COD"].ToTrimmedString();
                    // Stays null when the result has no PRT_N_EXT column, and parts are then
                    // looked up and created with a null name.
                    string partName = null;

                    if (feedbackMonitorParts.Columns.Contains("PRT_N_EXT"))
                        partName = row["PRT_N_EXT"].ToTrimmedString();

                    // A new model opens whenever the project id changes from the previous row, so rows
                    // for one project must arrive together; if the same id shows up again after
                    // another one, a second file is built for it.
                    if (null == cam3DTri || prjId != cam3DTri.Item1)
                    {
                        string login = row["USR_LOG_NAM"].ToTrimmedString();

                        if (string.IsNullOrEmpty(login))
                            login = row["LNK_U_LOGIN"].ToTrimmedString();

                        // The model is keyed by the project id, and its login comes from USR_LOG_NAM,
                        // falling back to LNK_U_LOGIN when that is empty. The login names the
                        // project and also the output folder.
                        cam3DTri = new Tuple<int, string, Cam3DModel>(prjId, login, CreateCam3D());
                        cam3DListeProject.Add(cam3DTri);

                        // Each model gets exactly one project, named by the login, so GetLast
                        // below returns this model's project.
                        Project prj = new Project();
                        prj.Name = cam3DTri.Item2;
                        prj.Description = row["PRJ_NAM"].ToTrimmedString();

                        cam3DTri.Item3.ProjectStructure.Projects.Add(prj);
                    }

                    // The project code column PRJ_N_COD names the drawing, so each project code
                    // maps to one drawing per model.
                    Drawing dwg = cam3DTri.Item3.ProjectStructure.Drawings.FindByName(prjName);
                    if (null == dwg)
                    {
                        dwg = new Drawing();
                        dwg.Name = prjName;
                        dwg.Description = row["PRD_DSC"].ToTrimmedString();
                        dwg.ProjectId = cam3DTri.Item3.ProjectStructure.Projects.GetLast().Id;
                        // The drawing quantity comes from the row that creates the drawing, and
                        // later rows for it do not change it.
                        dwg.Quantity = row["PRY_QTY"].ToInt32();

                        cam3DTri.Item3.ProjectStructure.Drawings.Add(dwg);//Need to do this otherwise the find by name below failed.
                    }

                    Assembly ass = cam3DTri.Item3.ProjectStructure.Assemblies.FindByName(assemblyName);
                    if (null == ass)
                    {
                        ass = new Assembly();
                        ass.Name = assemblyName;
                        ass.Description = row["ACT_DSC"].ToTrimmedString();

                        cam3DTri.Item3.ProjectStructure.Assemblies.Add(ass);
                    }

                    int dwgId = cam3DTri.Item3.ProjectStructure.Drawings.FindByName(prjName).Id;

                    // An assembly links to a given drawing only once; ACY_QTY comes from the first
                    // row for that pair and later rows leave it alone.
                    if (null == ass.Drawings.ToList().Find(da => da.DrawingId == dwgId))
                    {
                        AssemblyDrawing da = new AssemblyDrawing();
                        da.Quantity = row["ACY_QTY"].ToInt32();
                        da.DrawingId = dwgId;

                        ass.Drawings.Add(da);
                    }

                    Part prt = null;

                    // When parts are not exported prt stays null, and production feedbacks then
                    // get part id -1.
                    if (_options.ExportParts)
                    {
                        prt = cam3DTri.Item3.ProjectStructure.Parts.FindByName(partName);
                        if (null == prt)
                        {
                            prt = new Part();
                            prt.Name = partName;
                            prt.Description = row["PRT_DSC"].ToTrimmedString();

                            cam3DTri.Item3.ProjectStructure.Parts.Add(prt);
                        }

                        int assId = cam3DTri.Item3.ProjectStructure.Assemblies.FindByName(assemblyName).Id;

                        // As with drawings, the first row for a part and assembly pair sets
                        // PAY_QTY and later rows for that pair are skipped.
                        if (null == prt.Assemblies.ToList().Find(ap => ap.AssemblyId == assId))
                        {
                            PartAssembly pa = new PartAssembly();
                            pa.Quantity = row["PAY_QTY"].ToInt32();
                            pa.AssemblyId = assId;

                            prt.Assemblies.Add(pa);
                        }
                    }

                    // Only rows that carry a feedback id produce feedback; the id is matched
                    // against the Order of the model's feedback types, with -1 as the fallback
                    // passed to ToInt32.
                    if (!row["FDB_PYR_ID"].IsNullOrDbNull())
                    {
                        ProductionFeedback prodFdb = new ProductionFeedback();
                        prodFdb.DrawingId = dwg.Id;
                        prodFdb.AssemblyId = ass.Id;
                        prodFdb.PartId = prt == null ? -1 : prt.Id;
                        prodFdb.FeedbackTypeId = cam3DTri.Item3.CompanyData.FeedbackTypes.FindByOrder(row["FDB_PYR_ID"].ToInt32(-1)).Id;
                        // Part-level feedback counts LMM_QTY, while the assembly-level feedback
                        // below uses PYMDB_PartQty.
                        prodFdb.Quantity = row["LMM_QTY"].ToInt32();
                        prodFdb.StartDateTime = row["FDB_PYR_DTIME"].ToDateTime(true);
                        prodFdb.EndDateTime = row["FDB_PYR_ENDTIME"].ToDateTime(true);

                        cam3DTri.Item3.Production.ProductionFeedbacks.Add(prodFdb);
                    }
                }

                DataTable feedbackMonitorAssemblies = Fabdet_Monitor_Factory.GetTekla4DExportForAssemblies(rowIds.ToArray());
                if (null != feedbackMonitorAssemblies && feedbackMonitorAssemblies.Rows.Count > 0)
                {
                    foreach (DataRow row in feedbackMonitorAssemblies.Rows)
                    {
                        // Assembly rows attach to the first model built for their project; rows
                        // whose project had no part rows find no model and are skipped.
                        Tuple<int, string, Cam3DModel> tri = cam3DListeProject.Find(t => t.Item1 == row["PRJ_ID"].ToInt32());
                        if (null != tri)
                        {
                            ProductionFeedback prodFdb = new ProductionFeedback();

                            // Drawing and assembly ids are set only when their names already exist
                            // in the model, otherwise they keep ProductionFeedback's default, and
                            // no part id is set here.
                            if (null != tri.Item3.ProjectStructure.Drawings.FindByName(row["PRJ_N_COD"].ToTrimmedString()))
                                prodFdb.DrawingId = tri.Item3.ProjectStructure.Drawings.FindByName(row["PRJ_N_COD"].ToTrimmedString()).Id;
                            if (null != tri.Item3.ProjectStructure.Assemblies.FindByName(row["ACT_N_COD"].ToTrimmedString()))
                                prodFdb.AssemblyId = tri.Item3.ProjectStructure.Assemblies.FindByName(row["ACT_N_COD"].ToTrimmedString()).Id;
                            prodFdb.FeedbackTypeId = tri.Item3.CompanyData.FeedbackTypes.FindByOrder(row["FDB_PYR_ID"].ToInt32(-1)).Id;
                            prodFdb.Quantity = row["PYMDB_PartQty"].ToInt32();
                            prodFdb.StartDateTime = row["FDB_PYR_DTIME"].ToDateTime(true);
                            prodFdb.EndDateTime = row["FDB_PYR_ENDTIME"].ToDateTime(true);

                            tri.Item3.Production.ProductionFeedbacks.Add(prodFdb);
                        }
                    }
                }

                // Saving before the files are written keeps the summed link quantities even if a
                // later file save fails.
                _database.Save();

                foreach (Tuple<int, string, Cam3DModel> tri in cam3DListeProject)
                {
                    string outputDir = Path.Combine(exportFolderPath, string.Format("{0}", tri.Item2));

                    Cam3DFile aCam3DFile = new Cam3DFile(tri.Item3);

                    aCam3DFile.ProgramData = new ProgramData();
                    // Every file records this exporter's Name and the running application's
                    // product version.
                    aCam3DFile.ProgramData.Parameters.Add(ProgramDataParameterKeyNames.ProgramDescription, Name);
                    aCam3DFile.ProgramData.Parameters.Add(ProgramDataParameterKeyNames.Version, Application.ProductVersion);

                    aCam3DFile.SaveTo(outputDir, Cam3DObjectType.Default);

                    // In technical debug mode a second, debug copy is also saved to the same
                    // folder.
                    if (Variables.IsModeDebugTech)
                        aCam3DFile.SaveToDebug(outputDir, Cam3DObjectType.Default, false);
                }
            }
        }

        /// <summary>
        /// Builds an empty production model whose company data holds every feedback type loaded in
        /// Run; it is called only from Run after _fdbType is filled, and the feedback rows rely on
        /// these types for FindByOrder.
        /// </summary>
        private Cam3DModel CreateCam3D()
        {
            Cam3DModel cam3D = new Cam3DModel();
            cam3D.Type = Cam3DType.Production;

            if (null != _fdbType && _fdbType.Count > 0)
            {
                foreach (FeedbackType type in _fdbType)
                    cam3D.CompanyData.FeedbackTypes.Add(type);
            }

            return cam3D;
        }

        /// <summary>
        /// Affects only options forms opened afterwards by ShowDialogOptions.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _isReadOnly = value;
        }

        #endregion IFeedbackDataExport

        #endregion METHODS
    }
}
