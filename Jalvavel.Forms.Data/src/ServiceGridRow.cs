/*
 * Binds one SuperGrid row to one ServicesDescription and keeps the two in sync in both directions.
 * InitRow builds one SpGridCell per panel column, fills the cells from the description and sets
 * each cell's read-only state and colours. It then subscribes to the description's
 * PropertyChanged, so each later change refreshes the matching cell and reruns the read-only pass.
 * Edits to the IP, port and trace cells are written back to the description through
 * Cell_PropertyChanged. Cells are looked up by the column-name constants, so the panel's columns
 * must carry those names.
 */
using System;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.ComponentModel;
using System.Drawing;
using ValvoNia.Base.Tools;
using TeldaRia;

namespace Jalvavel.Forms.Data
{
    public class ServiceGridRow : GridRow
    {
        #region variables
        private ServicesDescription _ServicesDescription;
        /// <summary>
        /// Set by InitRow after the cells are built. It makes any later InitRow call do nothing.
        /// </summary>
        private bool _IsRowInitializeFinished;

        #endregion

        #region Column names Const

        public const string BusyColumnName = @"sgcBusy";
        public const string ExeDeployedColumnName = @"sgcExeDeployed";
        public const string InstalledInWindowsColumnName = @"sgcInstalledInWindows";
        public const string ShortNameColumnName = @"sgcShortName";
        public const string RunningColumnName = @"sgcRunning";
        public const string InstallColumnName = @"sgcInstall";
        public const string StartModeColumnName = @"sgcStartMode";
        public const string IpParamColumnName = @"sgcIpParam";
        public const string PortParamColumnName = @"sgcPortParam";
        public const string TraceParamColumnName = @"sgcTraceParam";


        #endregion

        #region Property
        public ServicesDescription ServicesDescription
        {
            get { return _ServicesDescription; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Creates no cells. InitRow must be called afterwards, once the row belongs to a panel,
        /// because it reads GridPanel.Columns.
        /// </summary>
        public ServiceGridRow(ServicesDescription servicesDescription)
        {
            if(servicesDescription == null)
                throw new ArgumentNullException("servicesDescription");
            _ServicesDescription = servicesDescription;
        }

        #endregion
        /// <summary>
        /// Maps a description property name to the column or columns it feeds. IsInstalledInWindows
        /// refreshes the install cell too, because that cell's action depends on it. A property
        /// name not listed updates no cell, but it still reruns the read-only pass.
        /// </summary>
        private void ServicesDescription_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case @"Working":
                    CellPropertyChanged("sgcBusy");
                    break;
                case @"IsExeDeployed":
                    CellPropertyChanged("sgcExeDeployed");
                    break;
                case @"IsInstalledInWindows":
                    CellPropertyChanged("sgcInstalledInWindows");
                    CellPropertyChanged("sgcInstall");
                    break;
                case "ShortName":
                    CellPropertyChanged("sgcShortName");
                    break;
                case "Running":
                    CellPropertyChanged("sgcRunning");
                    break;
                case @"CustomInstall":
                    CellPropertyChanged("sgcInstall");
                    break;
                case @"StartMode":
                    CellPropertyChanged("sgcStartMode");
                    break;
                case @"IPAddress":
                    CellPropertyChanged("sgcIpParam");
                    break;
                case @"PortNumber":
                    CellPropertyChanged("sgcPortParam");
                    break;
                case @"Trace":
                    CellPropertyChanged("sgcTraceParam");
                    break;
            }
            if (_IsRowInitializeFinished)
            {
                updateControlsState();
            }
        }

        /// <summary>
        /// Pushes every mapped description value into its cell. Columns outside the ten constants,
        /// such as sgcRestart, get no value here.
        /// </summary>
        private void refreshAllCells()
        {
            CellPropertyChanged(BusyColumnName);
            CellPropertyChanged(ExeDeployedColumnName);
            CellPropertyChanged(InstalledInWindowsColumnName);
            CellPropertyChanged(ShortNameColumnName);
            CellPropertyChanged(RunningColumnName);
            CellPropertyChanged(InstallColumnName);
            CellPropertyChanged(StartModeColumnName);
            CellPropertyChanged(IpParamColumnName);
            CellPropertyChanged(PortParamColumnName);
            CellPropertyChanged(TraceParamColumnName);
        }

