/*
 * Creates and tears down the child controls of a nesting manager form: a 2D preview, a stock
 * explorer, a bundle stock view, two nesting-progress views and the part grid. Every builder
 * except the preview one creates its control only while the backing field is null, so repeated
 * calls return the same instance, and each dispose method nulls the field so the next build makes
 * a fresh one. Preview refreshes run through a one-shot 200 ms timer whose handler marshals a
 * stored delegate onto the preview's UI thread. It postpones the refresh while the form's
 * background loader is busy.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Forms.Data;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
        where T : FormNesting
    {
        /// <summary>
        /// Always builds a new preview, timer and delegate without checking the existing fields.
        /// Display options come from local settings under "Preview2D", and representation options
        /// come from the company's serialized preview options.
        /// </summary>
        protected virtual global::System.Windows.Forms.Control BuildPreviewControl()
        {
            Preview2DOptions opts;
            // AutoReset is false, so each Start raises Elapsed once. Elapsed fires on a
            // thread-pool thread, because no synchronizing object is set.
            this.timer = new System.Timers.Timer(200);
            this.timer.AutoReset = false;
            this.timer.Elapsed += PreviewTimerElapsed;
            // The refresh method is kept as a delegate so the timer thread can later pass it to
            // preview.Invoke and run it on the control's thread.
            this.nestingHelper = PreviewPanelUpdating;
            this.preview = new PreviewControl();
            this.preview.Options.LoadFromLocalSettings("Preview2D", true, true, true);
            opts = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
            if (opts != null)
            {
                this.representation2dOptions = opts.RepresentationOptions;
            }
            // Falls back to shaded mode in two cases: deserialization returned null, or the stored
            // options carried no representation settings.
            if (this.representation2dOptions == null)
            {
                this.representation2dOptions = new ValvoNia.Cad.Graphics.Options.Representation2DOptions(RepresentationMode.Shaded);
            }
            // The part-dimensioning and hatch managers are added only after Initialize has run on
            // the new control.
            this.preview.Initialize();
            this.preview.AddManager(ManagerType.PartDimensioning);
            this.preview.AddManager(ManagerType.Hatch);
            return this.preview;
        }

        /// <summary>
        /// Runs on the timer's thread. It does nothing unless both the preview and the timer exist.
        /// </summary>
        protected void PreviewTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (this.preview != null && this.timer != null)
                {
                    this.timer.Stop();
                    // Reads the field again after stopping, because DisposePreviewControl sets it
                    // to null without any locking.
                    if (this.timer == null)
                        return;
                    // While the form's load worker is busy, the timer is restarted and the handler
                    // returns. The refresh is then retried every 200 ms until loading ends.
                    if (this.Form != null)
                        if (this.Form.bgwfLoad.IsBusy)
                        {
                            this.timer.Start();
                            return;
                        }
                    // Invoke blocks this timer thread until the UI thread has run the refresh
                    // delegate.
                    if (this.nestingHelper != null)
                        this.preview.Invoke(this.nestingHelper);
                }
            }
            catch { }
        }

        /// <summary>
        /// Assumes the timer is non-null whenever the preview is, which BuildPreviewControl
        /// guarantees by creating both together. The handler is unhooked before the field is
        /// nulled, so a later Elapsed cannot reach this instance's handler.
        /// </summary>
        protected virtual void DisposePreviewControl()
        {
            if (this.preview != null)
            {
                this.timer.Elapsed -= PreviewTimerElapsed;
                this.timer = null;
                // Writes the options back under the same "Preview2D" key that BuildPreviewControl
                // reads, so user changes carry over to the next preview.
                this.preview.Options.SaveToLocalSettings("Preview2D", true, true, true);
                this.preview.Dispose();
                this.preview = null;
            }
        }

        /// <summary>
        /// Subscribes only FilterRequired here; the default stock type is copied from the nesting
        /// context only when isPlmStock is set.
        /// </summary>
        protected virtual global::System.Windows.Forms.Control BuildTreeViewStockControl()
        {
            if (this.treeViewStock == null)
            {
                this.treeViewStock = new DorrevikExplorer();
                this.treeViewStock.Name = "Navigator";
                this.treeViewStock.Dock = DockStyle.Fill;
                this.treeViewStock.LnkIDExport = this.lnkIdExport;
                this.treeViewStock.FilterRequired += OnFilterRequired;
                if (this.isPlmStock)
                    this.treeViewStock.DefaultStockType = this.NestingContext.DefaultStockType;
                SP_Traduction.TradControlRecursive(this.treeViewStock);
                ChampObligatoire(this.treeViewStock.DataGridView);
            }
            return this.treeViewStock;
        }

        protected virtual global::System.Windows.Forms.Control BuildBundleStockControl()
        {
            if (this.tvBundleStock == null)
            {
                this.tvBundleStock = new TvBundleStock();
                this.tvBundleStock.Dock = DockStyle.Fill;
                this.tvBundleStock.Name = "tvBundle";
                SP_Traduction.TradControlRecursive(this.tvBundleStock);
            }
            return this.tvBundleStock;
        }

        protected virtual global::System.Windows.Forms.Control BuildTvNestingProgressControl()
        {
            if (this.tvNestingProgress == null)
            {
                this.tvNestingProgress = new TvNestingProgress();
                this.tvNestingProgress.Dock = DockStyle.Fill;
                this.tvNestingProgress.Name = "tvNestingProgress";
                SP_Traduction.TradControlRecursive(this.tvNestingProgress);
            }
            return this.tvNestingProgress;
        }

        protected virtual global::System.Windows.Forms.Control BuildTvNestingProgressStockControl()
        {
            if (this.tvNestingProgressStock == null)
            {
                this.tvNestingProgressStock = new TvNestingProgressStock();
                this.tvNestingProgressStock.Dock = DockStyle.Fill;
                this.tvNestingProgressStock.Name = "tvnestingprogressstock";
                SP_Traduction.TradControlRecursive(this.tvNestingProgressStock);
            }
            return this.tvNestingProgressStock;
        }

        /// <summary>
        /// Disposing and nulling the field lets the next BuildTvNestingProgressControl call create
        /// a new view.
        /// </summary>
        protected virtual void DisposeTvNestingProgressControl()
        {
            if (this.tvNestingProgress != null)
            {
                this.tvNestingProgress.Dispose();
                this.tvNestingProgress = null;
            }
        }

        /// <summary>
        /// Disposing and nulling the field lets the next BuildTvNestingProgressStockControl call
        /// create a new view.
        /// </summary>
        protected virtual void DisposeTvNestingProgressStockControl()
        {
            if (this.tvNestingProgressStock != null)
            {
                this.tvNestingProgressStock.Dispose();
                this.tvNestingProgressStock = null;
            }
        }

        /// <summary>
        /// Removes three handlers, but only FilterRequired is attached in
        /// BuildTreeViewStockControl. In C#, removing a handler that was never added is a no-op, so
        /// this is harmless either way.
        /// </summary>
        protected virtual void DisposeTreeViewStockControl()
        {
            if (this.treeViewStock != null)
            {
                this.treeViewStock.FilterRequired -= OnFilterRequired;
                this.treeViewStock.BsStockCurrentChanged -= treeViewStock_StockSelectionChanged;
                this.treeViewStock.BsStockListChanged -= BsStockListChanged;
                this.treeViewStock.Dispose();
                this.treeViewStock = null;
            }
        }

        /// <summary>
        /// Requires Form to be set before the first call, because the context menu bar is read from
        /// Form.cmbPart. The grid is bound to bsPart with AutoGenerateColumns off, so the only
        /// columns it shows are those added through DgvPartAddColumn.
        /// </summary>
        protected virtual Control BuildDgvPart()
        {
            if (this.dgvPart == null)
            {
                DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
                this.dgvPart = new SP_DataGridView();
                this.dgvPart.AllowUserToAddRows = true;
                this.dgvPart.AllowUserToDeleteRows = true;
                this.dgvPart.AllowUserToResizeRows = false;
                dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle.BackColor = SystemColors.Window;
                dataGridViewCellStyle.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
                dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
                dataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
                dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
                this.dgvPart.DefaultCellStyle = dataGridViewCellStyle;
                this.dgvPart.AllowUserToResizeColumns = true;
                this.dgvPart.AutoGenerateColumns = false;
                this.dgvPart.BackgroundColor = Color.White;
                this.dgvPart.CanEditGrid = true;
                this.dgvPart.CanShowToolBar = true;
                // The toolbar is allowed (CanShowToolBar) but starts hidden.
                this.dgvPart.ShowToolBar = false;
                this.dgvPart.ColumnHeaderVisible = true;
                this.dgvPart.CurrentCell = null;
                this.dgvPart.DataMember = "";
                this.dgvPart.DataSource = this.bsPart;
                this.dgvPart.DataTable = null;
                // SaveConfig is set to true for the grid, and SupportFiltering is turned off
                // further down.
                this.dgvPart.SaveConfig = true;
                this.dgvPart.EditGrid = false;
                this.dgvPart.EnableWaitAnim = false;
                this.dgvPart.Function = null;
                this.dgvPart.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
                this.dgvPart.Location = new System.Drawing.Point(0, 33);
                this.dgvPart.MultiSelect = true;
                this.dgvPart.Name = "dgvPart";
                this.dgvPart.RowHeadersVisible = true;
                this.dgvPart.ShowColumnContextMenu = true;
                this.dgvPart.TabIndex = 1;
                this.dgvPart.VirtualMode = false;
                this.dgvPart.ClickBtnNew += Btn_New;
                this.dgvPart.UserDeletingRow += Dgv_UserDeletingRow;
                this.dgvPart.CellDoubleClick += dgvPart_CellDoubleClick;
                this.dgvPart.EndRowsRemoved += Dgv_EndRemoved;
                this.dgvPart.Dock = DockStyle.Fill;
                this.dgvPart.SupportFiltering = false;
                this.dgvPart.SP_ContextMenuName = "cmMenuNestingParameters";
                this.dgvPart.SP_ContextMenuBar = Form.cmbPart;
                this.dgvPart.Size = new System.Drawing.Size(1428, 550);
                this.dgvPart.SortString = null;
                this.dgvPart.ProcessEnded += DgvPartProcessEndedHandler;
                this.dgvPart.FilterChanged += DgvPart_FilterChanged;
                SP_Traduction.TradControlRecursive(this.dgvPart);
            }
            return this.dgvPart;
        }

        /// <summary>
        /// Needs BuildDgvPart to have run first; otherwise dgvPart is null and this call throws.
        /// Columns appear in the order they are added.
        /// </summary>
        protected virtual void DgvPartAddColumn(DataGridViewColumn dataGridViewColumn)
        {
            this.dgvPart.Columns.Add(dataGridViewColumn);
        }
    }
}
