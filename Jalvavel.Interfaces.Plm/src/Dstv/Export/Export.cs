/*
 * Writes DSTV files for parts and bar nestings taken from PLM tables. Run picks the parts, bar
 * nestings, dispatching and workstation tables according to the runtime type of the export
 * parameters and loads them through Cam3D table managers. It then hands each bar to
 * ExportBarForNestingBar and each part to ExportPartForPlm through the threading manager's
 * InvokMethod. Part export converts the project structure, fills the header and writes one file
 * per target returned by GetFullPathFile. It also collects each conversion in projectDstvs, so
 * that Run can write one file per project through GetDstvFilePath at the end. The dstvOptions
 * object drives the folder layout, file names, extensions and header choices, and CheckLicense
 * guards Run and the options dialog.
 */
#region [ using ]
#region [ Base ]
using Controls = System.Windows.Forms;
using Drawing = System.Drawing;
using Forms = System.Windows.Forms;
using Globalization = System.Globalization;
using IO = System.IO;
using Linq = System.Linq;
using Text = System.Text;
using Xml = System.Xml;
using Directory = System.IO.Directory;
#endregion [ Base ]
#region [ DXR ]
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Services.Cad.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Fnc;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
#endregion [ DXR ]
#endregion [ using ]
namespace Jalvavel.Interfaces.Plm.Dstv.Export
{
    #region [ Attributes ]
    [LinkObjectInfo((int)Common.LinkObjectInfoId.Dstv)]
    #endregion [ Attributes ]
    public class Export : IProjectExport, ILinkExport, ILinkObject, SOLVEVANReadOnly
    {
        #region [ Var ]
        #region [ Privées ]
        /// <summary>
        /// Holds the DSTVExport feature entry, looked up once in the constructor. It stays null
        /// when Manager was not initialized at that moment, and CheckLicense then returns false for
        /// the whole life of this object.
        /// </summary>
        private FeatureInfo featureInfo;
        /// <summary>
        /// Options that drive folders, file names, extensions, header rows and comments. The
        /// constructor, SetOptions and DeserializeOptions each leave a non-null object here, so the
        /// path builders can read it without a null check of their own.
        /// </summary>
        private ExportOptions dstvOptions;
        /// <summary>
        /// Passed to the options form manager together with the options. Only SetReadOnly changes
        /// it.
        /// </summary>
        private bool isReadOnly;
        /// <summary>
        /// Conversions grouped by project name. Run creates a fresh dictionary before any part is
        /// exported, and ExportPartForPlm adds each converted part under its project's name. Only
        /// the one-file-per-project step at the end of Run reads the lists back.
        /// </summary>
        private Dictionary<String, List<ValvoNia.Cad.Dstv.Dstv>> projectDstvs = null;
        /// <summary>
        /// The threading manager of the current run, used to log errors raised while writing files.
        /// </summary>
        private IExportThreadingManager exportThreadingManager = null;
        #endregion [ Privées ]
        #endregion [ Var ]

        #region [ Properties ]
        /// <summary>
        /// Fixed answers to the link interfaces: options are available, the key name is constant,
        /// there is no workstation list (null), no CAM creation and no mixed workstation type.
        /// </summary>
        public bool HasOptions { get { return true; } }
        public string Name { get { return "LINK_DSTV_EXPORT"; } }
        public List<WsType> Workstations { get { return null; } }
		public bool CreateCAM { get { return false; } }
        public bool IsMixedWSType { get { return false; } }
        #endregion [ Properties ]

        #region [ Constructeur ]
        /// <summary>
        /// The feature is looked up only when Manager is already initialized. Options always start
        /// as a default ExportOptions, so GetOptions and the export methods have an object to read
        /// before SetOptions or DeserializeOptions runs.
        /// </summary>
        public Export()
        {
            if(Manager.Initialized)
            {
                this.featureInfo = Manager.CompleteFeatureInfoList[Features.DSTVExport];
            }

            this.dstvOptions = new ExportOptions();
        }
        #endregion [ Constructeur ]

        #region [ Methodes ]

        #region [ Start ]
        /// <summary>
        /// Builds the data set for one export run and writes the files. The license check sits
        /// before the try block, so a ProtectException reaches the caller directly and the thread
        /// culture is not changed. Only the branch that matches the runtime type of parameters
        /// loads tables. A null parameters object, or a type none of the branches test, loads
        /// nothing, and the method returns without writing. Cancellation is rethrown, any other
        /// exception is logged on exportThreading, and the finally block resets the culture.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
            if(!this.CheckLicense())
            {
                throw new ProtectException();
            }