        /// <summary>
        /// Copies one description value into the cell with the given name and redraws the row and
        /// the cell. Any other name throws.
        /// </summary>
        private void CellPropertyChanged(string name)
        {
            InvalidateRender();
            //קבלת התא
            var gridCell = Cells[name];
            switch (name)
            {
                case BusyColumnName:
                    gridCell.Value = _ServicesDescription.Working;
                    break;
                case ExeDeployedColumnName:
                    gridCell.Value = _ServicesDescription.IsExeDeployed;
                    break;
                case InstalledInWindowsColumnName:
                    gridCell.Value = _ServicesDescription.IsInstalledInWindows;
                    break;
                case ShortNameColumnName:
                    gridCell.Value = _ServicesDescription.ShortName;
                    break;
                case RunningColumnName:
                    gridCell.Value = _ServicesDescription.Running;
                    break;
                case InstallColumnName:
                    // The action follows the install state first. Installed gives Desinstall. Not
                    // installed with CustomInstall gives InstallAndCustom. Otherwise it gives
                    // Install.
                    gridCell.Value = _ServicesDescription.IsInstalledInWindows ? ActionService.Desinstall : _ServicesDescription.CustomInstall ? ActionService.InstallAndCustom : ActionService.Install;
                    break;
                case StartModeColumnName:
                    gridCell.Value = _ServicesDescription.StartMode;
                    break;
                case IpParamColumnName:
                    gridCell.Value = _ServicesDescription.IPAddress != null
                                         ? _ServicesDescription.IPAddress.ToString()
                                         : null;
                    break;
                case PortParamColumnName:
                    // A null port is shown as -1. Cell_PropertyChanged maps -1 back to null.
                    gridCell.Value = _ServicesDescription.PortNumber != null ? _ServicesDescription.PortNumber.Value : -1;
                    break;
                case TraceParamColumnName:
                    gridCell.Value = _ServicesDescription.Trace;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("name - " + name);
            }
            gridCell.InvalidateRender();
        }

        /// <summary>
        /// Each action pair shares one cell, so that cell becomes read-only only when both of its
        /// actions are blocked. Each second region ANDs its condition with the first.
        /// </summary>
        private void updateControlsState()
        {
            // The cast needs the global renderer to be an Office2007Renderer, otherwise it throws
            // InvalidCastException. Read-only cells are painted in the column-header background
            // colour.
            var color = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.ColumnHeaderNormalBackground.Start;

            #region Net Install

            Cells[InstallColumnName].ReadOnly = _ServicesDescription.Working || !_ServicesDescription.IsExeDeployed || _ServicesDescription.IsInstalledInWindows;

            #endregion


            #region Uninstall

            // Example: idle, deployed and installed. The install part is false || false || true =
            // true. The uninstall part is false || false || !true = false. true && false = false,
            // so the cell stays editable and shows Desinstall.
            Cells[InstallColumnName].ReadOnly = Cells[InstallColumnName].ReadOnly && (_ServicesDescription.Working || !_ServicesDescription.IsExeDeployed || !_ServicesDescription.IsInstalledInWindows);

            #endregion

            #region Start

            Cells[RunningColumnName].ReadOnly = _ServicesDescription.Working || _ServicesDescription.Running || !_ServicesDescription.IsExeDeployed;

            #endregion

            #region Stop

            // Example: idle, deployed, installed and running. The start part is true because
            // Running is true. The stop part is all false, so the result is false and the cell can
            // be edited to stop the service.
            Cells[RunningColumnName].ReadOnly = Cells[RunningColumnName].ReadOnly && (_ServicesDescription.Working || !_ServicesDescription.IsExeDeployed || !_ServicesDescription.Running || !_ServicesDescription.IsInstalledInWindows);

            #endregion

            #region Restart

            Cells[@"sgcRestart"].ReadOnly = _ServicesDescription.Working || !_ServicesDescription.IsExeDeployed || _ServicesDescription.IsInstalledInWindows;

            #endregion

            #region start mode

            // Start mode can be edited only while the service is idle, deployed, installed and not
            // running.
            Cells[StartModeColumnName].ReadOnly = _ServicesDescription.Working || !_ServicesDescription.IsExeDeployed || _ServicesDescription.Running || !_ServicesDescription.IsInstalledInWindows;

            #endregion

            // Keeps the running cell's text black when it is selected or hovered.
            Cells[RunningColumnName].CellStyles[StyleType.Selected].TextColor = Color.Black;
            Cells[RunningColumnName].CellStyles[StyleType.SelectedMouseOver].TextColor = Color.Black;
            foreach (var cell in Cells)
            {
                // A cell counts as read-only when either the cell or its whole column is
                // read-only.
                if (cell.ReadOnly || cell.GridColumn.ReadOnly)
                {
                    cell.CellStyles[StyleType.Default].Background.Color1 = color;
                    cell.CellStyles[StyleType.ReadOnly].TextColor = Color.Black;
                }
                else
                {
                    cell.CellStyles[StyleType.Default].Background.Color1 = Color.White;
                }
            }
        }

