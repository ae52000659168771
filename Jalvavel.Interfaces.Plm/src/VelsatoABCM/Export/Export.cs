/*
 * Exports either nesting bars or individual parts from the database as files in a chosen folder.
 * Run picks its data source from the runtime type of the parameters: a MEF with a workstation
 * list, a fabrication job's nesting list, or a selection. If nest bars are found, each bar is
 * loaded at the complete CAM update level and passed to CreateNestBarFile with its cutting sheet
 * and workstation names. Otherwise each part row is passed to CreateProfileFile. The private
 * fields carry state for the file-writing members of the partial class; Run itself sets only
 * _exportPath and _isCam3D.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.WorkstationType;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using System.Windows.Forms;
using System.Linq;
using NormeLin;
using Jalvavel.Processes.Plm.Link;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Plm.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Part;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Nesting;
using System.Globalization;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    [LinkObjectInfo(29)]
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Stays null when Manager was not initialized at the time the constructor ran.
        /// </summary>
        private FeatureInfo _licenseInfo;
        private ExportOptions _exportOptions = new ExportOptions();

        private string _exportPath;
        private bool _isMirrored;
        private int _profileTypeCategory = -1;
        private string _projectName;
        private double _height;
        private string _profileName;
        private double _width;
        private double _webThickness;
        private double _flangeThickness;
        private double _rootRadius;
        private double _profileStart;
        private double _profileEnd;
        private double _length;
        private string _profCode;
        private string _designation;
        private string _material;
        private double _horFlangeSlope;
        private double _horFlangeSlopeEnd;
        private double _horFlangeSlopeStart;
        private int _index;
        private int _mefNr = 1;
        private double _partNrLong;
        private double _partNrShort;
        private double _partQty;
        private double _profileWeight;
        private string _cuttingSheet;
        private string _jobName;
        private string _line;
        private double _weightPerIndividualItem;
        private double _packagesOrWeightsPerLoadUnit;
        private int _parts;
        private int _pos;
        private bool _isCam3D;
        private bool _cutOnlyWithCircleInCircle;
        private bool _cutWithoutOffset;
        private bool _useSTEELandUCS;
        private bool _usePointNumber;
        private double _zDim;
        private char _bottomLeft;
        
        private Profile myProfile;
        private double offsetUCS;
        private double hLength;
        private double hMmSlope;
        private double wLength;
        private double wMmSlope;
        private double cfsxx;
        private double cfsyy;
        private double jxx;
        private BarNesting _barNesting;
        private List<JalnoRa> _allToolingsPointsInMachine = new List<JalnoRa>();
        private List<Tuple<Path3D,double>> _allTransitionsInMachine = new List<Tuple<Path3D, double>>();
        private List<JalnoRa> _allSegmentsPointsInMachine = new List<JalnoRa>();
        private QuadrantType _profileQuadrant;
        private double _thankOffset;
        private const double _noThankOffset = 0;
        private int _Ws_ID;
        private int _Par_ID;
        private double _lineDone = -9999999;
        private int _groupId;
        private bool _isEdit;
        private char _positionCode;
        
        public bool HasOptions
        {
            get { return true; }
        }

        public string Name
        {
            get { return "Velsato ABM/ABR/ABD/ABU"; }
        }
        public List<WsType> Workstations { get; }

        public bool CreateCAM{get { return true; }}
        public bool IsMixedWSType
        {
            get { return false; }
        }

        #region New Tallalor Setting
        /// <summary>
        /// Triples of scaled segment point coordinates, kept alongside the lead-cut lists below.
        /// </summary>
        List<Tuple<double, double, double>> _originalScaledSegmentPointsList = new List<Tuple<double, double, double>>();
        private List<PartLeadcut> _preCutList = new List<PartLeadcut>();
        private List<PartLeadcut> _bottomList = new List<PartLeadcut>();
        private List<PartLeadcut> _profileEndList = new List<PartLeadcut>();

        #endregion

        #region Constructor

        /// <summary>
        /// Reads the license feature entry only when Manager is initialized, so building an Export
        /// never touches an uninitialized manager.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
            {
                _licenseInfo = Manager.CompleteFeatureInfoList[Features.VelsatoInterface];
            }
        }

        #endregion Constructor

        #region IProjectExport implementation

        /// <summary>
        /// Loads the tables that match the parameter type, writes one file per nest bar or, when
        /// there are no bars, one per part, and reports progress through exportThreading.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, String exportFolderPath, ILinkExportParameters parameters)
        {
            // Export is refused before any data is read when the Velsato feature is not
            // licensed.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            try
            {
                // The shared culture is cloned so that blanking the group separator changes only
                // this thread. Under en-US, for example, a grouping format such as N2 then writes
                // 1234.5 as 1234.50 instead of 1,234.50.
                var culture = (CultureInfo)Variables.Culture.Clone();
                culture.NumberFormat.NumberGroupSeparator = "";
                Thread.CurrentThread.CurrentCulture = (CultureInfo) culture;

                string exportName = linkData.Name;
                _exportPath = exportFolderPath;

                // Null parameters leave every table unloaded, so nothing is written.
                if (parameters != null)
                {

                    Part_Table dataTable = null;
                    NestBar_Table nestBarTable = null;
                    Nesting_Table nestingTable = null;
                    DataTable wsnameList=null;
                    // A parameter type that no case matches leaves all four tables null, and the
                    // run ends without output.
                    switch (parameters)
                    {
                        case ProjectExportParameters linkParameters:

                            // For a MEF, parts use only the first workstation id, while nest bars
                            // are fetched for the whole workstation list.
                            if (linkParameters.MefId > -1)
                            {
                                if (linkParameters.WsIdList?.Count > 0)
                                {
                                    if (exportThreading!=null)
                                    {
                                        int mefId = (int)linkParameters.MefId;
                                        int wsId = linkParameters.WsIdList[0];

                                        // An empty folder path skips loading, so no table is
                                        // filled and nothing is exported.
                                        if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1 && wsId > -1)
                                        {
                                            dataTable = Part_Factory.GetPartsFromMefAndWs(mefId, wsId);
                                            nestBarTable = NestBar_Factory.GetByMefAndBradavanWs(mefId,linkParameters.WsIdList);
                                            nestingTable = Nesting_Factory.GetByMefId(mefId);
                                            wsnameList=Ws_Factory.GetWsListForBarsByMef(mefId);
                                        }
                                    }
                                   
                                }
                            }
                            break;
                        case FabricationJobExportParameters linkParameters:

                            List<int> nestingIdList = linkParameters.NestingIdList;
                            // Parts and nest bars come from the first nesting id only, but the
                            // nesting table is filled from the whole list so bars can find their
                            // nesting rows.
                            if (nestingIdList?.Count > 0 && linkParameters.NestingIdList[0] > -1)
                            {
                                if(exportThreading!=null)
                                {
                                    dataTable = Part_Factory.GetByNesId(linkParameters.NestingIdList[0]);
                                    nestBarTable = NestBar_Factory.GetByNesId(linkParameters.NestingIdList[0]);
                                    nestingTable = Nesting_Factory.GetByNesId(linkParameters.NestingIdList);
                                }
                               
                            }
                            break;
                        case DefaultExportParameters linkParameters:

                            // A selection fills only the part table, so this case always falls
                            // through to the part branch below.
                            if (linkParameters.SelectionId > -1)
                            {
                                if(exportThreading!=null)
                                {
                                    int slcId = linkParameters.SelectionId;
                                    if (!string.IsNullOrEmpty(exportFolderPath) && slcId > -1)
                                    {
                                        dataTable = Part_Factory.GetBySlcId(slcId);
                                    }
                                }
                               
                            }


                            break;
                    }

                    string cuttingSheet = null;
                    List<string> wsNames = null;
                    List<string> wsDescriptions = null;
                    // Any nest bar rows switch the run to CAM mode. The part loop below then
                    // writes no profile files.
                    if (nestBarTable != null && nestBarTable.Count > 0)
                    {
                        _isCam3D = true;
                        exportThreading.ReportProgress(0);
                        int progress = 0;
 
                        using (Cam3DNestBarTableManager manager=new Cam3DNestBarTableManager(nestBarTable))
                        {
                            int counter=0;
                            // The level is set before Load, so rows are loaded at that update level
                            // for CAM export (another version's Level7: this tree's full model build).
                            manager.Context.Level = Cam3DUpdateLevel.Complete;
                            manager.Load();
                            foreach (var barRowManager in manager.Rows)
                            {
                                // Progress is the share of bars already done, e.g. 3 of 12 bars
                                // gives 25.
                                progress = (int)(((float)counter / (float)nestBarTable.Count) * 100);
                                exportThreading.ReportProgress(progress);
                                // Load nesting bon
                                if (cuttingSheet == null)
                                {
                                    // The whole nesting table is scanned, so the last non-blank
                                    // NES_BON whose NES_ID matches wins. Once set, that sheet is
                                    // reused for every later bar; if nothing matches, the search
                                    // repeats for the next bar.
                                    foreach (NormeLin.Plm.Nesting.Nesting_Row nesting in nestingTable)
                                    {
                                        if (nesting.NES_ID.ToInt32(0) == barRowManager.NestBarRow.NES_ID.ToInt32(0))
                                        {
                                            string bon = (nesting.NES_BON).ToString();
                                            if (!String.IsNullOrWhiteSpace(bon))
                                            { cuttingSheet = bon; }
                                        }
                                    }
                                }

                                // Load Workstation names
                                wsNames = new List<string>();
                                wsDescriptions = new List<string>();
                                if (wsnameList != null)
                                {
                                    // DataTable.Select filters the workstation rows on this bar's
                                    // BAR_ID. The lists are rebuilt for every bar, so each file
                                    // receives only its own workstation names and descriptions.
                                    var wsnames = wsnameList.Select("BAR_ID=" + (barRowManager.NestBarRow.BAR_ID).ToString());
                                    if (wsnames != null)
                                    {
                                        if (wsnames.Length > 0)
                                        {
                                            foreach (var name in wsnames)
                                            {
                                                wsNames.Add(name["WS_NAME"].ToString().Trim());
                                                wsDescriptions.Add(name["WS_DESC"].ToString().Trim());
                                            }
                                        }
                                    }
                                }
                                // File creation goes through exportThreading.InvokMethod rather
                                // than being called directly from this loop.
                                exportThreading.InvokMethod(delegate
                                {
                                    CreateNestBarFile(exportFolderPath, exportName, cuttingSheet, wsNames, wsDescriptions, barRowManager);
                                });
                                counter++;
                                // Reported again after the increment, so the last bar brings
                                // progress to 100.
                                progress = (int)(((float)counter / (float)nestBarTable.Count) * 100);
                                exportThreading.ReportProgress(progress);

                            }
                        }                                       
                    }
                    else
                    {
                        // With no nest bars, the run is marked as non-CAM before the part files
                        // are written.
                        _isCam3D = false;
                    }

                    // Parts are loaded and logged even when nest bars were exported; only the file
                    // writing depends on the bar count.
                    if (dataTable != null && dataTable.Count > 0)
                    {
                        exportThreading.ReportProgress(0);
                        int lineFinished = 0;
                        int progress = 0;

                        using (Cam3DPartTableManager manager = new Cam3DPartTableManager(dataTable))
                        {
                            manager.Context.Level = Cam3DUpdateLevel.Complete;
                            manager.Load();
                            foreach (var partRow in manager.Rows)
                            {
                                progress = (int)(((float)lineFinished / (float)dataTable.Count) * 100);
                                exportThreading.ReportProgress(progress);
                                // The same test as the bar branch above, so a run never writes
                                // both bar files and profile files.
                                if (nestBarTable == null || nestBarTable.Count <= 0)
                                {
                                    exportThreading.InvokMethod(delegate
                                    {
                                        CreateProfileFile(exportFolderPath, exportName, partRow);
                                    });
                                }
                                lineFinished++;
                                // Logs every part id that was processed, including those skipped
                                // because bars were exported.
                                Log.WriteLine(LogEventType.Verbose, Traduction.TradWord("USER_EXPORT_PART") + ": " + partRow.PartRow.PCE_ID);
                            }
                        }
                    }
                }
            }
            catch (UserCanceledOperationException)
            {
                // Cancellation is rethrown so the caller can stop. Any other exception is only
                // added to the export log and does not propagate.
                throw;
            }
            catch (Exception e)
            {
                exportThreading?.AddLogMessage(e);
            }
            finally
            {
                // Resets the thread to Variables.Culture itself, not to whatever culture the
                // thread had before Run, and does so on both success and failure.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }
        #endregion IProjectExport implementation
    }
}
