/*
 * Backs a Windows Forms dialog that lists the bars belonging to a set of processing IDs, lets the
 * user enter a length and heat number per bar, and can show the workstation paths each bar or
 * bundle takes through the shop. The constructor builds the grid and reads workstation parameters,
 * Load fetches the bars into _bdt, and the grid binds to it through DgvbarsLoadingDataAuto. The
 * path button runs a background worker that yields a Project; on completion its fabrication jobs
 * are turned recursively into WsHandlingPath objects, merged, and shown for the current grid row.
 * OK copies the edited lengths and heat numbers back into the caller's InputValuesList and
 * DicBarsInfos. GetSelectedPathes returns the paths the user picked.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Interfaces.WA.Handling.PathSelector;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Processes.Plm.ProductionTree.Legacy;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.NormeLinGridView.Sort;
using Operation = Jalvavel.Interfaces.WA.Handling.PathSelector.Operation;
using Stream = System.IO.Stream;
using StreamReader = System.IO.StreamReader;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using SortDescription = ElnoRa.NormeLinGridView.Sort.SortDescription;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Encoding = System.Text.Encoding;

#endregion

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    public sealed partial class FormBaseHandlingManager : FormDialogManager<FormHandling>
    {
        #region Fields

        /// <summary>
        /// Bar rows bound to the grid; rebuilt by Load and read by the OK handler and by the
        /// path-building code to map a bar or bundle back to its PCS_ID.
        /// </summary>
        private BarViewTable _bdt;
        private DataTable _barsDt;
        /// <summary>
        /// True when any processing is of type Bundle or Material; paths are then matched to grid
        /// rows by bundle ID rather than bar ID.
        /// </summary>
        private bool _shallPrepareCst;
        private InputValuesList valuesList;
        /// <summary>
        /// PcsId of every entry in valuesList, taken once in the constructor and passed to each
        /// factory query in Load.
        /// </summary>
        private List<int> _processingIdList;
        private Dictionary<int, Project> _projects;
        private WorkstationList _ml;
        private List<int> _barIds;
        private bool _isFormHeightAdjusted;
        /// <summary>
        /// Paths built from the last loaded Project, or null before the first load and while the
        /// worker is running, because BtnPathClick clears it.
        /// </summary>
        private WsHandlingPathList _wsHandlingPathList;
        private bool _isProjectFileLoaded;
        private SortDescriptionList baseSortDescriptionList;
        private MultiThreading _mt;
        /// <summary>
        /// Tooling table loaded from Tooling_Factory only when ProductionTreeHelperV1.ToolingTable
        /// is null, then kept so later calls skip the query.
        /// </summary>
        private Tooling_Table _ttForDebug;
        private WsParamGetter _pgtr;
        /// <summary>
        /// True unless the workstation's feedback cast input option is Disable; it decides whether
        /// the NST_CST column is shown, so it must be set before InitializeGridView runs.
        /// </summary>
        private bool _mustLoadPath;
        private bool _isSerialMode;
        /// <summary>
        /// Bar ID mapped to (NST_LEN, NST_CST text); null until the user accepts the dialog with
        /// OK.
        /// </summary>
        private Dictionary<int, Tuple<double, string>> _dicBarsInfos;

        #endregion

        #region Properties

        /// <summary>
        /// Workstations of the context's company, fetched on first access and cached, used by
        /// RetrieveWsName when a path holds no matching station.
        /// </summary>
        private WorkstationList ml
        {
            get
            {
                if (_ml is null)
                {
                    var ws = new WorkstationService();
                    _ml = ws.GetWorkstationsInHandlingList(((IContext)Context).CpyId, true);
                }

                return _ml;
            }
        }
        #endregion

        #region Ctor (2)

        /// <summary>
        /// Stays null unless BtnOkClick ran past its error check, so callers should read it only
        /// after a DialogResult.OK.
        /// </summary>
        public Dictionary<int, Tuple<double, string>> DicBarsInfos { get => _dicBarsInfos; }

        /// <summary>
        /// Order matters here: _mustLoadPath is computed before InitializeGridView because the
        /// NST_CST column's visibility is taken from it.
        /// </summary>
        public FormBaseHandlingManager(IWAContext context, InputValuesList valuesList) : base(context)
        {
            // In CNC mode the form font is fixed at Segoe UI 8.25 pt; otherwise the global row
            // height is set to 27.
            if (Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable())
            {
                FontManager.GlobalHeight = FontManager.GlobalHeight;
                Form.Font = new Font(@"Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            }
            else
            {
                FontManager.GlobalHeight = 27;
            }
            this.valuesList = valuesList;
            _processingIdList = valuesList.Select(processing => processing.PcsId).ToList();
            Form.expandableSplitter1.Expanded = false;
            Form.expandableSplitter1.Visible = false;
            Form.BtnPath.Visible = true;
            // A TRANSF_BATCH parameter of 0 hides the path button, so the worker and path view
            // cannot be reached; any other value, or the default of 1, leaves it visible.
            if (Convert.ToInt32(Param_Factory.ValeurParam(@"TRANSF_BATCH", 1)) == 0)
            {
                Form.BtnPath.Visible = false;
            }

            // The log panel starts collapsed and is opened by the log toggle button.
            Form.splitContainer1.Panel2Collapsed = true;

            Form.dgvBars.AllowCellFormattingOnSort = true;
            Form.btnShowLog.Cursor = Cursors.Arrow;
            Form.btnShowLog.Visible = true;
            _mt = new MultiThreading(Form);
            _pgtr = new WsParamGetter();
            _mustLoadPath = _pgtr.GetFbkProCastInput(context.WsId) != FbkInputOption.Disable; 
            _isSerialMode = _pgtr.GetFbkProCastInput(context.WsId) == FbkInputOption.Serial; 

            InitializeGridView();
        }
        #endregion

        /// <summary>
        /// Loads the bar rows for the processing IDs, choosing the query by production entity type,
        /// then binds them to the grid.
        /// </summary>
        public override void Load()
        {
            base.Load();
            _shallPrepareCst = false;
            try
            {
                // Each entry of the returned dictionary is handled in turn; when several types are
                // present, each iteration replaces _barsDt and _bdt, so the last type wins, while
                // _shallPrepareCst stays true once any Bundle or Material entry sets it.
                var typeIdsDic = Processing_Factory.GetTypesForPcsIdList(_processingIdList);
                foreach (var typeidsCouple in typeIdsDic)
                {
                    switch (typeidsCouple.Key)
                    {
                        case ProductionEntityType.Nesting:
                        {
                            _barsDt = NestBar_Factory.GetBarsIdsFromProcessIds(_processingIdList);
                            if (_barsDt != null)
                            {
                                // Only the nesting case passes valuesList to BarViewTable.Build;
                                // the bundle and material cases pass null.
                                _bdt = BarViewTable.Build(_barsDt, valuesList);
                            }

                            break;
                        }
                        case ProductionEntityType.Bundle:
                        {
                            _barsDt = NestBar_Factory.GetBarsIdsFromProcessAndBundlesIds(_processingIdList);
                            if (_barsDt != null)
                            {
                                _bdt = BarViewTable.Build(_barsDt, null);
                            }

                            _shallPrepareCst = true;
                            break;
                        }
                        case ProductionEntityType.Material:
                        {
                            _barsDt = NestBar_Factory.GetBarsIdsFromProcessAndBundlesIds(_processingIdList);
                            if (_barsDt != null)
                            {
                                _bdt = BarViewTable.Build(_barsDt, null);
                            }

                            _shallPrepareCst = true;
                            break;
                        }
                        // An unknown entity type throws; the catch below shows it in a message box
                        // and loading continues with whatever _bdt holds.
                        default:
                            throw new Exception();
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            // Outside bundle or material mode, the columns at indexes 0 and 1 are hidden;
            // InitializeGridView adds profile and material first.
            if (!_shallPrepareCst)
            {
                Form.dgvBars.Columns[0].Visible = false;
                Form.dgvBars.Columns[1].Visible = false;
            }

            if (_bdt != null)
            {
                // Attaches the BAR_MAXI workstation parameters to the table before the grid loads
                // it.
                _bdt.WsParamTable = WSPARAM_Factory.GetParamNam(@"BAR_MAXI");
            }
            // Raises LoadingDataAuto, which DgvbarsLoadingDataAuto answers with _bdt as the data
            // source.
            Form.dgvBars.LoadDataAuto();
        }

        #region Trad

        /// <inheritdoc />
        protected override void Trad()
        {
            base.Trad();
        }
        #endregion

        #region HandleEvents

        /// <inheritdoc />
        protected override void HandleEvents()
        {
            // WpsPathSelectedPathChanged is not attached here; CreateWsHandlingPath attaches it
            // when paths are shown, and UnhandleEvents removes it.
            base.HandleEvents();

            Form.BtnCancel.Click += BtnCancelClick;
            Form.BtnOk.Click += BtnOkClick;
            Form.backgroundWorker1.ProgressChanged += BackgroundWorkerProgressChanged;
            Form.BtnRaz.Click += BtnRazClick;
            Form.BtnPath.Click += BtnPathClick;
            Form.backgroundWorker1.DoWork += BackgroundWorkerDoWork;
            Form.dgvBars.LoadingDataAuto += DgvbarsLoadingDataAuto;
            Form.backgroundWorker1.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
            Form.dgvBars.LoadDataAutoCompleted += DgvbarsLoadDataAutoCompleted;
            Form.btnShowLog.Click += BtnShowLogClick;
            Form.bsBarViewTable.CurrentItemChanged += BsBarViewTableCurrentItemChanged;
        }

        #endregion

        #region UnhandleEvents

        /// <inheritdoc />
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.BtnCancel.Click -= BtnCancelClick;
            Form.BtnOk.Click -= BtnOkClick;
            Form.backgroundWorker1.ProgressChanged -= BackgroundWorkerProgressChanged;
            Form.BtnRaz.Click -= BtnRazClick;
            Form.BtnPath.Click -= BtnPathClick;
            Form.backgroundWorker1.DoWork -= BackgroundWorkerDoWork;
            Form.dgvBars.LoadingDataAuto -= DgvbarsLoadingDataAuto;
            Form.backgroundWorker1.RunWorkerCompleted -= BackgroundWorkerRunWorkerCompleted;
            Form.dgvBars.LoadDataAutoCompleted -= DgvbarsLoadDataAutoCompleted;
            Form.btnShowLog.Click -= BtnShowLogClick;
            Form.bsBarViewTable.CurrentItemChanged -= BsBarViewTableCurrentItemChanged;
            // Removing a handler that was never attached does nothing, so this is harmless when no
            // path was ever shown.
            Form.wpsPath.SelectedPathChanged -= WpsPathSelectedPathChanged;
        }
        #endregion

        #region OnShown (1)

        /// <inheritdoc />
        protected override void OnShown()
        {
            base.OnShown();
            // Applies the part-then-profile ascending sort built at the end of InitializeGridView.
            Form.dgvBars.SetDefaultSortDescriptions(baseSortDescriptionList);
        }
        #endregion

        #region Private Methodes (14)

        /// <summary>
        /// Shows in the path view the paths belonging to the given row, marking the first as
        /// default; nothing happens when the row is null or no paths have been built.
        /// </summary>
        private void CreateWsHandlingPath(BarViewRow barViewRow)
        {
            if (barViewRow != null && _wsHandlingPathList?.Count > 0)
            {
                List<WsHandlingPath> pathsResultList;
                // In bundle or material mode with a positive bundle ID, paths are matched by
                // BundleId; otherwise they are matched by BarId, which also covers bundle-mode
                // rows with a bundle ID of 0 or less.
                if (_shallPrepareCst && barViewRow.BDL_ID.ToInt32() > 0)
                {
                    pathsResultList = _wsHandlingPathList.Where(path => path.BundleId == barViewRow.BDL_ID.ToInt32()).ToList();
                }
                else
                {
                    pathsResultList = _wsHandlingPathList.Where(path => path.BarId == barViewRow.BAR_ID.ToInt32()).ToList();
                }

                try
                {
                    // The handler is detached while paths are replaced so that any
                    // SelectedPathChanged raised by SetPaths does not reach SetSelectedState;
                    // removing it first and re-adding it in finally keeps exactly one subscription
                    // however many times this runs.
                    Form.wpsPath.SelectedPathChanged -= WpsPathSelectedPathChanged;
                    if (pathsResultList != null && pathsResultList.Count > 0)
                    {
                        // The first matching path becomes the default; SetSelectedState never
                        // marks a default path as selected.
                        pathsResultList[0].IsDefault = true;
                    }
                    Form.wpsPath.SetPaths(pathsResultList);
                }
                catch
                {
                }
                finally
                {
                    Form.wpsPath.SelectedPathChanged += WpsPathSelectedPathChanged;
                }
            }
        }
        
        /// <summary>
        /// Builds the bar grid's columns in a fixed order, then the default sort; columns are added
        /// by hand because AutoGenerateColumns is off.
        /// </summary>
        private void InitializeGridView()
        {
            Form.dgvBars.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Form.dgvBars.CanEditGrid = true;
            Form.dgvBars.EditGrid = true;
            Form.dgvBars.AllowUserToAddRows = false;
            Form.dgvBars.AllowUserToDeleteRows = false;
            Form.dgvBars.AutoGenerateColumns = false;

            var colProfileName = SP_DataGridViewColumn.AddTextBoxColumn(@"PROFILE_NAME", @"Profile", true);
            colProfileName.HeaderText = Traduction.TradWord(@"ProName");
            colProfileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colProfileName);

            var colMaterial = SP_DataGridViewColumn.AddTextBoxColumn(@"MATERIAL_NAME", @"Core.Common.Generic.Name", true);
            colMaterial.HeaderText = Traduction.TradWord(@"MtlTyp");
            colMaterial.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colMaterial);

            var colPartName = SP_DataGridViewColumn.AddTextBoxColumn(@"PART_NAME", @"Core.Common.Generic.Part", true);
            colPartName.HeaderText = Traduction.TradWord(@"PartName");
            colPartName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colPartName);

            var colEntitySteel = SP_DataGridViewColumn.AddTextBoxColumn(@"ENT_STL", @"Core.Common.Generic.Name", true);
            colEntitySteel.HeaderText = Traduction.TradWord(@"EntityStr");
            colEntitySteel.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colEntitySteel);

            var colBarCad = SP_DataGridViewColumn.AddTextBoxColumn(@"BAR_CAD", @"Core.Common.Generic.Name", true, Variables.IsModeDebugTech, false);
            colBarCad.HeaderText = @"BAR_CAD";
            colBarCad.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colBarCad);

            var colBarCode = SP_DataGridViewColumn.AddTextBoxColumn(@"BAR_COD", @"BarCode", true);
            colBarCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colBarCode);

            var colBarFullCode = SP_DataGridViewColumn.AddTextBoxColumn(@"BAR_FUL_COD", @"BarFullCode", true);
            colBarFullCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colBarFullCode);

            var colFullNam = SP_DataGridViewColumn.AddTextBoxColumn(@"FULL_NAM", @"FullName", true);
            colFullNam.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colFullNam);

            var colPriority = SP_DataGridViewColumn.AddTextBoxColumn(@"BAR_PRI", @"Priority", true);
            colPriority.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colPriority);

            // NST_CST holds the heat number that BtnOkClick copies into HeatNumber; it is visible
            // only when feedback input is enabled, its third argument flips with the same flag,
            // and typing is capped at 60 characters.
            var colNstCst = SP_DataGridViewColumn.AddTextBoxColumn(@"NST_CST", @"BarHeats", !_mustLoadPath);
            colNstCst.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colNstCst.MaxInputLength = 60;
            colNstCst.Visible = _mustLoadPath;
            Form.dgvBars.Columns.Add(colNstCst);

            var colStrTyp = SP_DataGridViewColumn.AddTextBoxColumn(@"STR_TYP", @"BarHeats", true);
            colStrTyp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colStrTyp);

            var colQuality = SP_DataGridViewColumn.AddTextBoxColumn(@"DSGN_QLT", @"BarHeats", true);
            colQuality.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colQuality);

            var colWeight = SP_DataGridViewColumn.AddTextBoxColumn(@"BAR_WEIGHT", @"Core.Common.Generic.Name", true);
            colWeight.HeaderText = Traduction.TradWord(@"BarWeight");
            colWeight.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colWeight);

            // NST_LEN is the length BtnOkClick writes back into each value's Length; it is
            // displayed in the configured unit and shown blank when zero.
            var colNstLen = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"NST_LEN", @"BarHeats", false);
            colNstLen.HeaderText = Traduction.TradWord(@"BarInitialLength");
            colNstLen.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colNstLen.Unite = ValvoNia.Base.Param.Unite;
            colNstLen.Type = MeasurementType.Length;
            colNstLen.AffichageUnite = true;
            colNstLen.VideSiZero = true;
            colNstLen.Visible = true;
            Form.dgvBars.Columns.Add(colNstLen);

            var colInLen = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"BAR_LEN", @"BarHeats");
            colInLen.HeaderText = Traduction.TradWord(@"BarInLen");
            colInLen.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colInLen.Unite = ValvoNia.Base.Param.Unite;
            colInLen.Type = MeasurementType.Length;
            colInLen.AffichageUnite = true;
            colInLen.VideSiZero = true;
            Form.dgvBars.Columns.Add(colInLen);

            var colScrapInd = SP_DataGridViewColumn.AddTextBoxMesureColumn(@"BAR_SCR", @"Core.Common.Generic.Name");
            colScrapInd.HeaderText = Traduction.TradWord(@"ScrapByBarIndicative");
            colScrapInd.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colScrapInd.Unite = ValvoNia.Base.Param.Unite;
            colScrapInd.Type = MeasurementType.Length;
            colScrapInd.AffichageUnite = true;
            colScrapInd.VideSiZero = true;
            Form.dgvBars.Columns.Add(colScrapInd);

            var colBarVersion = SP_DataGridViewColumn.AddTextBoxColumn(@"BAR_VERSION", @"Core.Common.Generic.Version", true);
            colBarVersion.HeaderText = Traduction.TradWord(@"VerBar");
            colBarVersion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colBarVersion);

            var colVersion = SP_DataGridViewColumn.AddTextBoxColumn(@"VERSION", @"Core.Common.Generic.Version", true);
            colVersion.HeaderText = Traduction.TradWord(@"VerMtl");
            colVersion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Form.dgvBars.Columns.Add(colVersion);

            Form.dgvBars.RowTemplateHeight = 36;

            // Rows are sorted by part name, then profile name, both ascending; OnShown applies
            // this list.
            var editableColumns = new List<SortDescription>();
            editableColumns.Add(new SortDescription(colPartName, ListSortDirection.Ascending, true));
            editableColumns.Add(new SortDescription(colProfileName, ListSortDirection.Ascending, true));

            baseSortDescriptionList = new SortDescriptionList(editableColumns);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close(DialogResult.Cancel);
        }

        /// <summary>
        /// Refuses to close while any row reports an error; otherwise records every row's length
        /// and heat number and closes with OK.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            // A single row with HasError set returns without closing and without touching
            // valuesList or DicBarsInfos.
            foreach (BarViewRow dr in _bdt ?? Enumerable.Empty<BarViewRow>())
            {
                if (dr.HasError)
                {
                    return;
                }
            }

            _dicBarsInfos = new Dictionary<int, Tuple<double, string>>();
            foreach (BarViewRow br in _bdt ?? Enumerable.Empty<BarViewRow>())
            {
                // Dictionary.Add throws if two rows share a BAR_ID, so bar IDs are expected to be
                // unique in _bdt.
                _dicBarsInfos.Add(br.BAR_ID.ToInt32(), Tuple.Create(br.NST_LEN.ToDouble(), br.NST_CST.ToString()));

                // Only values whose PCS_ID is present in valuesList are updated; rows with other
                // PCS_IDs still go into DicBarsInfos.
                if (valuesList != null && valuesList.Contains(br.PCS_ID.ToInt32()))
                {
                    valuesList[br.PCS_ID.ToInt32()].Length = br.NST_LEN.ToDouble();
                    valuesList[br.PCS_ID.ToInt32()].HeatNumber = br.NST_CST.ToString();
                }
            }

            Close(DialogResult.OK);
        }

        /// <summary>
        /// After a Yes confirmation the dialog closes with DialogResult.Yes, a result distinct from
        /// OK and Cancel, so the caller can tell a reset request apart.
        /// </summary>
        private void BtnRazClick(object sender, EventArgs e)
        {
            if (ElnoRa.MessageBox.Show(Traduction.TradWord(@"ResetTheValues"), @"Core.Common.Generic.Attention",
                SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Close(DialogResult.Yes);
            }
        }

        private void BtnShowLogClick(object sender, EventArgs e)
        {
            var show = Form.btnShowLog.Checked;

            Form.splitContainer1.Panel2Collapsed = !show;
        }

        /// <summary>
        /// Toggles the path view; showing it clears the old paths and starts the background worker
        /// that yields the Project.
        /// </summary>
        private void BtnPathClick(object sender, EventArgs e)
        {
            var show = Form.BtnPath.Checked;
            
            Form.expandableSplitter1.Visible = show;
            Form.expandableSplitter1.Expanded = show;
            if (show)
            {
                // On the first show only, the tree panel is sized to a third of the fill panel's
                // height, so a height the user changes later is kept.
                if (!_isFormHeightAdjusted)
                {
                    Form.pnlTree.Height = Form.pnlFill.Height / 3;
                    _isFormHeightAdjusted = true;
                }
                Form.wpsPath.SetPaths(null);

                Form.wpsPath.EnableWaitAnim = true;
                Form.Cursor = Cursors.WaitCursor;
                // The button stays disabled until the worker completes, since RunWorkerAsync
                // throws InvalidOperationException if called while the worker is still busy.
                Form.BtnPath.Enabled = false;
                // Clearing the list means the completion handler builds it from this run's project
                // alone.
                _wsHandlingPathList = null;
                Form.backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread: with an existing file path as argument it deserializes a
        /// Project from UTF-8 XML, otherwise the result comes from CreateDebugProject; the result
        /// reaches BackgroundWorkerRunWorkerCompleted through e.Result.
        /// </summary>
        private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            StreamReader sr = null;
            string processFilePath = e.Argument.ToStringValue();
            // Null, blank or missing paths all fall through to the CreateDebugProject branch.
            if (!string.IsNullOrWhiteSpace(processFilePath) && File.Exists(processFilePath))
            {
                _isProjectFileLoaded = true;
                XmlReader xr = null;
                // There is no catch here, so an XML or deserialization error ends the work and
                // reaches the completion handler as e.Error.
                try
                {
                    sr = new StreamReader(processFilePath, Encoding.UTF8);
                    xr = XmlReader.Create(sr);
                    var xs = new XmlSerializer(typeof(Project));
                    // The as cast gives null if the document deserializes to something other than
                    // a Project; the completion handler then ignores the result.
                    var prj = xs.Deserialize(xr) as Project;
                    if (xr != null)
                        xr.Close();
                    if (sr != null)
                    {
                        sr.Close();
                        sr = null;
                    }

                    e.Result = prj;
                }
                finally
                {
                    if (xr != null)
                        ((IDisposable)xr).Dispose();
                }

                System.Threading.Thread.Sleep(5000);
                return;
            }

            // Initializing debug project.
            var prjDebug = CreateDebugProject();
            e.Result = prjDebug;
        }

        /// <summary>
        /// Runs on the UI thread after the worker: restores the cursor and button, reports any
        /// error, then converts the Project's batches into merged WsHandlingPath objects and shows
        /// those for the current row.
        /// </summary>
        private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Form.wpsPath.EnableWaitAnim = false;
            Form.Cursor = Cursors.Default;
            Form.BtnPath.Enabled = true;

            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
                return;
            }

            if (e.Result != null)
            {
                if (e.Result is Project prj)
                {
                    if (prj.FabricationJobs?.Count > 0)
                    {
                        foreach (var fabjob in prj.FabricationJobs)
                        {
                            foreach (var batch in fabjob.Batches)
                            {
                                var barcode = batch.Name;
                                var fabJobId = 0;
                                var barRefId = 0;
                                var bdlId = 0;

                                // A batch name of the form jobId_barRefId_bundleId is split into
                                // its three IDs; for example "12_34_56" gives fabJobId 12,
                                // barRefId 34 and bdlId 56.
                                if (!string.IsNullOrWhiteSpace(barcode))
                                {
                                    if (barcode.Count(c => c == '_') == 2)
                                    {
                                        var splitted = batch.Name.Split(new[] {"_"}, StringSplitOptions.RemoveEmptyEntries);
                                        // A name such as "12__56" has two underscores but splits
                                        // into only two parts because empty entries are removed,
                                        // so all three IDs stay 0.
                                        if (splitted.Length == 3)
                                        {
                                            fabJobId = splitted[0].ToInt32();
                                            barRefId = splitted[1].ToInt32();
                                            bdlId = splitted[2].ToInt32();
                                            Console.WriteLine(@"Fabjob ID : " + fabJobId);
                                            Console.WriteLine(@"Bar ref ID : " + barRefId);
                                            Console.WriteLine(@"Bundle ID : " + bdlId);
                                        }
                                    }
                                }

                                if (_wsHandlingPathList is null)
                                {
                                    _wsHandlingPathList = new WsHandlingPathList();
                                }

                                if (batch.Transforms?.Count > 0)
                                {
                                    // Every transform with a positive input bar ID starts a new
                                    // path; the recursion in AddTransformToWsPath then follows
                                    // transforms that consume its output bars.
                                    var transforms = batch.Transforms.Where(tr => tr.InBar.BarRefId.ToInt32() > 0).ToList();
                                    if (transforms.Any())
                                    {
                                        foreach (var transform in transforms)
                                        {
                                            var wsPath = new WsHandlingPath
                                            {
                                                FabjobId = fabJobId,
                                                BundleId = bdlId,
                                                BarId = transform.InBar.BarRefId.ToInt32()
                                            };

                                            var pcsId = -1;
                                            // The PCS_ID comes from the grid row matching the
                                            // bundle ID in bundle or material mode, or the input
                                            // bar ID otherwise; it is set only when positive, so
                                            // unmatched paths keep their default PcsId.
                                            if (_shallPrepareCst)
                                            {
                                                var bvr = _bdt?.FirstOrDefault(row => row.BDL_ID.ToInt32() == bdlId);
                                                if (bvr != null)
                                                {
                                                    pcsId = bvr.PCS_ID.ToInt32(-1);
                                                }
                                            }
                                            else
                                            {
                                                var bvr = _bdt?.FirstOrDefault(row => row.BAR_ID.ToInt32() == transform.InBar.BarRefId.ToInt32());
                                                if (bvr != null)
                                                {
                                                    pcsId = bvr.PCS_ID.ToInt32(-1);
                                                }
                                            }

                                            if (pcsId > 0)
                                            {
                                                wsPath.PcsId = pcsId;
                                            }

                                            _wsHandlingPathList.Add(wsPath);

                                            // The initial parent ID of -1 marks the root station;
                                            // AddTransformToWsPath may add further forked paths to
                                            // _wsHandlingPathList while this one is being built.
                                            AddTransformToWsPath(-1, transform, wsPath, batch.Transforms);
                                        }
                                    }
                                }
                            }
                        }

                        // Merges duplicates into a fresh list: the == test uses WsHandlingPath's
                        // == operator, which is reference equality unless that type defines its
                        // own, and each later duplicate is folded into the first with Merge.
                        if (_wsHandlingPathList?.Count > 0)
                        {
                            var paths = new WsHandlingPathList();

                            foreach (var wsPath in _wsHandlingPathList)
                            {
                                var matchingPath = paths.Find(match => match == wsPath);
                                if (matchingPath == null)
                                {
                                    // ajout normal
                                    paths.Add(wsPath);
                                }
                                else
                                {
                                    // mise à jour du matching path
                                    matchingPath.Merge(wsPath);
                                }
                            }

                            _wsHandlingPathList = new WsHandlingPathList(paths);

                            // Storing the project on the list lets GetSelectedPathes return it
                            // alongside the chosen paths.
                            _wsHandlingPathList.Result = prj;

                            CreateWsHandlingPath(Form.bsBarViewTable.Current as BarViewRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a station for the transform's machine to wsPath, then recurses into every
        /// transform whose input bar is one of this transform's output bars, so each chain of bars
        /// becomes a sequence of stations.
        /// </summary>
        private void AddTransformToWsPath(int wsParentId, Transform transform, WsHandlingPath wsPath, Transforms allTransforms)
        {
            if (wsPath != null)
            {
                if (transform != null)
                {
                    // A new station ranks one past the path's last rank, and its ParentId records
                    // the WsId of the station that fed it.
                    var ws = new WsHandling
                    {
                        Name = transform.Machine.MachineName,
                        Rank = wsPath.GetLastRank() + 1,
                        ParentId = wsParentId
                    };

                    Image image = null;
                    ws.WsId = RetrieveWsName(wsPath, ws.Name, out image);
                    ws.Image = image;
                    ws.AddRange(GetOperationsForTransform(transform));

                    // If the path already holds a station with the same parent, this transform is
                    // a sibling branch: the path is cloned, cut back to just before that station
                    // in both its station list and its parallel Transforms list, and the new
                    // station takes the sibling's rank on the clone, which is added to the list as
                    // a separate path.
                    if (wsPath.Find(station => (station is WsHandling) && ((WsHandling)station).ParentId == wsParentId) is WsHandling wsHandling)
                    {
                        var wsHandlingIndex = wsPath.IndexOf(wsHandling);
                        var wsPathClone = wsPath.Clone() as WsHandlingPath;
                        var countToRemove = wsPathClone.Count - wsHandlingIndex;
                        wsPathClone.RemoveRange(wsHandlingIndex, countToRemove);
                        wsPathClone.Transforms.RemoveRange(wsHandlingIndex, countToRemove);

                        ws.Rank = wsHandling.Rank;

                        _wsHandlingPathList.Add(wsPathClone);

                        wsPath = wsPathClone;
                    }

                    // Each station added is paired with its transform at the same index, the
                    // alignment the RemoveRange calls above depend on.
                    wsPath.Add(ws);
                    wsPath.Transforms.Add(transform);

                    foreach (var bar in transform.OutBars)
                    {
                        var outbarId = bar.BarRefId.ToInt32();
                        var subTransforms = allTransforms.Where(tr => tr.InBar.BarRefId.ToInt32() == outbarId).ToList();
                        if (subTransforms.Any())
                        {
                            foreach (var subTransform in subTransforms)
                            {
                                AddTransformToWsPath(ws.WsId, subTransform, wsPath, allTransforms);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a machine name to a workstation ID and image, first from the path's own
        /// stations via GetInfos and, when that returns a negative ID, from the cached company
        /// workstation list; it returns -1 with a null image when neither knows the name.
        /// </summary>
        private int RetrieveWsName(WsHandlingPath path, string wsName, out Image image)
        {
            var wsId = -1;
            image = null;

            if (path != null && path.Count > 0)
            {
                wsId = path.GetInfos(wsName, out image);
            }

            if (wsId < 0)
            {
                if (ml?.Count > 0)
                {
                    var ws = ml.FirstOrDefault(workstation => workstation.Name == wsName);
                    if (ws != null)
                    {
                        wsId = ws.Id;
                        image = ws.Image;
                    }
                }
            }

            return wsId;
        }

        /// <summary>
        /// Builds up to five operations from the machine's tooling times, in the fixed order
        /// drilling, cutting, coping, marking, scribing, adding each only when its time in seconds
        /// is above zero; a null transform, machine or ToolingTime yields an empty array.
        /// </summary>
        private Operation[] GetOperationsForTransform(Transform transform)
        {
            var tt = ProductionTreeHelperV1.ToolingTable ?? _ttForDebug;
            if (tt == null)
            {
                _ttForDebug = Tooling_Factory.GetAll();
                tt = _ttForDebug;
            }

            var ops = new List<Operation>();
            if (transform != null)
            {
                if (transform.Machine != null)
                {
                    if (transform.Machine.ToolingTime != null)
                    {
                        if (transform.Machine.ToolingTime.DrillingTime > 0)
                        {
                            // The time is read as seconds, so a DrillingTime of 12.5 becomes a
                            // 12.5-second TimeSpan.
                            var operation = new Operation {Time = TimeSpan.FromSeconds(transform.Machine.ToolingTime.DrillingTime)};
                            ops.Add(operation);
                            FillOpIfRelevant(tt, operation, Usinage.Percage);
                        }
                        if (transform.Machine.ToolingTime.CuttingTime > 0)
                        {
                            var operation = new Operation {Time = TimeSpan.FromSeconds(transform.Machine.ToolingTime.CuttingTime)};
                            ops.Add(operation);
                            FillOpIfRelevant(tt, operation, Usinage.Cutting);
                        }
                        if (transform.Machine.ToolingTime.CopingTime > 0)
                        {
                            var operation = new Operation {Time = TimeSpan.FromSeconds(transform.Machine.ToolingTime.CopingTime)};
                            ops.Add(operation);
                            FillOpIfRelevant(tt, operation, Usinage.Grugeage);
                        }
                        if (transform.Machine.ToolingTime.MarkingTime > 0)
                        {
                            var operation = new Operation {Time = TimeSpan.FromSeconds(transform.Machine.ToolingTime.MarkingTime)};
                            ops.Add(operation);
                            FillOpIfRelevant(tt, operation, Usinage.Marquage);
                        }
                        if (transform.Machine.ToolingTime.ScribingTime > 0)
                        {
                            var operation = new Operation {Time = TimeSpan.FromSeconds(transform.Machine.ToolingTime.ScribingTime)};
                            ops.Add(operation);
                            FillOpIfRelevant(tt, operation, Usinage.Scribing);
                        }
                    }
                }
            }

            return ops.ToArray();
        }

        /// <summary>
        /// Names the operation after the tooling row whose primary key equals the machining enum's
        /// integer value; with no table, no rows, no match or an empty tool name, it falls back to
        /// the translated enum name.
        /// </summary>
        private void FillOpIfRelevant(Tooling_Table tt, Operation op, Usinage usinage)
        {
            if (tt != null)
            {
                Tooling_Row tr = null;
                if (tt.Count > 0)
                {
                    tr = tt.FindPrimaryKey((int) usinage);
                    if (tr != null)
                    {
                        op.Name = tr.TOL_NAM.ToStringValue();
                    }
                }
            }

            if (string.IsNullOrEmpty(op.Name))
            {
                op.Name = Traduction.TradWord(usinage.ToString());
            }
        }

        /// <summary>
        /// Appends a progress message to the log list, prefixed with WARNING: or ERROR: by its
        /// type; the direct cast throws if UserState is not a ProgressArg, and a null state is
        /// ignored.
        /// </summary>
        private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var pArg = (ProgressArg)e.UserState;

            if (pArg != null)
            {
                var logFormatString = @"{0}";

                if (pArg.Type == ProgressArgType.Warning)
                {
                    logFormatString = @"WARNING: {0}";
                }

                if (pArg.Type == ProgressArgType.Error)
                {
                    logFormatString = @"ERROR: {0}";
                }

                // The list box is updated through the MultiThreading helper bound to the form in
                // the constructor.
                _mt.InvokeMethod(() =>
                {
                    var lbi = new DevComponents.DotNetBar.ListBoxItem();
                    lbi.Text = string.Format(logFormatString, pArg.Message);
                    Form.lbaLog.Items.Add(lbi);
                    Form.lbaLog.AutoScroll = true;
                    Console.WriteLine(@"log info : " + lbi.Text);
                });
            }
        }

        /// <summary>
        /// Answers the grid's load request raised by LoadDataAuto in Load; a null _bdt gives the
        /// grid a null source.
        /// </summary>
        private void DgvbarsLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = _bdt;
        }

        private void DgvbarsLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Refreshes the path view for the newly current row, except while the grid reports
        /// IsProcessing.
        /// </summary>
        private void BsBarViewTableCurrentItemChanged(object sender, EventArgs e)
        {
            if (!Form.dgvBars.IsProcessing)
            {
                CreateWsHandlingPath(Form.bsBarViewTable.Current as BarViewRow);
            }
        }

        private void WpsPathSelectedPathChanged(object sender, EventArgs e)
        {
            SetSelectedState();
        }

        /// <summary>
        /// Makes the newly chosen path the only selected one among paths sharing its PcsId;
        /// choosing the default path clears them all and selects none.
        /// </summary>
        private void SetSelectedState()
        {
            if (Form.wpsPath.SelectedPath is WsHandlingPath wsHandlingPath)
            {
                foreach (var path in _wsHandlingPathList.Where(path => path.PcsId == wsHandlingPath.PcsId))
                {
                    path.Selected = false;
                }

                if (!wsHandlingPath.IsDefault)
                {
                    wsHandlingPath.Selected = true;
                }
            }
        }
        #endregion

        #region Internal Methodes (1)

        /// <summary>
        /// Returns a new list of the user-selected paths carrying the loaded project, or null if no
        /// paths were built or the list was cleared by a new load in progress.
        /// </summary>
        internal WsHandlingPathList GetSelectedPathes()
        {
            WsHandlingPathList resultList = null;

            if (_wsHandlingPathList != null)
            {
                resultList = new WsHandlingPathList(_wsHandlingPathList.Where(path => path.Selected));
                resultList.Result = _wsHandlingPathList.Result;
            }

            return resultList;
        }
        #endregion
    }
}
