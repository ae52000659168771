/*
 * Shows a tree grid with one expanded root row and, beneath it, one row per profile/material entry
 * of a NestdetManager, with the material name, two total lengths and two progress monitors. The
 * LoadTree overloads create a NestdetManager and a NeststkManager on first use and subscribe to
 * their ValuesUpdated events, and each update rebuilds every row through LoadData, which then
 * raises LoadCompleted. For each NestdetManager entry, the NeststkManager entry with the same
 * dictionary key fills the second length and monitor. The profile and material tables set through
 * the properties supply display names, and one shared UnitConverter, whose unit ChangeDisplayUnit
 * selects, formats every length.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nestdet;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using ElnoRa;
using ValvoNia.Base.Tools;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.StockView;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Represents a progress advanced tree to show nested and unused materials for each nesting
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(DevComponents.AdvTree.AdvTree))]
    public class TvNestingProgressStock : ElnoRa.SpTreeView
    {
        #region Private fields

        /// <summary>
        /// Unit converter to update displayed quantities
        /// </summary>
        private UnitConverter unitConverter;

        /// <summary>
        /// Data manager for used materials
        /// </summary>
        private NestdetManager nestdetManager;

        /// <summary>
        /// Data manager for unused materials
        /// </summary>
        private NeststkManager neststkManager;

        /// <summary>
        /// Profiles
        /// </summary>
        private NormeLin.Base.Profile.Profile_Table profileTable;

        /// <summary>
        /// Materials
        /// </summary>
        private NormeLin.Base.Material.Material_Table materialTable;

        /// <summary>
        /// Column header to display profile names
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader profileColumn;

        /// <summary>
        /// Column header to display materials
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader materialColumn;

        /// <summary>
        /// Column header to display nested lengths
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader nestedLengthColumn;

        /// <summary>
        /// Column header to display unused lengths
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader unnestedLengthColumn;

        /// <summary>
        /// Column header to display monitors
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader nestedProgressColumn;

        /// <summary>
        /// Column header to display unused monitors
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader unnestedProgressColumn;

        /// <summary>
        /// Main tree node
        /// </summary>
        private DevComponents.AdvTree.Node mainNode;

        /// <summary>
        /// Style that is applied to the main node
        /// </summary>
        private DevComponents.DotNetBar.ElementStyle mainNodeStyle;

        /// <summary>
        /// Default node style
        /// </summary>
        private DevComponents.DotNetBar.ElementStyle defaultNodeStyle;

        /// <summary>
        /// Super tooltip to display material info
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip;

        /// <summary>
        /// Triggered when data is loaded
        /// </summary>
        private EventHandler loadCompleted = null;
        /// <summary>
        /// Required by designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Methods

        #region Public methods
        /// <summary>
        /// Notifier of load completion
        /// </summary>
        public event EventHandler LoadCompleted
        {
            add
            {
                // Lock-free subscribe: build the combined delegate from the value just read, and
                // swap it in only if the field still holds that value.
                var existing = loadCompleted;
                EventHandler previous;
                do
                {
                    previous = existing;
                    // CompareExchange returns the field's value before the call, so a mismatch
                    // means another thread changed it and the loop retries with that newer
                    // delegate.
                    existing = System.Threading.Interlocked.CompareExchange(ref loadCompleted, (EventHandler)System.Delegate.Combine(previous, value), previous);
                }
                while (existing != previous);
            }
            remove
            {
                // Same retry loop as add, but removing the handler, so concurrent subscribe and
                // unsubscribe calls cannot overwrite each other.
                var existing = loadCompleted;
                EventHandler previous;
                do
                {
                    previous = existing;
                    existing = System.Threading.Interlocked.CompareExchange(ref loadCompleted, (EventHandler)System.Delegate.Remove(previous, value), previous);
                }
                while (existing != previous);
            }
        }
        /// <summary>
        /// Collection of profiles
        /// </summary>
        public Profile_Table ProfileTable
        {
            // The table is read on each LoadData, so setting it does not rebuild rows already
            // shown; without it, profile rows get no name or category.
            get
            {
                return this.profileTable;
            }
            set
            {
                this.profileTable = value;
            }
        }

        /// <summary>
        /// Collection of materials
        /// </summary>
        public Material_Table MaterialTable
        {
            // Read by AddNodeData on each rebuild; without it the material cells stay empty.
            get
            {
                return this.materialTable;
            }
            set
            {
                this.materialTable = value;
            }
        }

        #endregion
        /// <summary>
        /// Null (no unit set) means "follow the global unit in Param.Unite" rather than a fixed unit.
        /// </summary>
        private ValvoNia.Base.Enums.Unite currentDisplayUnit = ValvoNia.Base.Enums.Unite.Null;
        /// <summary>
        /// Creates a new TvNestingProgressStock instance
        /// </summary>
        public TvNestingProgressStock()
        {
            // Builds the six columns, the root row and its styles, and sets the converter to the
            // global unit with 2 decimals.
            this.InitializeComponent();
        }

        /// <summary>
        /// Called whenever either manager raises ValuesUpdated, so any change in their data
        /// rebuilds the whole tree.
        /// </summary>
        private void OnManagerValuesUpdated(object sender, EventArgs e)
        {
            this.LoadData();
        }

        #region Private methods
        /// <summary>
        /// Initializes stuffs for the first time when component run in designer
        /// </summary>
        private void InitializeComponent()
        {
            this.unitConverter = new UnitConverter();
            this.profileColumn = new DevComponents.AdvTree.ColumnHeader();
            this.materialColumn = new DevComponents.AdvTree.ColumnHeader();
            this.nestedLengthColumn = new DevComponents.AdvTree.ColumnHeader();
            this.unnestedLengthColumn = new DevComponents.AdvTree.ColumnHeader();
            this.nestedProgressColumn = new DevComponents.AdvTree.ColumnHeader();
            this.unnestedProgressColumn = new DevComponents.AdvTree.ColumnHeader();
            this.mainNode = new DevComponents.AdvTree.Node();
            this.defaultNodeStyle = new DevComponents.DotNetBar.ElementStyle();
            this.mainNodeStyle = new DevComponents.DotNetBar.ElementStyle();
            // 
            // columnHeader1
            // 
            this.profileColumn.Name = "columnHeader1";
            this.profileColumn.SortingEnabled = false;
            this.profileColumn.Width.Absolute = 190;
            // 
            // columnHeader2
            // 
            this.materialColumn.Name = "columnHeader2";
            this.materialColumn.SortingEnabled = false;
            // 
            // columnHeader3
            // 
            this.unnestedLengthColumn.Text = "columnHeader3";
            this.unnestedLengthColumn.Width.Absolute = 100;
            // 
            // columnHeader4
            // 
            this.nestedProgressColumn.Name = "columnHeader4";
            this.nestedProgressColumn.SortingEnabled = false;
            // 
            // columnHeader5
            // 
            this.nestedLengthColumn.Text = "columnHeader2";
            this.nestedLengthColumn.Width.Absolute = 95;
            // 
            // columnHeader6
            // 
            this.unnestedLengthColumn.Name = "columnHeader6";
            this.unnestedLengthColumn.SortingEnabled = false;
            // 
            // columnHeader7
            // 
            this.materialColumn.Text = "columnHeader3";
            this.materialColumn.Width.Absolute = 92;
            // 
            // columnHeader8
            // 
            this.nestedLengthColumn.Name = "columnHeader8";
            this.nestedLengthColumn.SortingEnabled = false;
            // 
            // this
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.BackgroundStyle.Class = "TreeBorderKey";
            this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Columns.Add(this.profileColumn);
            this.Columns.Add(this.materialColumn);
            this.Columns.Add(this.nestedLengthColumn);
            this.Columns.Add(this.unnestedLengthColumn);
            this.Columns.Add(this.nestedProgressColumn);
            this.Columns.Add(this.unnestedProgressColumn);
            this.DragDropEnabled = false;
            this.DragDropNodeCopyEnabled = false;
            this.DropAsChildOffset = 100000;
            this.EnableMassageOverlay = false;
            this.EnableWaitAnim = false;
            this.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.ExpandLineColor = System.Drawing.Color.Black;
            this.NodeStyle = this.defaultNodeStyle;
            this.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.mainNode});
            this.PathSeparator = "*-*";
            this.AllowDrop = false;
            // 
            // columnHeader9
            // 
            this.nestedProgressColumn.Text = "columnHeader9";
            this.nestedProgressColumn.Width.Absolute = 320;
            // 
            // columnHeader10
            // 
            this.unnestedProgressColumn.Name = "columnHeader10";
            this.unnestedProgressColumn.SortingEnabled = false;
            this.unnestedProgressColumn.Text = "columnHeader10";
            this.unnestedProgressColumn.Width.Absolute = 320;
            // 
            // node1
            // 
            this.mainNode.FullRowBackground = true;
            this.mainNode.Name = "node1";
            this.mainNode.Selectable = false;
            this.mainNode.Style = this.mainNodeStyle;
            this.mainNode.Text = "node1";
            this.mainNode.DragDropEnabled = false;
            this.mainNode.Expanded = true;
            // 
            // elementStyle1
            // 
            this.mainNodeStyle.BackColor = System.Drawing.Color.White;
            this.mainNodeStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
            this.mainNodeStyle.BackColorGradientAngle = 90;
            this.mainNodeStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainNodeStyle.BorderBottomWidth = 1;
            this.mainNodeStyle.BorderColor = System.Drawing.Color.DarkGray;
            this.mainNodeStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainNodeStyle.BorderLeftWidth = 1;
            this.mainNodeStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainNodeStyle.BorderRightWidth = 1;
            this.mainNodeStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mainNodeStyle.BorderTopWidth = 1;
            this.mainNodeStyle.CornerDiameter = 4;
            this.mainNodeStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainNodeStyle.Description = "Blue2";
            this.mainNodeStyle.Name = "elementStyle1";
            this.mainNodeStyle.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle2
            // 
            this.defaultNodeStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.defaultNodeStyle.Name = "elementStyle2";
            this.defaultNodeStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
            this.unitConverter.SP_Nb_Decimale = 2;
            this.unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            this.components = new System.ComponentModel.Container();
            // 
            // TvNestingProgressStock
            // 
            materialColumn.Text = ValvoNia.Base.Traduction.TradWord(materialColumn.Text);
            nestedLengthColumn.Text = ValvoNia.Base.Traduction.TradWord(nestedLengthColumn.Text);
            mainNode.Text = ValvoNia.Base.Traduction.TradWord(mainNode.Text);
            unnestedLengthColumn.Text = ValvoNia.Base.Traduction.TradWord(unnestedLengthColumn.Text);
            nestedProgressColumn.Text = ValvoNia.Base.Traduction.TradWord(nestedProgressColumn.Text);
            unnestedProgressColumn.Text = ValvoNia.Base.Traduction.TradWord(unnestedProgressColumn.Text);
        }

        /// <summary>
        /// Rows already built keep their old length text until the next LoadData, because this only
        /// reconfigures the converter.
        /// </summary>
        public void ChangeDisplayUnit(ValvoNia.Base.Enums.Unite displayUnit)
        {
            // Passing the current value does nothing, so with the current value Null a later
            // change of Param.Unite is not picked up by passing Null again.
            if (currentDisplayUnit != displayUnit)
            {
                currentDisplayUnit = displayUnit;
                // Null maps to the global unit read now, e.g. passing Null after a fixed unit
                // makes the converter use Param.Unite again.
                unitConverter.SP_Unite = currentDisplayUnit == ValvoNia.Base.Enums.Unite.Null ? ValvoNia.Base.Param.Unite : currentDisplayUnit;
            }
        }

        /// <summary>
        /// Loads columns size in the SpTreeView
        /// </summary>
        /// <param name="mainKey">General key in SP configuration</param>
        public void LoadCellSize(string mainKey)
        {
            foreach (DevComponents.AdvTree.ColumnHeader column in this.Columns)
            {
                // Each width is stored under mainKey, a backslash and the column's Name, the same
                // key that SaveCellSize writes.
                var width = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(mainKey + "\\" + column.Name, true);
                // A missing or empty entry leaves that column at its designer width.
                if (!string.IsNullOrEmpty(width))
                    column.Width.Absolute = width.ToInt32();
            }
        }

        /// <summary>
        /// Saves columns size in the SpTreeView
        /// </summary>
        /// <param name="mainKey">General key in SP configuration</param>
        public void SaveCellSize(string mainKey)
        {
            foreach (DevComponents.AdvTree.ColumnHeader column in this.Columns)
            {
                // Writes every column, so a later LoadCellSize with the same mainKey restores all
                // widths.
                SpConfiguration.SetAttribute(mainKey + @"\" + column.Name, column.Width.Absolute.ToString(), true);
            }
        }

        #region Element builders
        /// <summary>
        /// The monitor header comes from the cell's column header and its title from the owning
        /// row's text, so the cell must already be added to a node before this is called.
        /// </summary>
        private DevComponents.DotNetBar.BaseItem CreateProgressItem(SpCell cell, double total, double value, System.Drawing.Color color)
        {
            return CreateProgressMonitorItem(color, cell.ColumnHeader.Text, cell.Parent.Text, total, value, unitConverter.SetVal(value) + " " + ValvoNia.Base.Traduction.TradWord(unitConverter.sLibUnit()));
        }
        private SpProgressMonitorItem CreateProgressMonitorItem(System.Drawing.Color color, string header, string title, double total, double value, string text)
        {
            ValvoNia.Base.ProgressMonitor.ProgressMonitorData data = new ValvoNia.Base.ProgressMonitor.ProgressMonitorData(title);
            var values = new ValvoNia.Base.ProgressMonitor.ProgressMonitorValues(ValvoNia.Base.Traduction.TradWord("Qty"));
            // Percent is value over total times 100, e.g. total 1200 and value 300 give 25; a
            // total of zero or less gives 0 rather than dividing by zero, and a value above total
            // gives more than 100.
            float percent = total > 0 ? (float)(value / total * 100) : 0;
            // The colour is stored as its ARGB integer together with the percent, header and
            // formatted text.
            values.Values.Add(new ValvoNia.Base.ProgressMonitor.ProgressMonitorValue(color.ToArgb(), percent, header, text));
            data.AddValues(values);
            return new SpProgressMonitorItem(data);
        }
        #endregion

        #region Tree population
        /// <summary>
        /// Loads data from the managers into the tree
        /// </summary>
        private void LoadData()
        {
            try
            {
                // BeginUpdate with EndUpdate in finally keeps the tree from redrawing for each row
                // and always re-enables drawing, even if a lookup throws.
                this.BeginUpdate();
                if (this.superTooltip != null)
                {
                    // Any earlier tooltip is released before the rows are rebuilt.
                    this.superTooltip.Dispose();
                    this.superTooltip = null;
                }

                // Rows are rebuilt from scratch on each update rather than patched.
                this.mainNode.Nodes.Clear();
                // With no NestdetManager the tree stays empty, yet LoadCompleted is still raised
                // below.
                if (this.nestdetManager != null)
                {
                    // Only NestdetManager entries produce rows; a NeststkManager entry whose key
                    // has no match here is not shown.
                    foreach (var entry in this.nestdetManager.NestedQtyByProfMat)
                    {
                        /// Find profile name and category
                        int profileId = entry.Value.PrfId;
                        string profileName = null, profileCategory = null;
                        // Without a profile table, GetProfileNode receives null name and category.
                        if (this.profileTable != null)
                        {
                            var profileRow = this.profileTable.FindPrimaryKey(profileId);
                            profileName = profileRow.PRF_NAM.ToString().Trim();
                            profileCategory = profileRow.PRF_CAT.ToString();
                        }

                        DevComponents.AdvTree.Node profileNode = ProfileCatHelper.GetProfileNode(profileId, null, profileName, profileCategory, false);
                        this.mainNode.Nodes.Add(profileNode);

                        /// Find profile quantities for unnested materials
                        NestedQuantityInfo unnestedQuantity = null;
                        // ContainsKey guards the indexer, so a profile/material key with no
                        // NeststkManager entry passes null and leaves the second length and
                        // monitor empty.
                        if (this.neststkManager != null)
                            if (this.neststkManager.NestedQtyByProfMat.ContainsKey(entry.Key))
                                unnestedQuantity = this.neststkManager.NestedQtyByProfMat[entry.Key];

                        this.AddNodeData(profileNode, entry.Value, unnestedQuantity);
                    }

                    // Sorting after all rows are added orders the profile rows under the root.
                    if (this.mainNode.Nodes.Count > 0)
                        this.mainNode.Nodes.Sort();
                }
            }
            finally
            {
                this.EndUpdate();
            }
            // Raised after EndUpdate, and only when no exception left the try block.
            this.OnLoadCompleted();
        }

        /// <summary>
        /// Adds data to an advanced tree node
        /// </summary>
        /// <param name="node">Node to add data to</param>
        /// <param name="nested">Nested quantity</param>
        /// <param name="unnested">Unnested quantity</param>
        private void AddNodeData(DevComponents.AdvTree.Node node, NestedQuantityInfo nested, NestedQuantityInfo unnested = null)
        {
            ElnoRa.SpCell nestedLengthCell, unnestedLengthCell, nestedProgressCell, unnestedProgressCell;
            System.Drawing.Color color;
            ElnoRa.SpCell materialCell = new ElnoRa.SpCell();
            // Cells are added in the same order as the columns (material, two lengths, two
            // monitors), the row text itself filling the profile column; the monitors are created
            // only after all cells are attached because CreateProgressItem reads the cell's parent
            // row.
            node.Cells.Add(materialCell);

            // Green is the default colour for both monitors of the row.
            color = System.Drawing.Color.Green;

            /// add cell for used quantity
            nestedLengthCell = new ElnoRa.SpCell();
            node.Cells.Add(nestedLengthCell);

            /// add cell for unused quantity
            unnestedLengthCell = new ElnoRa.SpCell();
            node.Cells.Add(unnestedLengthCell);

            /// add cell for progression monitor of used quantity
            nestedProgressCell = new ElnoRa.SpCell();
            node.Cells.Add(nestedProgressCell);

            /// add cell for progression monitor of unused quantity
            unnestedProgressCell = new ElnoRa.SpCell();
            node.Cells.Add(unnestedProgressCell);

            /// set display color (yellow if the nested length exceeds the unused one, green otherwise)
            if (unnested != null && nested.TotalLen > unnested.TotalLen)
            {
                // Yellow when the NestdetManager total length exceeds the NeststkManager one, e.g.
                // 5000 against 4000; equal totals or no NeststkManager entry keep green.
                color = System.Drawing.Color.Yellow;
            }

            /// set display values for material
            if (this.materialTable != null)
            {
                NormeLin.Base.Material.Material_Row materialRow = this.materialTable.FindPrimaryKey(nested.MatId);
                materialCell.Text = materialRow.MAT_NAM.ToString();
            }


            /// set display value for used quantities
            nestedLengthCell.Text = unitConverter.SetVal(nested.TotalLen) + " " + ValvoNia.Base.Traduction.TradWord(unitConverter.sLibUnit());
            // This monitor fills by the share GetNotNestedLen returns of TotalLen, using the
            // percent rule of CreateProgressMonitorItem.
            nestedProgressCell.HostedItem = this.CreateProgressItem(nestedProgressCell, nested.TotalLen, nested.GetNotNestedLen(), color);

            /// set display values for unused quantities
            if (unnested != null)
            {
                // Uses the same converter and unit label as the first length, so both columns
                // always show the same unit.
                unnestedLengthCell.Text = unitConverter.SetVal(unnested.TotalLen) + " " + ValvoNia.Base.Traduction.TradWord(unitConverter.sLibUnit());
                unnestedProgressCell.HostedItem = this.CreateProgressItem(unnestedProgressCell, unnested.TotalLen, unnested.GetNotNestedLen(), color);
            }
        }

        /// <summary>
        /// Triggers updated event
        /// </summary>
        private void OnLoadCompleted()
        {
            // Raised with this control as sender; does nothing when there are no subscribers.
            if (!(this.loadCompleted == null))
                this.loadCompleted(this, new EventArgs());
        }

        #endregion

        #endregion
        #region Protected methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached whether or not disposing is true, so the managers no longer
            // call LoadData on this disposed control.
            if (this.nestdetManager != null)
                this.nestdetManager.ValuesUpdated -= this.OnManagerValuesUpdated;

            if (this.neststkManager != null)
                this.neststkManager.ValuesUpdated -= this.OnManagerValuesUpdated;

            if (disposing)
            {
                // Components and the tooltip are released only on an explicit dispose, not from a
                // finalizer.
                if (this.components != null)
                {
                    this.components.Dispose();
                    if (this.superTooltip != null)
                    {
                        this.superTooltip.Dispose();
                        this.superTooltip = null;
                    }
                }
            }
            // Base cleanup runs last, after the handlers are detached.
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Data

        /// <summary>
        /// Reloads both managers with the given tables
        /// </summary>
        /// <param name="nestdetTable"></param>
        /// <param name="neststkTable"></param>
        /// <param name="optimizeCuttingViewTable"></param>
        public void ResumeTree(Nestdet_Table nestdetTable, StockViewTable neststkTable, OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            // Does nothing until a profile table is set; both managers must already exist, created
            // by the LoadTree overloads, since LoadManager is called on them directly.
            if (this.profileTable != null)
            {
                // Order: clear both managers, let them compute again, then reload both tables.
                this.ResetManager();

                this.ResumeComputing();

                this.nestdetManager.LoadManager(nestdetTable, optimizeCuttingViewTable);

                this.neststkManager.LoadManager(neststkTable, optimizeCuttingViewTable);
            }
        }

        public void LoadTree(Nestdet_Table nestdetTable, OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            // The null check creates and subscribes the manager once, so repeated loads do not
            // attach the handler twice and rebuild the tree twice per update.
            if (this.nestdetManager == null)
            {
                this.nestdetManager = new NestdetManager();
                this.nestdetManager.ValuesUpdated += this.OnManagerValuesUpdated;
            }

            // Later updates from the manager reach LoadData through OnManagerValuesUpdated.
            this.nestdetManager.LoadManager(nestdetTable, optimizeCuttingViewTable);
        }

        public void LoadTree(StockViewTable neststkTable, OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            // Same lazy creation and single subscription as the other overload, for the
            // NeststkManager.
            if (this.neststkManager == null)
            {
                this.neststkManager = new NeststkManager();
                this.neststkManager.ValuesUpdated += this.OnManagerValuesUpdated;
            }

            this.neststkManager.LoadManager(neststkTable, optimizeCuttingViewTable);
        }

        /// <summary>
        /// After this, the LoadTree overloads create fresh managers, and ResumeTree does nothing
        /// until ProfileTable is set again; the material table is kept.
        /// </summary>
        public void DisposeManager()
        {
            // ValuesUpdated is detached before each manager is dropped, so the tree no longer
            // receives their updates.
            if (this.nestdetManager != null)
            {
                this.nestdetManager.ValuesUpdated -= this.OnManagerValuesUpdated;
                this.nestdetManager = null;
            }

            if (this.neststkManager != null)
            {
                this.neststkManager.ValuesUpdated -= this.OnManagerValuesUpdated;
                this.neststkManager = null;
            }

            // Clearing the profile table is what makes ResumeTree skip its work.
            this.profileTable = null;
        }

        public void ResetManager()
        {
            // Forwards to whichever managers exist; none existing is not an error.
            if (this.nestdetManager != null)
                this.nestdetManager.Reset();

            if (this.neststkManager != null)
                this.neststkManager.Reset();
        }

        public void SuspendComputing()
        {
            // Forwards to whichever managers exist; ResumeComputing reverses it.
            if (this.nestdetManager != null)
                this.nestdetManager.SuspendComputing();

            if (this.neststkManager != null)
                this.neststkManager.SuspendComputing();
        }

        public bool IsLoaded()
        {
            // Only the NestdetManager counts, so a control loaded only through the stock overload
            // reports false.
            return this.nestdetManager != null;
        }

        public bool IsSuspended()
        {
            // Reflects the NestdetManager alone; the NeststkManager's state is not checked.
            return this.nestdetManager != null && this.nestdetManager.IsSuspended();
        }

        public void ResumeComputing()
        {
            // Forwards to whichever managers exist, in the same order as SuspendComputing.
            if (this.nestdetManager != null)
                this.nestdetManager.ResumeComputing();

            if (this.neststkManager != null)
                this.neststkManager.ResumeComputing();
        }

        #endregion
    }
}