			try
			{
				// Stored in a field so that ExportPartForPlm and ExportBarForNestingBar, which run
				// through delegates, can log their own exceptions on the same manager.
				this.exportThreadingManager = exportThreading;
				// Numbers are written with a clone of the shared culture whose group separator is
				// empty. A value such as 12345.5 therefore comes out without thousands grouping,
				// while the decimal separator stays that of Variables.Culture. Because a clone is
				// used, the shared culture object itself is not modified.
				var globalCulture = (System.Globalization.CultureInfo)Variables.Culture.Clone();
				globalCulture.NumberFormat.NumberGroupSeparator = "";
				System.Threading.Thread.CurrentThread.CurrentCulture = globalCulture;

                // The link data name is used only by the bar export, which passes it to
                // DstvConverter.ToDstvBar.
                string exportName = linkData.Name;

                #region PLM
                if (parameters != null)
                {
                    // Every table starts null, and a table that stays null switches off what
                    // depends on it. A null nestBarTable sends the run to the plain part loop, a
                    // null wsTable leaves the next-workstation comments empty, and null
                    // dispatching data turns off drawing and assembly filtering.
                    DataTable dispatchingData = null;
                    Part_Table partTable = null;
                    NestBar_Table nestBarTable = null;
                    Nesting_Table nestingTable = null;
                    Nestdet_Table nestdetTable = null;
                    DataTable wsBars = null;
                    DataTable wsTable = null;
                    // -1 means no subcontractor. The value is passed to Part_Factory, and while it
                    // stays negative the next-workstation table is loaded.
                    int subContractorId = -1;
                    if (parameters is ProjectExportParameters)
                    {
                        ProjectExportParameters projectExportParameters = (ProjectExportParameters)parameters;

                        // A project export needs a MEF id above -1, at least one workstation id
                        // and a threading manager. Otherwise every table stays null and nothing is
                        // written.
                        if (projectExportParameters.MefId > -1)
                        {
                            if ((projectExportParameters.WsIdList != null) && (projectExportParameters.WsIdList.Count > 0))
                            {
                                if (exportThreading != null)
                                {
                                    ILinkSubContractor projectSbContractor = projectExportParameters as ILinkSubContractor;
                                    if (projectSbContractor != null)
                                    {
                                        subContractorId = projectSbContractor.SubContractorId;
                                    }

                                    int mefId = projectExportParameters.MefId;
                                    // Only the first workstation id is tested against -1, while
                                    // the factories below receive the whole WsIdList.
                                    int wsId = projectExportParameters.WsIdList[0];

                                    if ((!String.IsNullOrEmpty(exportFolderPath)) && (mefId > -1) && (wsId > -1))
                                    {
                                        partTable = Part_Factory.GetPartsFromMefAndBradavanWs(mefId, projectExportParameters.WsIdList, subContractorId);
                                        // Dispatching rows are loaded for the whole MEF and
                                        // workstation set. ExportPartForPlm later narrows them to
                                        // one PCE_ID per part.
                                        dispatchingData = Fabdet_Factory.GetDispatchingForPartMefAndBradavanWs(mefId, projectExportParameters.WsIdList, -1);

                                        // Next-workstation data is loaded only when no
                                        // subcontractor was given. In a subcontracted export the
                                        // header comments set to NextWSName or NextWSDes therefore
                                        // become empty strings.
                                        if (subContractorId < 0)
                                        {
                                            wsTable = Ws_Factory.GetNextWsForPartByMef(mefId);
                                        }
                                    }
                                    // Bar tables are loaded only when the options ask for bar
                                    // files. A non-null nestBarTable with rows later switches Run
                                    // to exporting bars and their nested parts instead of the
                                    // plain part loop.
                                    if (dstvOptions.Export.BarFile.ExportBar)
                                    {
                                        if ((!String.IsNullOrEmpty(exportFolderPath)) && (mefId > -1) && (wsId > -1))
                                        {
                                            nestBarTable = NestBar_Factory.GetByMefAndBradavanWs(mefId, projectExportParameters.WsIdList, projectExportParameters.NestingIdList, false);
                                            // When the caller named nestings, only those nestings
                                            // supply cutting sheets. Otherwise every nesting of
                                            // the MEF is loaded. Nesting details and bar
                                            // workstations are always taken for the whole MEF in
                                            // this branch.
                                            if (projectExportParameters.NestingIdList != null)
                                            {
                                                nestingTable = Nesting_Factory.GetByNesId(projectExportParameters.NestingIdList);
                                            }
                                            else
                                            {
                                                nestingTable = Nesting_Factory.GetByMefId(mefId);
                                            }
                                            nestdetTable = Nestdet_Factory.GetByMefId(mefId);
                                            wsBars = Ws_Factory.GetWsListForBarsByMef(mefId);
                                        }
                                    }

                                }
                            }
                        }
                    }
                    else if (parameters is FabricationJobExportParameters)
                    {
                        // A fabrication job exports the parts of the first nesting id only. No
                        // dispatching, next-workstation or bar-workstation tables are loaded here,
                        // so the drawing and assembly filters stay inactive and the workstation
                        // comments stay empty.
                        FabricationJobExportParameters lineExportParameters = (FabricationJobExportParameters)parameters;
                        if ((lineExportParameters.NestingIdList != null) && (lineExportParameters.NestingIdList.Count > 0) && (lineExportParameters.NestingIdList[0] > -1))
                        {
                            if (exportThreading != null)
                            {
                                partTable = Part_Factory.GetByNesId(lineExportParameters.NestingIdList[0]);
                                if (dstvOptions.Export.BarFile.ExportBar)
                                {
                                    if ((!String.IsNullOrEmpty(exportFolderPath)) && (lineExportParameters.NestingIdList.Count > 0) && (lineExportParameters.NestingIdList[0] > -1))
                                    {
                                        nestBarTable = NestBar_Factory.GetByNesId(lineExportParameters.NestingIdList[0], false, true);
                                        nestingTable = Nesting_Factory.GetByNesId(lineExportParameters.NestingIdList);
                                        nestdetTable = Nestdet_Factory.GetByNesId(lineExportParameters.NestingIdList[0], true, true);
                                    }
                                }
                            }
                        }
                    }
                    else if (parameters is DefaultExportParameters)
                    {
                        // A default export loads the parts of one selection. No bar tables are
                        // loaded in this branch, so even with bar export on, the run goes through
                        // the plain part loop.
                        DefaultExportParameters defaultExportParameters = (DefaultExportParameters)parameters;

                        if (defaultExportParameters.SelectionId > -1)
                        {
                            if (exportThreading != null)
                            {
                                int selectionId = defaultExportParameters.SelectionId;
                                if ((!String.IsNullOrEmpty(exportFolderPath)) && (selectionId > -1))
                                {
                                    partTable = Part_Factory.GetBySlcId(selectionId);
                                }
                            }
                        }

                        if (dstvOptions.Export.BarFile.ExportBar)
                        {
                            int nestingCount = defaultExportParameters.NestingIdList.Count;
                        }
                    }
                    #region Part
                    // Nothing is written when no parts were found, even if bar tables were loaded,
                    // because the bar loop sits inside this block.
                    if ((partTable != null) && (partTable.Count > 0))
                    {
                        using (Cam3DPartTableManager cam3DPartTableManager = new Cam3DPartTableManager(partTable))
                        {
                            // Parts are loaded at tooling level, and Param.GestionGuid raises the
                            // level to Full. The project structure read by ExportPartForPlm comes
                            // from this load.
                            cam3DPartTableManager.Context.Level = Cam3DUpdateLevel.Toolings;
                            if (Param.GestionGuid)
                            {
                                cam3DPartTableManager.Context.Level = Cam3DUpdateLevel.Full;
                            }
                            cam3DPartTableManager.Load();

                            // Created after the parts are loaded and before any ExportPartForPlm
                            // call adds to it. Each Run starts with an empty dictionary, so
                            // conversions from an earlier run do not end up in this run's
                            // per-project files.
                            projectDstvs = new Dictionary<string, List<ValvoNia.Cad.Dstv.Dstv>>();
                            #region Nesting
                            // With a non-empty bar table, the run exports each bar and the parts
                            // nested in it. It then returns without reaching the plain part loop
                            // or the one-file-per-project step.
                            if (nestBarTable != null)
                            {
                                if (nestBarTable.Count > 0)
                                {
                                    exportThreading.ReportProgress(0);

                                    int progress = 0;
                                    using (Cam3DNestBarTableManager cam3DNesBarTableManager = new Cam3DNestBarTableManager(nestBarTable))
                                    {
                                        cam3DNesBarTableManager.Context.Level = Cam3DUpdateLevel.Toolings;
                                        cam3DNesBarTableManager.Load();

                                        // barCount drives progress. progressNesId records nestings
                                        // whose parts were already sent, so that each nesting's
                                        // parts go out once even when the nesting holds several
                                        // bars. A part found in two different nestings is exported
                                        // once for each nesting.
                                        int barCount = 0;
                                        List<int> progressNesId = new List<int>();
                                        #region BarNesting
                                        foreach (Cam3DNestBarRowManager barRowManager in cam3DNesBarTableManager.Rows)
                                        {
                                            #region Ws
                                            List<string> wsNames = new List<string>();
                                            List<string> wsDescriptions = new List<string>();

                                            // Workstations attached to this bar are collected in
                                            // row order from wsBars. Only project exports load
                                            // wsBars. In other cases both lists stay empty, and
                                            // bar comments based on them become empty strings.
                                            if (wsBars != null)
                                            {
                                                DataRow[] wssDataRow = wsBars.Select("BAR_ID = " + barRowManager.NestBarRow.BAR_ID.ToString());

                                                if (wssDataRow != null)
                                                {
                                                    if (wssDataRow.Length > 0)
                                                    {
                                                        foreach (DataRow wsDataRow in wssDataRow)
                                                        {
                                                            wsNames.Add(wsDataRow["BAR_WS_IDN"].ToString().Trim());
                                                            wsDescriptions.Add(wsDataRow["BAR_WS_DES"].ToString().Trim());
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion Ws

                                            // Progress is reported before and after each bar. The
                                            // bar itself is written through InvokMethod, with a
                                            // delegate that closes over this iteration's
                                            // barRowManager and workstation lists.
                                            exportThreading.ReportProgress(progress);

                                            ((IMethodInvoker)exportThreading).InvokMethod((MethodInvoker)delegate() { this.ExportBarForNestingBar(barRowManager, exportFolderPath, exportName, wsNames, wsDescriptions); });

                                            if (!progressNesId.Contains(barRowManager.NestBarRow.NES_ID.ToInt32(0)))
                                            {
                                                #region Nesting
                                                Nestdet_Table nestdetTableProgress = nestdetTable;
                                                // The filter limits the nesting details to the
                                                // current NES_ID, so only pieces of this nesting are
                                                // gathered. The loop keeps each PCE_ID once, because
                                                // a piece can appear in several detail rows of the
                                                // same nesting.
                                                nestdetTableProgress.Filter = "NES_ID = " + barRowManager.NestBarRow.NES_ID.ToString();

                                                List<int> ids = new List<int>();
                                                foreach (int id in nestdetTableProgress.Select(nd => nd.PCE_ID.ToInt32(0)))
                                                {
                                                    if (!ids.Contains(id))
                                                    {
                                                        ids.Add(id);
                                                    }
                                                }

                                                // The NES_BON of this nesting is passed to
                                                // ExportPartForPlm as the cutting sheet.
                                                // GetFullPathFile uses it as a subfolder name when
                                                // OneFolderPerCuttingSheet is on.
                                                var cuttingSheet = nestingTable.Where(nr => nr.NES_ID.ToInt32(0) == barRowManager.NestBarRow.NES_ID.ToInt32(0)).FirstOrDefault().NES_BON?.ToString();

                                                #region Part
                                                foreach (int partId in ids)
                                                {
                                                    // Only pieces that also exist in the loaded part
                                                    // table are exported. Piece ids from the nesting
                                                    // with no loaded part row are skipped.
                                                    Cam3DPartRowManager partRow = cam3DPartTableManager.Rows.Where(r => r.PartRow.PCE_ID.ToInt32(0) == partId).FirstOrDefault();
                                                    if (partRow != null)
                                                    {
                                                        String nextWsName = "";
                                                        String nextWsDes = "";
                                                        if (wsTable != null)
                                                        {
                                                            if (wsTable.Rows != null && wsTable.Rows.Count > 0)
                                                            {
                                                                // The next workstation is used only when exactly one
                                                                // row matches the PCE_ID. No match, or several
                                                                // matches, leave both strings empty.
                                                                DataRow[] datas = wsTable.Select("PCE_ID = " + partRow.PartRow.PCE_ID);
                                                                if (datas != null && datas.Length == 1)
                                                                {
                                                                    nextWsName = datas[0]["BAR_WS_IDN"].ToString().Trim();
                                                                    nextWsDes = datas[0]["BAR_WS_DES"].ToString().Trim();
                                                                }
                                                            }
                                                        }
                                                        ((IMethodInvoker)exportThreading).InvokMethod((MethodInvoker)delegate () { this.ExportPartForPlm(partRow, exportFolderPath, cuttingSheet, dispatchingData, nextWsName, nextWsDes); });
                                                    }
                                                }
                                                #endregion Part
                                                // The nesting is recorded only after its parts were
                                                // dispatched, which keeps a later bar of the same
                                                // nesting from sending them again.
                                                progressNesId.Add(barRowManager.NestBarRow.NES_ID.ToInt32(0));
                                                #endregion Nesting
                                            }
                                            barCount++;
                                            // Progress is the share of bars done, as a whole
                                            // percentage. After 3 of 8 bars it is (3 / 8) * 100 =
                                            // 37.5, which the int cast truncates to 37.
                                            progress = (int)(((float)barCount / ((float)nestBarTable.Count)) * 100);
                                            exportThreading.ReportProgress(progress);
                                        }
                                        #endregion BarNesting
                                    }
                                    // This return leaves from inside the try block, so the finally
                                    // block still resets the thread culture.
                                    return;
                                }
                            }
                            #endregion Nesting

                            exportThreading.ReportProgress(0);
                            int progressPart = 0;
                            int progressPartCount = 0;
                            #region Part
                            // Plain part mode. Each loaded part row is exported once with no
                            // cutting sheet, using the same next-workstation lookup as the nesting
                            // loop.
                            foreach (Cam3DPartRowManager partRow in cam3DPartTableManager.Rows)
                            {
                                String nextWsName = "";
                                String nextWsDes = "";
                                if (wsTable != null)
                                {
                                    if (wsTable.Rows != null && wsTable.Rows.Count > 0)
                                    {
                                        DataRow[] datas = wsTable.Select("PCE_ID = " + partRow.PartRow.PCE_ID);
                                        if (datas != null && datas.Length == 1)
                                        {
                                            nextWsName = datas[0]["BAR_WS_IDN"].ToString().Trim();
                                            nextWsDes = datas[0]["BAR_WS_DES"].ToString().Trim();
                                        }
                                    }
                                }
                                exportThreading.ReportProgress(progressPart);
                                ((IMethodInvoker)exportThreading).InvokMethod((MethodInvoker)delegate () { this.ExportPartForPlm(partRow, exportFolderPath, null, dispatchingData, nextWsName, nextWsDes); });
                                progressPartCount++;
                                // Uses the same percentage rule as the bars, relative to
                                // partTable.Count. For example, 1 of 3 parts gives 33 and 3 of 3
                                // gives 100.
                                progressPart = (int)(((float)progressPartCount / ((float)partTable.Count)) * 100);
                                exportThreading.ReportProgress(progressPart);
                            }
                            #endregion Part

                            #region Header

                            // One file per project: each non-empty project name in projectDstvs
                            // gets a single DSTV file holding all of that project's conversions.
                            // GetDstvFilePath returns an empty path when the export folder is
                            // missing, and that project is then skipped.
                            if (dstvOptions.Export.File.OneFilePerProject)
                            {
                                if (projectDstvs != null)
                                {
                                    if (projectDstvs.Count > 0)
                                    {
                                        foreach (String key in projectDstvs.Keys)
                                        {
                                            if (!String.IsNullOrEmpty(key))
                                            {
                                                List<ValvoNia.Cad.Dstv.Dstv> dstvList = projectDstvs[key];
                                                if (dstvList != null)
                                                {
                                                    if (dstvList.Count > 0)
                                                    {
                                                        String fullPath = GetDstvFilePath(key, exportFolderPath);
                                                        if (!String.IsNullOrEmpty(fullPath))
                                                        {
                                                            DstvFile dstvFile = new DstvFile(fullPath, projectDstvs[key]);
                                                            dstvFile.Write();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            #endregion Header
                        }
                    }
                    #endregion Part
                }
                #endregion  PLM

                return;
			}
			catch(UserCanceledOperationException)
			{
				// Cancellation goes back to the caller unchanged instead of becoming a log entry
				// like the other exceptions.
				throw;
			}
			catch(Exception ex)
			{
                // Without a threading manager the exception is dropped with no trace, and Run
                // returns as if it had finished.
                if (exportThreading != null)
                {
                    exportThreading.AddLogMessage(ex);
                }
            }
            finally
			{
				// The culture is set to Variables.Culture itself, not to whatever culture the
				// thread had before Run started.
				System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
			}
		}

        #endregion [ Start ]

        #region [ ExportPartForPlm ]
        /// <summary>
        /// Converts one part row to DSTV and writes it. The argument checks sit outside the try
        /// block, so an empty folder or a null row raises ArgumentNullException to the caller.
        /// Later failures are logged on exportThreadingManager and the part is skipped. Only a
        /// Cam3D of type Part is handled, and only when its first project-structure part belongs to
        /// a project with a name; anything else returns without output. The conversion always joins
        /// projectDstvs, but it is written here only when OneFilePerProject is off.
        /// </summary>
        private void ExportPartForPlm(Cam3DPartRowManager partRow, string exportFolderPath, string cuttingSheet, DataTable dispatchingTable, string nextWsName, string nextWsDes)
        {
            #region Variables
            if(String.IsNullOrEmpty(exportFolderPath))
            {
                throw new System.ArgumentNullException("exportFolderPath");
            }
            if(partRow == null)
            {
                throw new System.ArgumentNullException("partRow");
            }
            #endregion Variables
            try
            {
                ValvoNia.Cad.Cam3D.Cam3D cam3d = partRow.Cam3D;
                if(cam3d != null && cam3d.Type == Cam3DType.Part)
                {
                    ValvoNia.Cad.Cam3D.ProjectStructure.Part partStructure = cam3d.ProjectStructure.Parts.GetFirst();
                    if(partStructure != null)
                    {
                        if(partStructure.GetProject() != null)
                        {
                            if(!String.IsNullOrEmpty(partStructure.GetProject().Name))
                            {
                                // Auto marks are adjusted on the project structure before
                                // conversion. When nibbling conversion is on, holes are also
                                // passed to NibbleHoles at this point, so DstvConverter sees the
                                // changed part.
                                PartExtensions.AjustAutoMark(partStructure, dstvOptions.AutoMarkOptions);
                                if(dstvOptions.NibblingOptions.ActivateConversion)
                                {
                                    PartExtensions.NibbleHoles(partStructure, dstvOptions.NibblingOptions);
                                }

                                List<string> guids = new List<string>();

                                // GUIDs are gathered only when ManageGuids is on and the first
                                // item's first GUID is non-empty. In that case every non-empty
                                // InternalGuid of every item is added, and duplicates are not
                                // removed.
                                if(dstvOptions.Export.File.ManageGuids)
                                {
                                    if(partStructure.PartItems != null && partStructure.PartItems.Count > 0)
                                    {
                                        if(partStructure.PartItems[0].Guids != null && partStructure.PartItems[0].Guids.Count > 0)
                                        {
                                            if(!String.IsNullOrEmpty(partStructure.PartItems[0].Guids[0].InternalGuid))
                                            {
                                                foreach(PartItem pi in partStructure.PartItems)
                                                {
                                                    if(pi.Guids.Count > 0)
                                                    {
                                                        foreach(PartGuid guid in pi.Guids)
                                                        {
                                                            if(!String.IsNullOrEmpty(guid.InternalGuid))
                                                            {
                                                                guids.Add(guid.InternalGuid);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if(guids != null)
                                {
                                    // A single null entry makes the file loop below run once
                                    // without a GUID. GetFullPathFile then returns plain names
                                    // with counted quantities, instead of one file per GUID with
                                    // quantity 1.
                                    if(guids.Count == 0)
                                    {
                                        guids.Add(null);
                                    }
                                }

                                PartToolings PartToolings = partStructure.GetToolings();
                                // Marking toolings are removed from the part before conversion.
                                // ToList takes a snapshot first, so RemoveTooling does not change
                                // the sequence being iterated.
                                List<PartTooling> removeMarking = PartToolings.Where(t => t.Status == ToolingStatus.Marking).ToList();
                                if (removeMarking != null)
                                {
                                    if (removeMarking.Count > 0)
                                    {
                                        foreach (PartTooling t in removeMarking)
                                        {
                                            partStructure.RemoveTooling(t);
                                        }
                                    }
                                }

                                // The converter fills the header and comments from the export
                                // options. The code below overrides only selected fields of its
                                // result.
                                ValvoNia.Cad.Dstv.Dstv dstvPart = DstvConverter.ToDstv(partStructure, dstvOptions.Export);
                                if(dstvPart != null)
                                {
                                    // Only NextWSName (next workstation name) and NextWSDes (next
                                    // workstation description) override a header comment. Any
                                    // other setting keeps what the converter produced.
                                    switch(dstvOptions.Export.Header.Comment1)
                                    {
                                        case DstvHeaderComment.NextWSName:
                                            dstvPart.StEntity.Cmt1 = nextWsName;
                                            break;
                                        case DstvHeaderComment.NextWSDes:
                                            dstvPart.StEntity.Cmt1 = nextWsDes;
                                            break;
                                    }
                                    switch (dstvOptions.Export.Header.Comment2)
                                    {
                                        case DstvHeaderComment.NextWSName:
                                            dstvPart.StEntity.Cmt2 = nextWsName;
                                            break;
                                        case DstvHeaderComment.NextWSDes:
                                            dstvPart.StEntity.Cmt2 = nextWsDes;
                                            break;
                                    }
                                    switch (dstvOptions.Export.Header.Comment3)
                                    {
                                        case DstvHeaderComment.NextWSName:
                                            dstvPart.StEntity.Cmt3 = nextWsName;
                                            break;
                                        case DstvHeaderComment.NextWSDes:
                                            dstvPart.StEntity.Cmt3 = nextWsDes;
                                            break;
                                    }
                                    switch (dstvOptions.Export.Header.Comment4)
                                    {
                                        case DstvHeaderComment.NextWSName:
                                            dstvPart.StEntity.Cmt4 = nextWsName;
                                            break;
                                        case DstvHeaderComment.NextWSDes:
                                            dstvPart.StEntity.Cmt4 = nextWsDes;
                                            break;
                                    }

                                    // Each converted part is filed under its project name whatever
                                    // the file mode. In per-file mode the list is simply never
                                    // read.
                                    if (!projectDstvs.ContainsKey(partStructure.GetProject().Name))
                                    {
                                        projectDstvs.Add(partStructure.GetProject().Name, new List<ValvoNia.Cad.Dstv.Dstv>());                                        
                                    }

                                    projectDstvs[partStructure.GetProject().Name].Add(dstvPart);

                                    if (!dstvOptions.Export.File.OneFilePerProject)
                                    {
                                        // dispatchingData maps each trimmed FMI_NUM to its
                                        // distinct trimmed INS_NUM values for this piece.
                                        // GetFullPathFile compares the keys with drawing names and
                                        // the values with assembly names. For example, rows (D1,
                                        // A1), (D1, A2) and (D1, A1) give D1 -> [A1, A2]. The map
                                        // stays null when no dispatching table was loaded, and
                                        // that turns the filtering off.
                                        Dictionary<string, List<string>> dispatchingData = null;
                                        // Keeps each mark's text as first seen. Placeholder
                                        // replacement can then start from the untouched text for
                                        // every file of this part, instead of from text already
                                        // filled in for a previous file.
                                        Dictionary<SiEntity, string> originalMarkTexts = new Dictionary<SiEntity, string>();
                                        if (dispatchingTable != null)
                                        {
                                            dispatchingData = new Dictionary<string, List<string>>();
                                            DataRow[] dispatchingRows = dispatchingTable.Select(String.Format("PCE_ID = {0}", partRow.PartRow.PCE_ID));

                                            if (dispatchingRows != null)
                                            {
                                                foreach (DataRow r in dispatchingRows)
                                                {
                                                    if (!dispatchingData.ContainsKey(r["FMI_NUM"].ToString().Trim()))
                                                    {
                                                        dispatchingData.Add(r["FMI_NUM"].ToString().Trim(), new List<string>());
                                                    }

                                                    if (!dispatchingData[r["FMI_NUM"].ToString().Trim()].Contains(r["INS_NUM"].ToString().Trim()))
                                                    {
                                                        dispatchingData[r["FMI_NUM"].ToString().Trim()].Add(r["INS_NUM"].ToString().Trim());
                                                    }
                                                }
                                            }
                                        }
                                        // Runs one pass per GUID, or a single pass with null. Each
                                        // pass asks GetFullPathFile for target paths with their
                                        // drawing name, assembly name and quantity, then writes
                                        // the same converted part to each path after setting its
                                        // header.
                                        foreach (String guid in guids)
                                        {
                                            List<Tuple<string, string, string, int>> filePaths = GetFullPathFile(partStructure, exportFolderPath, cuttingSheet, dispatchingData, guid);
                                            if (filePaths != null && filePaths.Count > 0)
                                            {
                                                foreach (Tuple<string, string, string, int> filePathData in filePaths)
                                                {
                                                    // Entries with an empty path are skipped. Item2 and
                                                    // Item3 fill the header rows configured as Drawing
                                                    // or Assembly only when they are non-empty.
                                                    // Otherwise those rows keep the values they already
                                                    // have on dstvPart.
                                                    if (!String.IsNullOrEmpty(filePathData.Item1))
                                                    {
                                                        if (!String.IsNullOrEmpty(filePathData.Item2))
                                                        {
                                                            if (dstvOptions.Export.Header.Row1 == DstvHeaderStructure.Drawing)
                                                            {
                                                                dstvPart.StEntity.Affaire = filePathData.Item2;
                                                            }
                                                            if (dstvOptions.Export.Header.Row2 == DstvHeaderStructure.Drawing)
                                                            {
                                                                dstvPart.StEntity.Plan = filePathData.Item2;
                                                            }
                                                            if (dstvOptions.Export.Header.Row3 == DstvHeaderStructure.Drawing)
                                                            {
                                                                dstvPart.StEntity.Assemblage = filePathData.Item2;
                                                            }
                                                            if (dstvOptions.Export.Header.Row4 == DstvHeaderStructure.Drawing)
                                                            {
                                                                dstvPart.StEntity.Piece = filePathData.Item2;
                                                            }
                                                        }
                                                        if (!String.IsNullOrEmpty(filePathData.Item3))
                                                        {
                                                            if (dstvOptions.Export.Header.Row1 == DstvHeaderStructure.Assembly)
                                                            {
                                                                dstvPart.StEntity.Affaire = filePathData.Item3;
                                                            }
                                                            if (dstvOptions.Export.Header.Row2 == DstvHeaderStructure.Assembly)
                                                            {
                                                                dstvPart.StEntity.Plan = filePathData.Item3;
                                                            }
                                                            if (dstvOptions.Export.Header.Row3 == DstvHeaderStructure.Assembly)
                                                            {
                                                                dstvPart.StEntity.Assemblage = filePathData.Item3;
                                                            }
                                                            if (dstvOptions.Export.Header.Row4 == DstvHeaderStructure.Assembly)
                                                            {
                                                                dstvPart.StEntity.Piece = filePathData.Item3;
                                                            }
                                                        }
                                                        // A quantity of -1 means GetFullPathFile counted
                                                        // nothing for this path, so the converter's quantity
                                                        // stays. With a GUID the quantity is 1.
                                                        if (filePathData.Item4 > -1)
                                                        {
                                                            dstvPart.StEntity.Qty = filePathData.Item4;
                                                        }
                                                        // With a GUID, each header row set to GUID becomes
                                                        // part name, underscore and GUID. For example, part
                                                        // B12 with GUID g1 gives B12_g1.
                                                        if (!String.IsNullOrEmpty(guid))
                                                        {
                                                            if (dstvOptions.Export.Header.Row1 == DstvHeaderStructure.GUID)
                                                            {
                                                                dstvPart.StEntity.Affaire = partStructure.Name + "_" + guid;
                                                            }
                                                            if (dstvOptions.Export.Header.Row2 == DstvHeaderStructure.GUID)
                                                            {
                                                                dstvPart.StEntity.Plan = partStructure.Name + "_" + guid;
                                                            }
                                                            if (dstvOptions.Export.Header.Row3 == DstvHeaderStructure.GUID)
                                                            {
                                                                dstvPart.StEntity.Assemblage = partStructure.Name + "_" + guid;
                                                            }
                                                            if (dstvOptions.Export.Header.Row4 == DstvHeaderStructure.GUID)
                                                            {
                                                                dstvPart.StEntity.Piece = partStructure.Name + "_" + guid;
                                                            }
                                                        }
                                                        if (dstvPart.MarkCollection != null)
                                                        {
                                                            if (dstvPart.MarkCollection.Count > 0)
                                                            {
                                                                foreach (SiEntity item in dstvPart.MarkCollection)
                                                                {
                                                                    if (!originalMarkTexts.ContainsKey(item))
                                                                    {
                                                                        originalMarkTexts.Add(item, item.Lib);
                                                                    }
                                                                    // The original text is restored before any
                                                                    // placeholder is replaced. Placeholders built from
                                                                    // the Fields constants, wrapped in dollar signs,
                                                                    // then take this file's Plan, Assemblage and Piece,
                                                                    // which were set just above. The PART and PART_GUID
                                                                    // placeholders both take Piece.
                                                                    item.Lib = originalMarkTexts[item];
                                                                    if (item.Lib.Contains($"${Fields.DRAWING}$"))
                                                                    {
                                                                        item.Lib = item.Lib.Replace($"${Fields.DRAWING}$", dstvPart.StEntity.Plan);
                                                                    }
                                                                    if (item.Lib.Contains($"${Fields.ASSEMBLY}$"))
                                                                    {
                                                                        item.Lib = item.Lib.Replace($"${Fields.ASSEMBLY}$", dstvPart.StEntity.Assemblage);
                                                                    }
                                                                    if (item.Lib.Contains($"${Fields.PART}$"))
                                                                    {
                                                                        item.Lib = item.Lib.Replace($"${Fields.PART}$", dstvPart.StEntity.Piece);
                                                                    }
                                                                    if (item.Lib.Contains($"${Fields.PART_GUID}$"))
                                                                    {
                                                                        item.Lib = item.Lib.Replace($"${Fields.PART_GUID}$", dstvPart.StEntity.Piece);
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        // One file is written per path. With several paths,
                                                        // the same dstvPart is written several times, each
                                                        // time with that path's header and marks.
                                                        DstvFile dstvFile = new DstvFile(filePathData.Item1, dstvPart);

                                                        dstvFile.Write();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The exception is caught here, so the call returns normally and the caller's loop
                // is not interrupted by this part.
                if (this.exportThreadingManager != null)
                {
                    this.exportThreadingManager.AddLogMessage(ex);
                }
            }
            return;
        }
        #endregion [ ExportPartForPlm ]

        #region [ ExportBarForNestingBar ]
        /// <summary>
        /// Converts one nesting bar to a DSTV bar file. As in the part export, null arguments throw
        /// before the try block, and later failures are logged and skip the bar. Only a Cam3D of
        /// type Cutting is handled, and only its first cutting, read as a BarNesting. Each of the
        /// four bar header comments is overwritten according to its own option, with an empty
        /// string as the fallback.
        /// </summary>
        private void ExportBarForNestingBar(Cam3DNestBarRowManager barRowManager, string exportFolderPath, String exportName, List<string> wsNames, List<string> wsDescriptions)
        {
            #region Variables
            if(String.IsNullOrEmpty(exportFolderPath))
            {
                throw new System.ArgumentNullException("exportFolderPath");
            }
            if(barRowManager == null)
            {
                throw new System.ArgumentNullException("barRowManager");
            }
            #endregion Variables
            try
            {
                ValvoNia.Cad.Cam3D.Cam3D cam3d = barRowManager.GetCam3D(Cam3DUpdateLevel.Toolings);
                if(cam3d != null && cam3d.Type == Cam3DType.Cutting)
                {
                    BarNesting nesting = cam3d.Optimizing.Cuttings.GetFirst() as BarNesting;
                    // The export folder and the run's name go to the converter as well as to the
                    // path builder below.
                    DstvBar dstvBarNesting = DstvConverter.ToDstvBar(nesting, dstvOptions.Export, exportFolderPath, exportName);
                    if(dstvBarNesting != null)
                    {
                        if(dstvOptions.Export.BarHeader.Comment1 == DstvBarHeaderComment.CuttingWsName)
                        {
                            // CuttingWsName and CuttingWsDescription take the last workstation found for the bar.
                            dstvBarNesting.BaEntity.Comment1 = wsNames.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment1 == DstvBarHeaderComment.CuttingWsDescription)
                        {
                            dstvBarNesting.BaEntity.Comment1 = wsDescriptions.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment1 == DstvBarHeaderComment.Custom3)
                        {
                            // Custom3 joins all workstation names of the bar with a spaced dash.
                            // For example, [SAW, DRILL] gives SAW - DRILL, and an empty list gives
                            // an empty comment.
                            string comment = string.Empty;
                            for(int i = 0; i < wsNames.Count; i++)
                            {
                                if(i > 0)
                                {
                                    comment += " - ";
                                }
                                comment += wsNames[i];
                            }
                            dstvBarNesting.BaEntity.Comment1 = comment;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment1 == DstvBarHeaderComment.NestingBarTrackingId)
                        {
                            // The tracking id of the nesting's stock is used when it is not null;
                            // otherwise the comment is an empty string.
                            dstvBarNesting.BaEntity.Comment1 = nesting.GetStock().TrackingID != null ? nesting.GetStock().TrackingID : string.Empty;
                        }
                        else
                        {
                            // Any other setting clears the comment, whatever the converter put
                            // there.
                            dstvBarNesting.BaEntity.Comment1 = string.Empty;
                        }
                        // Comments 2 to 4 follow the same rules as comment 1, each driven by its
                        // own option.
                        if(dstvOptions.Export.BarHeader.Comment2 == DstvBarHeaderComment.CuttingWsName)
                        {
                            dstvBarNesting.BaEntity.Comment2 = wsNames.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment2 == DstvBarHeaderComment.CuttingWsDescription)
                        {
                            dstvBarNesting.BaEntity.Comment2 = wsDescriptions.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment2 == DstvBarHeaderComment.Custom3)
                        {
                            string comment = string.Empty;
                            for(int i = 0; i < wsNames.Count; i++)
                            {
                                if(i > 0)
                                {
                                    comment += " - ";
                                }
                                comment += wsNames[i];
                            }
                            dstvBarNesting.BaEntity.Comment2 = comment;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment2 == DstvBarHeaderComment.NestingBarTrackingId)
                        {
                            dstvBarNesting.BaEntity.Comment2 = nesting.GetStock().TrackingID != null ? nesting.GetStock().TrackingID : string.Empty;
                        }
                        else
                        {
                            dstvBarNesting.BaEntity.Comment2 = string.Empty;
                        }
                        if(dstvOptions.Export.BarHeader.Comment3 == DstvBarHeaderComment.CuttingWsName)
                        {
                            dstvBarNesting.BaEntity.Comment3 = wsNames.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment3 == DstvBarHeaderComment.CuttingWsDescription)
                        {
                            dstvBarNesting.BaEntity.Comment3 = wsDescriptions.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment3 == DstvBarHeaderComment.Custom3)
                        {
                            string comment = string.Empty;
                            for(int i = 0; i < wsNames.Count; i++)
                            {
                                if(i > 0)
                                {
                                    comment += " - ";
                                }
                                comment += wsNames[i];
                            }
                            dstvBarNesting.BaEntity.Comment3 = comment;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment3 == DstvBarHeaderComment.NestingBarTrackingId)
                        {
                            dstvBarNesting.BaEntity.Comment3 = nesting.GetStock().TrackingID != null ? nesting.GetStock().TrackingID : string.Empty;
                        }
                        else
                        {
                            dstvBarNesting.BaEntity.Comment3 = string.Empty;
                        }
                        if(dstvOptions.Export.BarHeader.Comment4 == DstvBarHeaderComment.CuttingWsName)
                        {
                            dstvBarNesting.BaEntity.Comment4 = wsNames.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment4 == DstvBarHeaderComment.CuttingWsDescription)
                        {
                            dstvBarNesting.BaEntity.Comment4 = wsDescriptions.LastOrDefault() ?? string.Empty;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment4 == DstvBarHeaderComment.Custom3)
                        {
                            string comment = string.Empty;
                            for(int i = 0; i < wsNames.Count; i++)
                            {
                                if(i > 0)
                                {
                                    comment += " - ";
                                }
                                comment += wsNames[i];
                            }
                            dstvBarNesting.BaEntity.Comment4 = comment;
                        }
                        else if(dstvOptions.Export.BarHeader.Comment4 == DstvBarHeaderComment.NestingBarTrackingId)
                        {
                            dstvBarNesting.BaEntity.Comment4 = nesting.GetStock().TrackingID != null ? nesting.GetStock().TrackingID : string.Empty;
                        }
                        else
                        {
                            dstvBarNesting.BaEntity.Comment4 = string.Empty;
                        }

                        // No file is written when GetBarDstvFilePath returns an empty string,
                        // which it does when the export folder does not exist.
                        String filePath = GetBarDstvFilePath(nesting, exportFolderPath);
                        if(!String.IsNullOrEmpty(filePath))
                        {
                            DstvBarFile dstvFile = new DstvBarFile(filePath, dstvBarNesting);
                            dstvFile.Write();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                if (this.exportThreadingManager != null)
                {
                    this.exportThreadingManager.AddLogMessage(ex);
                }
            }
            return;
        }
        #endregion [ ExportBarForNestingBar ]
        #region [ GetFullPathFile ]
        /// <summary>
        /// Returns the target files for one part as (full path, drawing name, assembly name,
        /// quantity). It first fills filesPath, keyed by (folder, drawing, assembly), with a
        /// quantity where -1 means nothing was counted. Each key is then turned into a file name
        /// with the configured prefixes and extension. When the export folder does not exist the
        /// list is empty. A non-null dispachingData drops drawings missing from its keys and
        /// assemblies missing from that drawing's list.
        /// </summary>
        private List<Tuple<string, string, string, int>> GetFullPathFile(ValvoNia.Cad.Cam3D.ProjectStructure.Part part, string exportFolderPath, String cuttingSheet, Dictionary<string, List<string>> dispachingData, String guid = null)
        {
            List<Tuple<string, string, string, int>> retVal = new List<Tuple<string, string, string, int>>();

            #region Variables
            if (part == null)
            {
                throw new System.ArgumentNullException("part");
            }
            if (dstvOptions == null)
            {
                throw new System.ArgumentNullException("DstvIhiJobFile");
            }
            #endregion Variables


            #region Base path construction
            string basePath = (string)exportFolderPath.Clone();

            if(Directory.Exists(basePath))
            {
                Dictionary<Tuple<string, string, string>, int> filesPath = new Dictionary<Tuple<string, string, string>, int>();
                // The default target is the export folder itself, with no drawing or assembly and
                // quantity -1. Later branches replace or extend this entry.
                filesPath.Add(new Tuple<string, string, string>(basePath, "", ""), -1);

                #region Export en pce (Convertir en plusieurs Dstv)
                // Per-part mode adds an optional project subfolder and then, with
                // OneFolderPerDrawing, one subfolder per drawing that passes the dispatching
                // filter. Each folder is created on disk as soon as it is chosen.
                if (!dstvOptions.Export.BarFile.ExportBar)
                {
                    String project = part.GetProject().Name.ReplaceInvalidFileChars("_");
                    if (dstvOptions.Export.File.OneFolderPerProject)
                    {
                        if (part.GetProject() != null)
                        {
                            if (!string.IsNullOrEmpty(project))
                            {
                                basePath = Path.Combine(basePath, project);
                            }
                        }
                        if (!Directory.Exists(basePath))
                        {
                            Directory.CreateDirectory(basePath);
                        }
                        // Clearing drops the export-folder default, so only the project folder
                        // remains as a target.
                        filesPath.Clear();
                        filesPath.Add(new Tuple<string, string, string>(basePath, "", ""), -1);
                    }


                    if (dstvOptions.Export.File.OneFolderPerDrawing)
                    {
                        if (part.GetDrawings() != null)
                        {
                            // The list is rebuilt from drawing folders only. Each folder is added
                            // once, even when two drawings give the same folder name.
                            filesPath.Clear();
                            foreach (ValvoNia.Cad.Cam3D.ProjectStructure.Drawing dra in part.GetDrawings())
                            {
                                if (!String.IsNullOrEmpty(dra.Name))
                                {
                                    if (dispachingData != null)
                                    {
                                        if (!dispachingData.ContainsKey(dra.Name))
                                        {
                                            continue;
                                        }
                                    }
                                    String drawingPath = dra.Name.ReplaceInvalidFileChars("_");
                                    String assemblyPath = Path.Combine(basePath, drawingPath);
                                    if (!Directory.Exists(assemblyPath))
                                    {
                                        Directory.CreateDirectory(assemblyPath);
                                    }
                                    if (!filesPath.ContainsKey(new Tuple<string, string, string>(assemblyPath, "", "")))
                                    {
                                        filesPath.Add(new Tuple<string, string, string>(assemblyPath, "", ""), -1);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion Export en pce (Convertir en plusieurs Dstv)

                #region Export en bar (Convertir en 1 Dstv)
                else
                {
                    if (dstvOptions.Export.BarFile.ExportBar)
                    {
                        // Bar mode has one folder choice: a cutting-sheet subfolder, used when
                        // OneFolderPerCuttingSheet is on and a cutting sheet was given. Parts
                        // exported by the plain part loop get no cutting sheet and stay in the
                        // export folder.
                        if (dstvOptions.Export.BarFile.OneFolderPerCuttingSheet)
                        {
                            if (!string.IsNullOrEmpty(cuttingSheet))
                            {
                                basePath = Path.Combine(basePath, cuttingSheet);
                                if (!Directory.Exists(basePath))
                                {
                                    Directory.CreateDirectory(basePath);
                                }
                                filesPath.Clear();
                                filesPath.Add(new Tuple<string, string, string>(basePath, "", ""), -1);
                            }
                        }
                    }
                }
                #endregion Export en bar (Convertir en 1 Dstv)

                // Without drawing folders and without drawing or assembly prefixes, quantities are
                // summed per folder. The key carries the drawing name only when dispachingData has
                // exactly one entry; otherwise all drawings share one key. Example: the part
                // appears twice in assembly A, A lists drawing D three times and D has quantity 1,
                // so 2 * 3 * 1 = 6 is added. A second assembly with part quantity 1 listing D
                // twice adds 2, for a total of 8.
                if (!dstvOptions.Export.File.OneFolderPerDrawing && !dstvOptions.Export.File.DrawingPrefix && !dstvOptions.Export.File.AssemblyPrefix)
                {
                    if (part.GetDrawings() != null)
                    {
                        foreach (ValvoNia.Cad.Cam3D.ProjectStructure.Drawing dra in part.GetDrawings())
                        {
                            if (!String.IsNullOrEmpty(dra.Name))
                            {
                                if (dispachingData != null)
                                {
                                    if (!dispachingData.ContainsKey(dra.Name))
                                    {
                                        continue;
                                    }
                                }
                                String path = basePath.Clone() as string;

                                if (part.GetAssemblies().Count > 0)
                                {
                                    foreach (PartAssembly pa in part.Assemblies)
                                    {
                                        int partQuantity = pa.Quantity;
                                        ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = pa.GetAssembly();
                                        if (assembly.Drawings != null && assembly.Drawings.Count > 0)
                                        {
                                            if (!String.IsNullOrEmpty(assembly.Name))
                                            {
                                                if (dispachingData != null)
                                                {
                                                    if (!dispachingData[dra.Name].Contains(assembly.Name))
                                                    {
                                                        continue;
                                                    }
                                                }

                                                foreach (AssemblyDrawing ad in assembly.Drawings)
                                                {
                                                    if (ad.GetDrawing().Name == dra.Name)
                                                    {
                                                        int assemblyDrawingQuantity = ad.Quantity;

                                                        string qty = dispachingData != null && dispachingData.Count == 1 ? dra.Name : "";
                                                        if (!filesPath.ContainsKey(new Tuple<string, string, string>(path, qty, "")))
                                                        {
                                                            filesPath.Add(new Tuple<string, string, string>(path, qty, ""), 0);
                                                        }
                                                        // The default key starts at -1. It is set to 0
                                                        // before the first sum so the -1 marker is not
                                                        // included in the total.
                                                        if (filesPath[new Tuple<string, string, string>(path, qty, "")] == -1)
                                                        {
                                                            filesPath[new Tuple<string, string, string>(path, qty, "")] = 0;
                                                        }
                                                        filesPath[new Tuple<string, string, string>(path, qty, "")] += ((partQuantity * assemblyDrawingQuantity) * dra.Quantity);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise each drawing is handled on its own. In per-part mode with
                    // OneFolderPerDrawing it gets its own folder.
                    if (part.GetDrawings() != null)
                    {
                        foreach (ValvoNia.Cad.Cam3D.ProjectStructure.Drawing dra in part.GetDrawings())
                        {
                            if (!String.IsNullOrEmpty(dra.Name))
                            {
                                if (dispachingData != null)
                                {
                                    if (!dispachingData.ContainsKey(dra.Name))
                                    {
                                        continue;
                                    }
                                }
                                String drawingPath = dra.Name.ReplaceInvalidFileChars("_");
                                String path = basePath.Clone() as string;
                                if (dstvOptions.Export.File.OneFolderPerDrawing)
                                {
                                    if (!dstvOptions.Export.BarFile.ExportBar)
                                    {
                                        path = Path.Combine(basePath, drawingPath);
                                    }
                                }

                                // count sums part quantity times assembly-drawing quantity over
                                // the assemblies that use this drawing. Unlike the summed branch
                                // above, it does not multiply by the drawing's own quantity.
                                int count = 0;
                                bool hasDrawingOrAssembly = false;
                                foreach (PartAssembly pa in part.Assemblies)
                                {
                                    int partQuantity = pa.Quantity;
                                    ValvoNia.Cad.Cam3D.ProjectStructure.Assembly assembly = pa.GetAssembly();
                                    if (assembly.Drawings != null && assembly.Drawings.Count > 0)
                                    {
                                        if (!String.IsNullOrEmpty(assembly.Name))
                                        {
                                            if (dispachingData != null)
                                            {
                                                if (!dispachingData[dra.Name].Contains(assembly.Name))
                                                {
                                                    continue;
                                                }
                                            }

                                            String assemblyPath = assembly.Name.ReplaceInvalidFileChars("_");
                                            foreach (AssemblyDrawing ad in assembly.Drawings)
                                            {
                                                if (ad.GetDrawing().Name == dra.Name)
                                                {
                                                    int assemblyDrawingQuantity = ad.Quantity;
                                                    count += partQuantity * assemblyDrawingQuantity;

                                                    // The assembly goes into the key when the assembly
                                                    // prefix is on together with a drawing folder or
                                                    // drawing prefix, or when exactly one assembly of
                                                    // the part uses this drawing.
                                                    bool useAssembly = (dstvOptions.Export.File.OneFolderPerDrawing || dstvOptions.Export.File.DrawingPrefix) && dstvOptions.Export.File.AssemblyPrefix;
                                                    if (!useAssembly)
                                                    {
                                                        List<ValvoNia.Cad.Cam3D.ProjectStructure.Assembly> drawingAssemblies = part.GetAssembliesByDrawing(dra.Name);
                                                        useAssembly = drawingAssemblies != null && drawingAssemblies.Count == 1;
                                                    }

                                                    if (useAssembly)
                                                    {
                                                        hasDrawingOrAssembly = true;
                                                        // The generic key for this folder is removed because
                                                        // a more specific key takes its place.
                                                        if (filesPath.ContainsKey(new Tuple<string, string, string>(path, "", "")))
                                                        {
                                                            filesPath.Remove(new Tuple<string, string, string>(path, "", ""));
                                                        }
                                                        // This case arises only through the single-assembly
                                                        // rule. When names carry no drawing and the assembly
                                                        // does not have exactly one drawing, a key of
                                                        // (folder, no drawing, assembly) collects quantities
                                                        // under AssemblyPrefix. The Remove and Add pair
                                                        // stores the increased value: a stored 2 plus 3 more
                                                        // gives 5.
                                                        if (!dstvOptions.Export.File.OneFolderPerDrawing && !dstvOptions.Export.File.DrawingPrefix && assembly.GetDrawings().Count != 1)
                                                        {
                                                            if (dstvOptions.Export.File.AssemblyPrefix)
                                                            {
                                                                if (!filesPath.ContainsKey(new Tuple<string, string, string>(path, "", assemblyPath)))
                                                                {
                                                                    filesPath.Add(new Tuple<string, string, string>(path, "", assemblyPath), count);
                                                                }
                                                                else
                                                                {
                                                                    int temp = filesPath[new Tuple<string, string, string>(path, "", assemblyPath)];
                                                                    filesPath.Remove(new Tuple<string, string, string>(path, "", assemblyPath));
                                                                    filesPath.Add(new Tuple<string, string, string>(path, "", assemblyPath), temp + (partQuantity * assemblyDrawingQuantity));
                                                                }
                                                            }
                                                        }
                                                        else if (!filesPath.ContainsKey(new Tuple<string, string, string>(path, drawingPath, assemblyPath)))
                                                        {
                                                            filesPath.Add(new Tuple<string, string, string>(path, drawingPath, assemblyPath), partQuantity * assemblyDrawingQuantity);
                                                        }
                                                    }
                                                    else if (!dstvOptions.Export.File.OneFolderPerDrawing && !dstvOptions.Export.File.DrawingPrefix && dstvOptions.Export.File.AssemblyPrefix)
                                                    {
                                                        hasDrawingOrAssembly = true;
                                                        if (filesPath.ContainsKey(new Tuple<string, string, string>(path, "", "")))
                                                        {
                                                            filesPath.Remove(new Tuple<string, string, string>(path, "", ""));
                                                        }
                                                        if (!filesPath.ContainsKey(new Tuple<string, string, string>(path, drawingPath, assemblyPath)))
                                                        {
                                                            filesPath.Add(new Tuple<string, string, string>(path, drawingPath, assemblyPath), partQuantity * assemblyDrawingQuantity);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The drawing-only key below is considered only when a drawing
                                // folder or drawing prefix is in use.
                                if (!dstvOptions.Export.File.OneFolderPerDrawing)
                                {
                                    if (!dstvOptions.Export.File.DrawingPrefix)
                                    {
                                        continue;
                                    }
                                }
                                // Without the assembly prefix and without any assembly-based key,
                                // the generic folder key is replaced by (folder, drawing name, no
                                // assembly) carrying the summed count.
                                if (!dstvOptions.Export.File.AssemblyPrefix)
                                {
                                    if (!hasDrawingOrAssembly)
                                    {
                                        if (filesPath.ContainsKey(new Tuple<string, string, string>(path, "", "")))
                                        {
                                            filesPath.Remove(new Tuple<string, string, string>(path, "", ""));
                                            filesPath.Add(new Tuple<string, string, string>(path, dra.Name, ""), count);
                                        }
                                        if (!filesPath.ContainsKey(new Tuple<string, string, string>(path, dra.Name, "")))
                                        {
                                            filesPath.Add(new Tuple<string, string, string>(path, dra.Name, ""), count);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // Each key becomes one file name: project, drawing and assembly prefixes, each
                // followed by PrefixSeparator, then the part name and the extension. Example with
                // separator _ and names that ReplaceInvalidFileChars leaves unchanged: project P1,
                // drawing D2, part B12 and Nc1File give P1_D2_B12.nc1.
                foreach (Tuple<string, string, string> key in filesPath.Keys)
                {
                    int assemblyDrawingQuantity = filesPath[key];
                    string drawingNameModification = string.Empty;
                    if (dstvOptions.Export.File.ProjectPrefix)
                    {
                        if (part.GetProject() != null)
                        {
                            if (!string.IsNullOrEmpty(part.GetProject().Name))
                            {
                                String drawingPath = part.GetProject().Name.ReplaceInvalidFileChars("_");
                                drawingNameModification += drawingPath + dstvOptions.Export.File.PrefixSeparator;
                            }
                        }
                    }

                    if (dstvOptions.Export.File.DrawingPrefix)
                    {
                        // A part with exactly one named drawing uses that drawing whatever the key
                        // holds. Otherwise the key's drawing name is used when it is non-empty.
                        if (part.GetDrawings() != null && part.GetDrawings().Count == 1 && !string.IsNullOrEmpty(part.GetDrawings()[0].Name))
                        {
                            String drawingPath = part.GetDrawings()[0].Name.ReplaceInvalidFileChars("_");
                            drawingNameModification += drawingPath + dstvOptions.Export.File.PrefixSeparator;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(key.Item2))
                            {
                                drawingNameModification += key.Item2.ReplaceInvalidFileChars("_") + dstvOptions.Export.File.PrefixSeparator;
                            }
                        }
                    }

                    if (dstvOptions.Export.File.AssemblyPrefix)
                    {
                        // The same rule applies to assemblies. key.Item3 already passed through
                        // ReplaceInvalidFileChars when the key was built, so it is appended as it
                        // is.
                        if (part.GetAssemblies() != null && part.GetAssemblies().Count == 1 && !string.IsNullOrEmpty(part.GetAssemblies()[0].Name))
                        {
                            String drawingPath = part.GetAssemblies()[0].Name.ReplaceInvalidFileChars("_");
                            drawingNameModification += drawingPath + dstvOptions.Export.File.PrefixSeparator;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(key.Item3))
                            {
                                drawingNameModification += key.Item3 + dstvOptions.Export.File.PrefixSeparator;
                            }
                        }
                    }

                    string fileName = String.Empty;

                    // A part without a name yields no entry, so nothing is written for it.
                    if (!String.IsNullOrEmpty(part.Name))
                    {
                        fileName = part.Name.ReplaceInvalidFileChars("_");
                        if (!String.IsNullOrEmpty(drawingNameModification))
                        {
                            fileName = drawingNameModification + fileName;
                        }
                        string barExtension = String.Empty;
                        switch (dstvOptions.Export.File.Extension)
                        {
                            case DstvFileExtension.NcFile: barExtension = ".nc"; break;
                            case DstvFileExtension.Nc1File: barExtension = ".nc1"; break;
                            case DstvFileExtension.EXP: barExtension = ".exp"; break;
                            case DstvFileExtension.STP: barExtension = ".stp"; break;
                            // A custom extension without a dot gets one, so dxf becomes .dxf. One
                            // that contains a dot is used as given, and an empty one falls back to
                            // .nc. Enum values not listed in this switch leave the extension
                            // empty.
                            case DstvFileExtension.CustomFile:
                                if (!string.IsNullOrEmpty(dstvOptions.Export.File.CustomExtension))
                                {
                                    if (!dstvOptions.Export.File.CustomExtension.Contains("."))
                                    {
                                        barExtension = "." + dstvOptions.Export.File.CustomExtension;
                                    }
                                    else
                                    {
                                        barExtension = dstvOptions.Export.File.CustomExtension;
                                    }
                                }
                                else
                                {
                                    barExtension = ".nc";
                                }
                                break;
                        }
                        // With a GUID, each key yields a file named part_GUID with quantity 1.
                        // Without one, the key's summed quantity is returned, which is -1 when
                        // nothing was counted.
                        if (!string.IsNullOrEmpty(guid))
                        {
                            retVal.Add(new Tuple<string, string, string, int>(Path.Combine(key.Item1, fileName + "_" + guid + barExtension), key.Item2, key.Item3, 1));
                        }
                        else
                        {
                            retVal.Add(new Tuple<string, string, string, int>(Path.Combine(key.Item1, fileName + barExtension), key.Item2, key.Item3, assemblyDrawingQuantity));
                        }
                    }
                }
            }
            #endregion Base path construction
            return retVal;
        }
        #endregion [ GetFullPathFile ]
        #region [ GetBarDstvFilePath ]
        /// <summary>
        /// Builds the file path for one bar from the nesting's cutting sheet and the bar's order
        /// number. Returns an empty string when the export folder does not exist.
        /// </summary>
        private String GetBarDstvFilePath(BarNesting nesting, string exportFolderPath)
        {
            #region Variables
            if (nesting == null)
            {
                throw new System.ArgumentNullException("nesting");
            }
            if (dstvOptions == null)
            {
                throw new System.ArgumentNullException("DstvIhiJobFile");
            }
            #endregion Variables

            #region Base path construction
            string basePath = (string)exportFolderPath.Clone();

            if (Directory.Exists(basePath))
            {
                String toolId = nesting.GetNesting().CuttingSheet.ToString();
                string fileName = string.Empty;

                // With OneFolderPerCuttingSheet, the cutting sheet becomes a subfolder created on
                // disk and the file name is the order number. Otherwise the name itself is cutting
                // sheet, backslash, order, so sheet 12 and order 3 give 12\3 before the extension.
                if (dstvOptions.Export.BarFile.OneFolderPerCuttingSheet)
                {
                    if (!string.IsNullOrEmpty(toolId))
                    {
                        basePath = Path.Combine(basePath, toolId);
                    }

                    if (!Directory.Exists(basePath))
                    {
                        Directory.CreateDirectory(basePath);
                    }
                    fileName = nesting.Order.ToString();
                }
                else
                {
                    fileName = toolId + @"\" + nesting.Order.ToString();
                }

                // BarFile adds .nc1. CustomFile adds the custom extension, with a dot prepended
                // when it has none, and .nc1 when it is empty. Any other value adds no extension.
                switch (dstvOptions.Export.BarFile.Extension)
                {
                    case DstvBarsFileExtension.BarFile:
                        fileName += ".nc1";
                        break;
                }

                if (dstvOptions.Export.BarFile.Extension == DstvBarsFileExtension.CustomFile)
                {
                    if (!string.IsNullOrEmpty(dstvOptions.Export.BarFile.CustomExtension))
                    {
                        if (!dstvOptions.Export.BarFile.CustomExtension.Contains("."))
                        {
                            fileName = fileName + "." + dstvOptions.Export.BarFile.CustomExtension;
                        }
                        else
                        {
                            fileName += dstvOptions.Export.BarFile.CustomExtension;
                        }
                    }
                    else
                    {
                        fileName += ".nc1";
                    }
                }
                basePath = Path.Combine(basePath, fileName);
                return basePath;
            }
            #endregion Base path construction
            return string.Empty;
        }
        #endregion [ GetBarDstvFilePath ]
        #region [ GetDstvFilePath ]
        /// <summary>
        /// Builds the single file path for a project in one-file-per-project mode: an optional
        /// project subfolder, created if missing, holding a file named after the project with the
        /// part extension. For example, project P1 with NcFile gives P1.nc in the export folder, or
        /// P1\P1.nc with OneFolderPerProject. Returns an empty string when the folder is missing or
        /// the project name comes out empty.
        /// </summary>
        private String GetDstvFilePath(String projectName, string exportFolderPath)
        {
            #region Variables
            if (String.IsNullOrEmpty(projectName))
            {
                throw new System.ArgumentNullException("projectName");
            }
            if (dstvOptions == null)
            {
                throw new System.ArgumentNullException("DstvIhiJobFile");
            }
            #endregion Variables
            #region Base path construction
            string basePath = (string)exportFolderPath.Clone();
            if (Directory.Exists(basePath))
            {
                String project = projectName.ReplaceInvalidFileChars("_");
                if (dstvOptions.Export.File.OneFolderPerProject)
                {
                    if (!string.IsNullOrEmpty(project))
                    {
                        basePath = Path.Combine(basePath, project);
                    }

                    if (!Directory.Exists(basePath))
                    {
                        Directory.CreateDirectory(basePath);
                    }
                }

                string fileName = string.Empty;

                if (!String.IsNullOrEmpty(project))
                {
                    fileName = project;
                    switch (dstvOptions.Export.File.Extension)
                    {
                        case DstvFileExtension.NcFile: fileName += ".nc"; break;
                        case DstvFileExtension.Nc1File: fileName += ".nc1"; break;
                        case DstvFileExtension.EXP: fileName += ".exp"; break;
                        case DstvFileExtension.STP: fileName += ".stp"; break;
                        case DstvFileExtension.CustomFile:
                            if (!string.IsNullOrEmpty(dstvOptions.Export.File.CustomExtension))
                            {
                                if (!dstvOptions.Export.File.CustomExtension.Contains("."))
                                {
                                    fileName = fileName + "." + dstvOptions.Export.File.CustomExtension;
                                }
                                else
                                {
                                    fileName += dstvOptions.Export.File.CustomExtension;
                                }
                            }
                            else
                            {
                                fileName += ".nc";
                            }
                            break;
                    }
                    basePath = Path.Combine(basePath, fileName);

                    return basePath;
                }
            }
            #endregion Base path construction
            return string.Empty;
        }
        #endregion [ GetDstvFilePath ]
        #region [ Options ]

        /// <summary>
        /// Opens the options dialog on the current options and read-only flag. A failed license
        /// throws ProtectException before any form is created. The form manager is disposed after
        /// the dialog closes, and the dialog result is returned.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if(!this.CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;
            using(FormExportOptionsManager manager = new FormExportOptionsManager(this.dstvOptions, this.isReadOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument leaves the current options in place, and options of another type throw
        /// ArgumentOutOfRangeException. The given object is stored as it is, so later changes to it
        /// affect the next Run.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if(options != null)
            {
                ExportOptions exportOptions = options as ExportOptions;
                if(exportOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.dstvOptions = exportOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return this.dstvOptions;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.dstvOptions);
        }

        public void DeserializeOptions(String xml)
        {
            // When deserialization yields null or another type, default options are used instead,
            // so dstvOptions is never left null.
            this.dstvOptions = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if(this.dstvOptions == null)
            {
                this.dstvOptions = new ExportOptions();
            }
        }

        /// <summary>
        /// The license counts as valid only if the feature was found at construction and reports
        /// itself valid. Run and ShowDialogOptions throw ProtectException otherwise.
        /// </summary>
        public bool CheckLicense()
        {
            return this.featureInfo != null && this.featureInfo.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this.isReadOnly = value;
        }
        #endregion [ Options ]
        #endregion [ Methodes ]
    }
}