        /// <summary>
        /// Order matters here. Cells must exist before refreshAllCells indexes them by name. The
        /// handler is attached last, so changes raised during ForceRefresh and the initial fill do
        /// not reach it. The null check makes the call a no-op after Dispose.
        /// </summary>
        public void InitRow()
        {
            if (!_IsRowInitializeFinished && _ServicesDescription != null)
            {
                foreach (GridColumn gridColumn in GridPanel.Columns)
                {
                    var cell = new SpGridCell();
                    // Each new cell reports its own edits here, which is how user input reaches
                    // the description.
                    cell.PropertyChanged += Cell_PropertyChanged;
                    Cells.Add(cell);
                }
                Tag = _ServicesDescription;
                _ServicesDescription.ForceRefresh();
                RowHeight = 24;
                refreshAllCells();
                updateControlsState();
                _IsRowInitializeFinished = true;
                _ServicesDescription.PropertyChanged += ServicesDescription_PropertyChanged;
            }
        }

        /// <summary>
        /// Writes user edits back to the description, and only for Value changes. Display-only
        /// columns are ignored. Any column not listed throws.
        /// </summary>
        private void Cell_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == @"Value")
            {
                var editValueCell = sender as GridCell;
                if (editValueCell != null)
                {
                    switch (editValueCell.GridColumn.Name)
                    {
                        case BusyColumnName:
                        case ExeDeployedColumnName:
                        case InstalledInWindowsColumnName:
                        case ShortNameColumnName:
                        case StartModeColumnName:
                        case RunningColumnName:
                        case InstallColumnName:
                            break;

                        case IpParamColumnName:
                            #region IP Address

                            IPAddress ipAddress = null;
                            // Text that does not parse, or a null value, clears the address
                            // instead of keeping the old one.
                            if (editValueCell.Value != null && IPAddress.TryParse(editValueCell.Value.ToString(), out ipAddress))
                                _ServicesDescription.IPAddress = ipAddress;
                            else
                                _ServicesDescription.IPAddress = null;
                            break;

                            #endregion

                        case PortParamColumnName:
                            #region Port number

                            int portNumber = -1;
                            if (editValueCell.Value != null && int.TryParse(editValueCell.Value.ToString(), out portNumber))
                            {
                                if (portNumber != -1)
                                    _ServicesDescription.PortNumber = portNumber;
                                else
                                    _ServicesDescription.PortNumber = null;
                            }
                            else
                                _ServicesDescription.PortNumber = null;
                            break;

                            #endregion
                        case TraceParamColumnName:
                            #region Trace

                            // Any value that is not a bool, including null, turns trace off.
                            if (editValueCell.Value != null && editValueCell.Value is bool)
                                _ServicesDescription.Trace = (bool) editValueCell.Value;
                            else
                                _ServicesDescription.Trace = false;
                            break;

                            #endregion
                        default:
                            throw new ArgumentOutOfRangeException(@"Column name - " + editValueCell.GridColumn.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Detaching the handler stops the description from keeping this row reachable and updating
        /// a disposed row. Nulling the field makes a later InitRow call a no-op.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (_ServicesDescription != null)
            {
                _ServicesDescription.PropertyChanged -= ServicesDescription_PropertyChanged;
                _ServicesDescription = null;
            }
        }
    }
}
