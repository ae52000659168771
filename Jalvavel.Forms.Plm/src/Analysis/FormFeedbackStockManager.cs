/*
 * Drives a drill-down window with five tabbed grids: project, workstation, profile, bars and
 * parts. Each grid compares figures from factory queries (the _PLM fields) with stock figures
 * fetched through a link interface (the _DORREVIK and allocated _MVT_AFF fields). Each grid fills
 * itself in a LoadingDataAuto handler: it asks a factory for base rows for the date range and
 * current selections, then merges rows from named queries run through IGetDataInterface, matched
 * by key or by a built row filter. Selecting a row in the project, workstation or profile grid
 * stores it in one of three Element fields and resets the narrower levels, and those fields feed
 * both the factory calls and the query parameters. Tab changes reload the visible grid only after
 * Find has been pressed once. Cell formatting handlers colour cells where the two sources
 * disagree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Analysis.MonitoringStockAnalysis;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Math = System.Math;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed class FormFeedbackStockManager : FormStandardManager<FormFeedbackStock>
    {
        #region Members

        /// <summary>
        /// Numeric form of the key passed to Open; every factory query receives it as its first
        /// argument.
        /// </summary>
        private int mProjectCAAId = 0;
        private ValvoNia.Base.Element mCurrentProject = new ValvoNia.Base.Element();
        private ValvoNia.Base.Element mCurrentWorkstation = new ValvoNia.Base.Element();
        private ValvoNia.Base.Element mCurrentProgarlaVel = new ValvoNia.Base.Element();
        /// <summary>
        /// Set by Find; until then tab changes start no load.
        /// </summary>
        private bool mbTabBarsChargementConfiguer = false;
        /// <summary>
        /// Cached link interface, filled lazily by GetGetDataInterface and kept once found.
        /// </summary>
        private IGetDataInterface mFFCGetDataInterface;
        /// <summary>
        /// Link configuration row; its option XML, DLL name, type and order drive both the GYN flag
        /// and the interface lookup. When it is null, no stock data is merged and the grids show
        /// factory rows only.
        /// </summary>
        private Link_Row mLinkRow;

        /// <summary>
        /// True when the link option BT reads as 1; passed to every factory query and used to pick
        /// the profile-level label.
        /// </summary>
        private bool mbGYNProject = false;
        /// <summary>
        /// Header text for the profile level tab and for the code columns of the project and part
        /// grids, so it must be set before Form_Init_Grids runs.
        /// </summary>
        private string mLevelProfilelabel = string.Empty;
        /// <summary>
        /// Cache of the sold-product table used by GetFilterLikeCode, loaded on first need and not
        /// reloaded afterwards.
        /// </summary>
        private DataTable mVentcoProd = null;
        /// <summary>
        /// Product codes found on more than one profile row in the last profile load;
        /// BuildFilterLikeCode uses it to choose how bars and parts are filtered.
        /// </summary>
        private List<string> _bradavanCodeProduit = new List<string>();

        #endregion Members

        #region constructor

        /// <summary>
        /// Sets up the pickers, reads the GYN flag and builds all grid columns. The label must be
        /// chosen before Form_Init_Grids, because AddColGridProject and AddColGridPart use it as a
        /// header. Bars and Parts stay disabled until Change_PrfCode_Selected enables them.
        /// </summary>
        public FormFeedbackStockManager(Link_Row linkRow)
        {
            Form.dtiStartDate.Format = Form.dtiEndDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            Form.dtiEndDate.CustomFormat = string.Format("{0}  HH:mm", Variables.Culture.DateTimeFormat.ShortDatePattern);
            Form.dtiStartDate.CustomFormat = string.Format("{0}  HH:mm", Variables.Culture.DateTimeFormat.ShortDatePattern);
            // Start defaults to midnight of today (now minus the time of day) and end defaults to
            // now, so the first search covers today so far.
            Form.dtiStartDate.Value = DateTime.Now.Subtract(DateTime.Now.TimeOfDay);
            Form.dtiEndDate.Value = DateTime.Now;

            mLinkRow = linkRow;
            if (mLinkRow != null)
            {
                // Read only when a link row exists; otherwise the flag stays false and the profile
                // label is used.
                mbGYNProject = this.XmlPropertieGetString("BT").ToInt32() == 1;
            }

            mLevelProfilelabel = mbGYNProject ? "Code gyn" : "Code profile";
            Form.btnLevelProject.LevelText = mLevelProfilelabel;

            Form_Init_Grids();
            Form.btnLevelBars.Enabled = false;
            Form.btnLevelParts.Enabled = false;
        }

        #endregion constructor

        #region events

        /// <summary>
        /// Subscribes the pickers, Find, each grid's loading and formatting handlers, the tab strip
        /// and the three binding sources that carry the cascading selections. UnhandleEvents must
        /// remove exactly the same set.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dtiStartDate.ValueChanged += dtiStartDate_ValueChanged;
            Form.dtiEndDate.ValueChanged += dtiEnd_ValueChanged;
            Form.btnFind.Click += btFind_Click;

            #region Level Project

            Form.dgvProject.LoadingDataAuto += dgv_Project_LoadingDataAuto;
            Form.dgvProject.CellFormatting += dgv_CellFormating_ChangeColorLine;

            #endregion Level Project

            #region Level Workstation

            Form.dgvWorkstation.LoadingDataAuto += dgv_Workstation_LoadingDataAuto;
            Form.dgvWorkstation.CellFormatting += dgv_IntCellFormatting_ChangeColorLine;

            #endregion Level Workstation

            #region Level Profile

            Form.dgvProfile.LoadingDataAuto += dgv_Profile_LoadingDataAuto;
            Form.dgvProfile.CellFormatting += dgv_Profile_CellFormatting;

            #endregion Level Profile

            #region Level Bars

            Form.dgvBars.LoadingDataAuto += dgv_Bars_LoadingDataAuto;

            #endregion Level Bars

            #region Level Parts

            Form.dgvParts.LoadingDataAuto += dgv_Parts_LoadingDataAuto;

            #endregion Level Parts

            Form.spTabStrip1.SelectedTabChanged += spTabStrip1_SelectedTabChanged;

            Form.bsWorkstation.CurrentItemChanged += bsWorkstation_CurrentItemChanged;
            Form.bsProject.CurrentItemChanged += bsProject_CurrentItemChanged;
            Form.bsProfile.CurrentItemChanged += bsProfil_CurrentItemChanged;
        }

        /// <summary>
        /// Mirror of HandleEvents; every handler added there is removed here, so attaching again
        /// does not make handlers fire twice.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dtiStartDate.ValueChanged -= dtiStartDate_ValueChanged;
            Form.dtiEndDate.ValueChanged -= dtiEnd_ValueChanged;
            Form.btnFind.Click -= btFind_Click;

            #region Level Project

            Form.dgvProject.LoadingDataAuto -= dgv_Project_LoadingDataAuto;
            Form.dgvProject.CellFormatting -= dgv_CellFormating_ChangeColorLine;

            #endregion Level Project

            #region Level Workstation

            Form.dgvWorkstation.LoadingDataAuto -= dgv_Workstation_LoadingDataAuto;
            Form.dgvWorkstation.CellFormatting -= dgv_IntCellFormatting_ChangeColorLine;

            #endregion Level Workstation

            #region Level Profile

            Form.dgvProfile.LoadingDataAuto -= dgv_Profile_LoadingDataAuto;
            Form.dgvProfile.CellFormatting -= dgv_Profile_CellFormatting;

            #endregion Level Profile

            #region Level Bars

            Form.dgvBars.LoadingDataAuto -= dgv_Bars_LoadingDataAuto;

            #endregion Level Bars

            #region Level Parts

            Form.dgvParts.LoadingDataAuto -= dgv_Parts_LoadingDataAuto;

            #endregion Level Parts

            Form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;

            Form.bsProfile.CurrentItemChanged -= bsProfil_CurrentItemChanged;
            Form.bsWorkstation.CurrentItemChanged -= bsWorkstation_CurrentItemChanged;
            Form.bsProject.CurrentItemChanged -= bsProject_CurrentItemChanged;
        }

        /// <summary>
        /// The key is stored as the project id before the base call, so it is already in place for
        /// any grid load after opening.
        /// </summary>
        protected override void Open(string Key)
        {
            this.mProjectCAAId = Key.ToInt32();

            base.Open(Key);
        }

        #endregion events

        #region Events Handlers

        /// <summary>
        /// Keeps Find disabled while the start is after the end; equal values are accepted. Find is
        /// enabled again only if this picker is itself enabled.
        /// </summary>
        private void dtiStartDate_ValueChanged(object sender, EventArgs e)
        {
            Form.errorProviderForm.ClearError();

            if (Form.dtiStartDate.Value > Form.dtiEndDate.Value)
            {
                Form.errorProviderForm.SetError(Form.dtiStartDate, Traduction.TradWord("La date de début doit être inférieure à la date de fin"));
                Form.btnFind.Enabled = false;
            }
            else if (Form.dtiStartDate.Enabled)
            {
                Form.btnFind.Enabled = true;
            }
        }

        /// <summary>
        /// Same check as the start picker, with the error shown on the end picker.
        /// </summary>
        private void dtiEnd_ValueChanged(object sender, EventArgs e)
        {
            Form.errorProviderForm.ClearError();

            if (Form.dtiStartDate.Value > Form.dtiEndDate.Value)
            {
                Form.errorProviderForm.SetError(Form.dtiEndDate, Traduction.TradWord("La date de fin doit être supérieure à la date de début"));
                Form.btnFind.Enabled = false;
            }
            else if (Form.dtiEndDate.Enabled)
            {
                Form.btnFind.Enabled = true;
            }
        }

        /// <summary>
        /// Starts a new search: clears all three selections to the -1 state, shows their empty
        /// names on the tab buttons, arms reloads on tab change and loads the tab shown now. The
        /// enabled state of the Bars and Parts tabs is not changed here.
        /// </summary>
        private void btFind_Click(object sender, EventArgs e)
        {
            this.mCurrentProject.Set("", -1);
            Form.btnLevelProject.SelectedElement = mCurrentProject.Name;
            this.mCurrentWorkstation.Set("", -1);
            Form.btnLevelWorkstation.SelectedElement = mCurrentWorkstation.Name;
            this.mCurrentProgarlaVel.Set("", -1);
            Form.btnLevelProfile.SelectedElement = mCurrentProgarlaVel.Name;

            this.mbTabBarsChargementConfiguer = true;

            this.AfficheTabGridFeedback();
        }

        /// <summary>
        /// Before the first Find this does nothing, so browsing tabs starts no load.
        /// </summary>
        private void spTabStrip1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (mbTabBarsChargementConfiguer)
            {
                this.AfficheTabGridFeedback();
            }
        }

        /// <summary>
        /// Only a bound WorkstationMonitoringStock_Row counts; a null or other current item leaves
        /// the selection as it was.
        /// </summary>
        private void bsWorkstation_CurrentItemChanged(object sender, EventArgs e)
        {
            if (Form.bsWorkstation.Current is WorkstationMonitoringStock_Row row)
            {
                Change_Ws_Selected(row.WS_NAM.ToString(), row.WS_ID.ToInt32());
            }
        }

        /// <summary>
        /// Selecting a project also resets the workstation and, through it, the profile.
        /// </summary>
        private void bsProject_CurrentItemChanged(object sender, EventArgs e)
        {
            if (Form.bsProject.Current is ProjectMonitoringStock_Row row)
            {
                Change_Pj_Selected(row.NAM.ToString(), row.ID.ToInt32());
            }
        }

        /// <summary>
        /// Storing the profile also enables the Bars and Parts tabs.
        /// </summary>
        private void bsProfil_CurrentItemChanged(object sender, EventArgs e)
        {
            if (Form.bsProfile.Current is ProfileMonitoringStock_Row row)
            {
                Change_PrfCode_Selected(row.PRF_NAM.ToString(), row.PRF_ID.ToInt32());
            }
        }

        /// <summary>
        /// Colours project-grid cells by comparing fields of the bound row, keyed on the column
        /// Name. Orange marks a _PLM value that differs from _DORREVIK; yellow marks a _DORREVIK
        /// value that differs from the allocated _MVT_AFF value. Counts must match exactly after
        /// ToInt32. Lengths and widths may differ by up to 1: 1000.4 against 999.6 (gap 0.8) stays
        /// plain, while 1002 against 1000 (gap 2) is coloured.
        /// </summary>
        private void dgv_CellFormating_ChangeColorLine(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // Header cells have negative row or column indexes and are skipped.
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    if (Form.dgvProject.Rows[e.RowIndex].DataBoundItem is ProjectMonitoringStock_Row ligne)
                    {
                        switch (Form.dgvProject.Columns[e.ColumnIndex].Name)
                        {
                            case "Col_Project_NB_PART_PLM":
                                if (ligne.NB_PART_PLM.ToInt32() != ligne.NB_PART_DORREVIK.ToInt32())
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Project_NB_PART_FFC":
                                if (ligne.NB_PART_DORREVIK.ToInt32() != ligne.NB_MVT_AFF.ToInt32())
                                    e.CellStyle.BackColor = Color.Yellow;
                                break;

                            case "Col_Project_LEN_PART_PLM":
                                if (Math.Abs(ligne.LEN_PART_PLM.ToDouble() - ligne.LEN_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Project_LEN_PART_FFC":
                                if (Math.Abs(ligne.LEN_MVT_AFF.ToDouble() - ligne.LEN_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Yellow;
                                break;

                            case "Col_Project_WDT_PART_PLM":
                                if (Math.Abs(ligne.WDT_PART_PLM.ToDouble() - ligne.WDT_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Project_WDT_PART_FFC":
                                if (Math.Abs(ligne.WDT_MVT_AFF.ToDouble() - ligne.WDT_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Yellow;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme for the workstation grid, but every mismatch is shown in orange and bar
        /// counts are compared too.
        /// </summary>
        private void dgv_IntCellFormatting_ChangeColorLine(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            string sColumnName = null;

            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    if (Form.dgvWorkstation.Rows[e.RowIndex].DataBoundItem is WorkstationMonitoringStock_Row ligne)
                    {
                        sColumnName = Form.dgvWorkstation.Columns[e.ColumnIndex].Name;

                        switch (sColumnName)
                        {
                            case "Col_Workstation_NB_BAR_PLM":
                                if (ligne.NB_BAR_PLM.ToInt32() != ligne.NB_BAR_DORREVIK.ToInt32())
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Workstation_NB_PART_PLM":
                                if (ligne.NB_PART_PLM.ToInt32() != ligne.NB_PART_DORREVIK.ToInt32())
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Workstation_LEN_PART_PLM":
                                if (Math.Abs(ligne.LEN_BAR_PLM.ToDouble() - ligne.LEN_BAR_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Workstation_LEN_PART_FFC":
                                if (Math.Abs(ligne.LEN_PART_PLM.ToDouble() - ligne.LEN_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Workstation_WDT_PART_PLM":
                                if (Math.Abs(ligne.WDT_BAR_PLM.ToDouble() - ligne.WDT_BAR_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Workstation_WDT_PART_FFC":
                                if (Math.Abs(ligne.WDT_PART_PLM.ToDouble() - ligne.WDT_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Profile grid: orange when _PLM differs from _DORREVIK for bar and part counts, lengths
        /// and widths, and yellow when _DORREVIK differs from the allocated _MVT_AFF values. Counts
        /// must match exactly, and lengths and widths have the same tolerance of 1.
        /// </summary>
        private void dgv_Profile_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    if (Form.dgvProfile.Rows[e.RowIndex].DataBoundItem is ProfileMonitoringStock_Row ligne)
                    {
                        string sColumnName = Form.dgvProfile.Columns[e.ColumnIndex].Name;

                        switch (sColumnName)
                        {
                            case "Col_Profile_NB_BAR_PLM":
                                if (ligne.NB_BAR_PLM.ToInt32() != ligne.NB_BAR_DORREVIK.ToInt32())
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Profile_NB_PART_PLM":
                                if (ligne.NB_PART_PLM.ToInt32() != ligne.NB_PART_DORREVIK.ToInt32())
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Profile_NB_PART_FFC":
                                if (ligne.NB_PART_DORREVIK.ToInt32() != ligne.NB_MVT_AFF.ToInt32())
                                    e.CellStyle.BackColor = Color.Yellow;
                                break;

                            case "Col_Profile_LEN_BAR_PLM":
                                if (Math.Abs(ligne.LEN_BAR_PLM.ToDouble() - ligne.LEN_BAR_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Profile_LEN_PART_PLM":
                                if (Math.Abs(ligne.LEN_PART_PLM.ToDouble() - ligne.LEN_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Profile_LEN_PART_FFC":
                                if (Math.Abs(ligne.LEN_MVT_AFF.ToDouble() - ligne.LEN_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Yellow;
                                break;

                            case "Col_Profile_WDT_BAR_PLM":
                                if (Math.Abs(ligne.WDT_BAR_PLM.ToDouble() - ligne.WDT_BAR_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Profile_WDT_PART_PLM":
                                if (Math.Abs(ligne.WDT_PART_PLM.ToDouble() - ligne.WDT_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Orange;
                                break;

                            case "Col_Profile_WDT_PART_FFC":
                                if (Math.Abs(ligne.WDT_MVT_AFF.ToDouble() - ligne.WDT_PART_DORREVIK.ToDouble()) > 1)
                                    e.CellStyle.BackColor = Color.Yellow;
                                break;
                        }
                    }
                }
            }
        }

        #endregion Events Handlers

        #region Private Methods

        /// <summary>
        /// Loads only the grid of the selected tab; the other grids keep their last data until
        /// shown again. Find is enabled first, then turned off again on the Bars and Parts tabs, so
        /// a search starts only from the project, workstation or profile level.
        /// </summary>
        private void AfficheTabGridFeedback()
        {
            Form.btnFind.Enabled = true;

            if (this.Form.spTabStrip1.SelectedTab == Form.btnLevelWorkstation)
            {
                Load_dgv_Workstation();
            }
            else if (this.Form.spTabStrip1.SelectedTab == Form.btnLevelProject)
            {
                Load_dgv_Project();
            }
            else if (this.Form.spTabStrip1.SelectedTab == Form.btnLevelProfile)
            {
                Load_dgv_Profile();
            }
            else if (this.Form.spTabStrip1.SelectedTab == Form.btnLevelBars)
            {
                Load_dgv_Bars();
                Form.btnFind.Enabled = false;
            }
            else if (this.Form.spTabStrip1.SelectedTab == Form.btnLevelParts)
            {
                Load_dgv_Parts();
                Form.btnFind.Enabled = false;
            }
        }

        /// <summary>
        /// A load that is still running is not restarted, so quick tab switches or repeated clicks
        /// do not start overlapping loads; each Load_dgv_ method uses the same guard.
        /// </summary>
        private void Load_dgv_Workstation()
        {
            if (!Form.dgvWorkstation.IsBusy)
            {
                Form.dgvWorkstation.LoadDataAuto();
            }
        }

        private void Load_dgv_Project()
        {
            if (!Form.dgvProject.IsBusy)
            {
                Form.dgvProject.LoadDataAuto();
            }
        }

        private void Load_dgv_Profile()
        {
            if (!Form.dgvProfile.IsBusy)
            {
                Form.dgvProfile.LoadDataAuto();
            }
        }

        private void Load_dgv_Bars()
        {
            if (!Form.dgvBars.IsBusy)
            {
                Form.dgvBars.LoadDataAuto();
            }
        }

        private void Load_dgv_Parts()
        {
            if (!Form.dgvParts.IsBusy)
            {
                Form.dgvParts.LoadDataAuto();
            }
        }

        private void dgv_Workstation_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The factory receives the dates cut to the day, while GetFFCParameters sends the full
            // time to the second, so the two sources can cover different spans when the pickers
            // hold times.
            WorkstationMonitoringStock_Table tableMonitoringFFC = WorkstationMonitoringStock_Factory.GetCuttingWorkstationFeedBackStats(mProjectCAAId, Form.dtiStartDate.Value.Date, Form.dtiEndDate.Value.Date, mCurrentProject.ID, mbGYNProject);

            if (GetGetDataInterface() != null)
            {
                SpDbParameterCollection prm = GetFFCParameters();
                // The workstation query is the allocated-quantity one, yet its NB_, LEN_ and WDT_
                // values go into the _DORREVIK fields, not into _MVT_AFF.
                DataTable stockTable = mFFCGetDataInterface.GetTable("OA_Q_FFC_GET_FEEDBACK_WS_QTE_ALLOUEE", prm);
                if (stockTable != null)
                {
                    foreach (WorkstationMonitoringStock_Row workstationRow in tableMonitoringFFC)
                    {
                        // Rows.Find needs a primary key on the returned table and matches it
                        // against the workstation name. Workstations with no stock row keep the
                        // factory values in their _DORREVIK fields.
                        DataRow r = stockTable.Rows.Find(workstationRow.WS_NAM);
                        if (r != null)
                        {
                            workstationRow.NB_BAR_DORREVIK = r["NB_BAR"];
                            workstationRow.NB_PART_DORREVIK = r["NB_PART"];
                            workstationRow.LEN_BAR_DORREVIK = r["LEN_BAR"];
                            workstationRow.LEN_PART_DORREVIK = r["LEN_PART"];
                            workstationRow.WDT_BAR_DORREVIK = r["WDT_BAR"];
                            workstationRow.WDT_PART_DORREVIK = r["WDT_PART"];
                        }
                    }
                }
            }

            // Bar columns are shown only when no project is selected.
            this.SetBarColumnsVisible(Form.dgvWorkstation, mCurrentProject.ID == -1);
            e.DataSource = tableMonitoringFFC;
        }

        /// <summary>
        /// Merges two query results by project name. The plain table fills the part counts, lengths
        /// and widths from stock; the allocated table fills the _MVT_AFF values that the yellow
        /// formatting compares against. This grid has no bar columns, so SetBarColumnsVisible is
        /// not called here.
        /// </summary>
        private void dgv_Project_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            ProjectMonitoringStock_Table tableMonitoringFFC = ProjectMonitoringStock_Factory.GetProjectFeedBackStats(mProjectCAAId, Form.dtiStartDate.Value.Date, Form.dtiEndDate.Value.Date, mbGYNProject);
            if (GetGetDataInterface() != null)
            {
                SpDbParameterCollection prm = GetFFCParameters();

                DataTable simpleStockTable = mFFCGetDataInterface.GetTable("OA_Q_FFC_GET_FEEDBACK_PJT", prm);
                DataTable stockTable = mFFCGetDataInterface.GetTable("OA_Q_FFC_GET_FEEDBACK_PJT_QTE_ALLOUEE", prm);

                // Allocated values are merged only inside this loop, so they are skipped whenever
                // the plain table is null, even if the allocated one came back.
                if (simpleStockTable != null)
                {
                    foreach (ProjectMonitoringStock_Row _r in tableMonitoringFFC)
                    {
                        DataRow row1 = simpleStockTable.Rows.Find(_r.NAM);
                        if (row1 != null)
                        {
                            _r.NB_PART_DORREVIK = row1["NB_PART"];
                            _r.LEN_PART_DORREVIK = row1["LEN_PART"];
                            _r.WDT_PART_DORREVIK = row1["WDT_PART"];
                        }

                        // The allocated table may be null on its own; the null-conditional then
                        // leaves those rows without _MVT_AFF values.
                        DataRow row = stockTable?.Rows.Find(_r.NAM);
                        if (row != null)
                        {
                            _r.NB_MVT_AFF = row["NB_MVT"];
                            _r.LEN_MVT_AFF = row["LEN_MVT"];
                            _r.WDT_MVT_AFF = row["WDT_MVT"];
                        }
                    }
                }
            }

            e.DataSource = tableMonitoringFFC;
        }

        /// <summary>
        /// Fills the profile grid in three stages. First come the factory rows, then stock values
        /// looked up by a profile-and-material key, then a merge that folds rows sharing one
        /// product code into the first of them.
        /// </summary>
        private void dgv_Profile_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Each product code seen once during this pass. A second sighting moves the code into
            // _bradavanCodeProduit.
            List<string> mlstPrf = new List<string>();
            // Cleared on every pass, so a load without the interface leaves the list empty and the
            // merge below does nothing.
            this._bradavanCodeProduit.Clear();

            ProfileMonitoringStock_Table tableMonitoringFFC = ProfileMonitoringStock_Factory.GetProfileFeedBackStats(mProjectCAAId, Form.dtiStartDate.Value.Date, Form.dtiEndDate.Value.Date, mCurrentProject.ID, mbGYNProject, mCurrentWorkstation.ID);
            if (GetGetDataInterface() != null)
            {
                SpDbParameterCollection prm = GetFFCParameters();
                // These three column updates go through MultiThreading.InvokeMethod on the grid,
                // as SetBarColumnsVisible does, instead of setting the columns directly inside the
                // loading handler.
                MultiThreading.InvokeMethod(Form.dgvProfile, new MethodInvoker(PrfConcluFFC));
                MultiThreading.InvokeMethod(Form.dgvProfile, new MethodInvoker(PrfConcludeFFC));
                MultiThreading.InvokeMethod(Form.dgvProfile, new MethodInvoker(PrfPrfCodeNamFFC));
                // The plain profile table supplies the _DORREVIK values and the CLEPRODUITS
                // product code for each matched row.
                DataTable simpleStockTable = mFFCGetDataInterface.GetTable("OA_Q_FFC_GET_FEEDBACK_PRF_1", prm);
                DataTable stockTable;
                // The all-workstation allocated table is fetched only when no workstation is
                // selected. This matches the allocated columns that PrfConcluFFC shows in that
                // case; otherwise the _MVT_AFF values stay unset.
                if (this.mCurrentWorkstation.ID == -1)
                    stockTable = mFFCGetDataInterface.GetTable("OA_Q_FFC_GET_FEEDBACK_PRF_WS_ALL", prm);
                else
                    stockTable = null;

                if (simpleStockTable != null)
                {
                    foreach (ProfileMonitoringStock_Row _r in tableMonitoringFFC)
                    {
                        // The lookup key is the trimmed profile id, followed by '®' and the
                        // trimmed material id when there is one: PRF_ID 12 with MAT_ID 7 gives
                        // 12®7, and with no material it is just 12. Both query tables must use
                        // this key as their primary key for Rows.Find.
                        string sId = _r.PRF_ID.ToString().Trim();
                        if (_r.MAT_ID != DBNull.Value)
                            sId = sId + "®" + _r.MAT_ID.ToString().Trim();
                        DataRow row1 = simpleStockTable.Rows.Find(sId);

                        if (row1 != null)
                        {
                            _r.NB_BAR_DORREVIK = row1["NB_BAR"];
                            _r.NB_PART_DORREVIK = row1["NB_PART"];
                            _r.LEN_BAR_DORREVIK = row1["LEN_BAR"];
                            _r.LEN_PART_DORREVIK = row1["LEN_PART"];
                            _r.WDT_BAR_DORREVIK = row1["WDT_BAR"];
                            _r.WDT_PART_DORREVIK = row1["WDT_PART"];
                            _r.CLEPRODUITS = row1["CLEPRODUITS"];

                            //Detection des produits présents sur plusieurs lignes
                            string codeProduit = row1["CLEPRODUITS"].ToString().Trim();
                            // The first time a product code is seen it goes into mlstPrf. Any
                            // later time adds it once to _bradavanCodeProduit. This list then drives
                            // the merge below and the bar and part filters.
                            if (mlstPrf.IndexOf(codeProduit) < 0)
                                mlstPrf.Add(codeProduit);
                            else if (this._bradavanCodeProduit.IndexOf(codeProduit) < 0)
                                this._bradavanCodeProduit.Add(codeProduit);
                        }

                        // Without the allocated table only the plain stock values are merged.
                        if (stockTable == null)
                            continue;

                        DataRow row = stockTable.Rows.Find(sId);

                        if (row != null)
                        {
                            _r.NB_MVT_AFF = row["NB_MVT"];
                            _r.LEN_MVT_AFF = row["LEN_MVT"];
                            _r.WDT_MVT_AFF = row["WDT_MVT"];
                        }
                    }
                }
            }

            // Each duplicated code is carried by at least two rows, so rows[0] exists. The _PLM
            // values of the later rows are added into the first row and those later rows are
            // removed; for example, NB_BAR_PLM values of 3 and 2 become one row with 5. The first
            // row keeps its own _DORREVIK and allocated values, which are not summed.
            foreach (string strPrf in this._bradavanCodeProduit)
            {
                // The code is escaped for row-filter syntax before it is quoted.
                DataRow[] rows = tableMonitoringFFC.SelectDataRows("CLEPRODUITS = '" + StringFunctions.StringToRowFilter(strPrf) + "'");
                ProfileMonitoringStock_Row row = rows[0].ToSpRow<ProfileMonitoringStock_Row>();
                if (row != null)
                {
                    for (int index = 1; index < rows.Length; ++index)
                    {
                        ProfileMonitoringStock_Row profileMonitoringStockRow = rows[index].ToSpRow<ProfileMonitoringStock_Row>();
                        row.NB_BAR_PLM = row.NB_BAR_PLM.ToInt32() + profileMonitoringStockRow.NB_BAR_PLM.ToInt32();
                        row.LEN_BAR_PLM = row.LEN_BAR_PLM.ToDouble() + profileMonitoringStockRow.LEN_BAR_PLM.ToDouble();
                        row.WDT_BAR_PLM = row.WDT_BAR_PLM.ToDouble() + profileMonitoringStockRow.WDT_BAR_PLM.ToDouble();
                        row.NB_PART_PLM = row.NB_PART_PLM.ToInt32() + profileMonitoringStockRow.NB_PART_PLM.ToInt32();
                        row.LEN_PART_PLM = row.LEN_PART_PLM.ToDouble() + profileMonitoringStockRow.LEN_PART_PLM.ToDouble();
                        row.WDT_PART_PLM = row.WDT_PART_PLM.ToDouble() + profileMonitoringStockRow.WDT_PART_PLM.ToDouble();
                        tableMonitoringFFC.RemoveRow(profileMonitoringStockRow);
                    }
                }
            }

            // As on the workstation grid, bar columns are shown only when no project is selected.
            this.SetBarColumnsVisible(Form.dgvProfile, mCurrentProject.ID == -1);
            e.DataSource = tableMonitoringFFC;
        }

        /// <summary>
        /// Lists the bars for the current selections and checks each stock bar against them. A
        /// stock bar that matches a factory row sets that row's NB_BAR_PLM to 0. A stock bar with
        /// no match is appended as a new row, filled from the stock data and flagged with ERROR 1.
        /// </summary>
        private void dgv_Bars_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            string filterLikeCode = string.Empty;

            // Without a selected profile the factory gets an empty filter.
            if (this.mCurrentProgarlaVel.ID != -1)
            {
                filterLikeCode = this.BuildFilterLikeCode();
            }

            BarMonitoringStock_Table tableMonitoringFFC = BarMonitoringStock_Factory.GetCuttingBarFeedBackStats(mProjectCAAId, Form.dtiStartDate.Value.Date, Form.dtiEndDate.Value.Date, mCurrentProject.ID, mbGYNProject, mCurrentWorkstation.ID, filterLikeCode);

            if (GetGetDataInterface() != null)
            {
                SpDbParameterCollection prm = GetFFCParameters();

                DataTable stockTable = mFFCGetDataInterface.GetTable("OA_Q_FFC_GET_FEEDBACK_BAR", prm);
                if (stockTable != null)
                {
                    foreach (DataRow ligne in stockTable.Rows)
                    {
                        string filter = this.BuildFFCRowFilter(ligne);

                        DataRow[] rows = tableMonitoringFFC.SelectDataRows(filter);

                        // Only the first matching row is changed, so several stock bars that match
                        // the same factory row all set that one row.
                        if (rows.Length != 0)
                        {
                            rows[0]["NB_BAR_PLM"] = 0;
                        }
                        else
                        {
                            // The new row is built on the factory table's own schema, so it
                            // carries the same columns as the factory rows.
                            BarMonitoringStock_Row row = new BarMonitoringStock_Row(tableMonitoringFFC.GetTable());
                            this.sSetDatasFFC(row, ligne);
                            row.FFC_ECR = ligne["FFC_ECR"];
                            tableMonitoringFFC.NewRow(row);
                        }
                    }
                }
            }
            e.DataSource = tableMonitoringFFC;
        }

        /// <summary>
        /// Same matching as the bar loader, with the filter narrowed to equal FFC_RS and AFFAIRE.
        /// AFFAIRE is compared with the stock column DER_NOT, and new rows also store DER_NOT in
        /// AFFAIRE.
        /// </summary>
        private void dgv_Parts_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            string filterLikeCode = string.Empty;

            if (this.mCurrentProgarlaVel.ID != -1)
            {
                filterLikeCode = this.BuildFilterLikeCode();
            }

            PartMonitoringStock_Table tableMonitoringFFC = PartMonitoringStock_Factory.GetCuttingPartFeedBackStats(mProjectCAAId, Form.dtiStartDate.Value.Date, Form.dtiEndDate.Value.Date, mCurrentProject.ID, mbGYNProject, mCurrentWorkstation.ID, filterLikeCode);

            if (GetGetDataInterface() != null)
            {
                SpDbParameterCollection prm = GetFFCParameters();

                DataTable stockTable = mFFCGetDataInterface.GetTable("OA_Q_FFC_GET_FEEDBACK_PART", prm);
                if (stockTable != null)
                {
                    foreach (DataRow ligne in stockTable.Rows)
                    {
                        string filter = this.BuildFFCRowFilter(ligne);
                        // Both values are escaped for row-filter quoting before they are appended.
                        filter = filter + " And FFC_RS = '" + StringFunctions.StringToRowFilter(ligne["FFC_RS"].ToString()) + "'";
                        filter = filter + " And AFFAIRE = '" + StringFunctions.StringToRowFilter(ligne["DER_NOT"].ToString()) + "'";
                        DataRow[] rows = tableMonitoringFFC.SelectDataRows(filter);

                        if (rows.Length != 0)
                        {
                            rows[0]["NB_PART_PLM"] = 0;
                        }
                        else
                        {
                            PartMonitoringStock_Row row = new PartMonitoringStock_Row(tableMonitoringFFC.GetTable());
                            this.sSetDatasFFC(row, ligne);
                            row.FFC_RS = ligne["FFC_RS"];
                            row.AFFAIRE = ligne["DER_NOT"];
                            tableMonitoringFFC.NewRow(row);
                        }
                    }
                }
            }
            e.DataSource = tableMonitoringFFC;
        }

        /// <summary>
        /// Builds a new parameter set for each load. The period is sent as 14-digit yyyyMMddHHmmss
        /// strings that include the picked hours and minutes. Each optional filter is added only
        /// when its level has a selection (ID other than -1); project and workstation send their
        /// Name, not their ID.
        /// </summary>
        private SpDbParameterCollection GetFFCParameters()
        {
            SpDbParameterCollection prm = new SpDbParameterCollection();

            prm.Add(new SpDbParameter("@PERIODE_FROM", DbType.String, Form.dtiStartDate.Value.ToString("yyyyMMddHHmmss")));

            prm.Add(new SpDbParameter("@PERIODE_TO", DbType.String, Form.dtiEndDate.Value.ToString("yyyyMMddHHmmss")));

            if (this.mCurrentProject.ID != -1)
            {
                prm.Add(new SpDbParameter("@AFFAIRE", DbType.String, this.mCurrentProject.Name));
            }

            if (this.mCurrentWorkstation.ID != -1)
            {
                prm.Add(new SpDbParameter("@POSTE_PROD", DbType.String, this.mCurrentWorkstation.Name));
            }

            if (this.mCurrentProgarlaVel.ID != -1)
            {
                // The product code is read from the profile binding source's current row, not from
                // mCurrentProgarlaVel. If no profile row is current, @CODE is left out.
                ProfileMonitoringStock_Row profileFeedBackStockRow = Form.bsProfile.Current as ProfileMonitoringStock_Row;
                if (profileFeedBackStockRow != null)
                    prm.Add(new SpDbParameter("@CODE", DbType.String, profileFeedBackStockRow.CLEPRODUITS.ToString().Trim()));
            }

            return prm;
        }

        /// <summary>
        /// Builds the row filter that ties one stock row to factory rows. It holds an optional
        /// product filter in parentheses, the same PRF_ID, and a bar length within 0.05 of
        /// LONGUEUR. It adds a width within 0.05 of LARGEUR, or exactly 0, and, when NUM_NEST is
        /// positive, a nest name containing that number. For LONGUEUR 6500 the length band is
        /// 6499.95 to 6500.05.
        /// </summary>
        private string BuildFFCRowFilter(DataRow ffcRow)
        {
            string likeCode = this.GetFilterLikeCode(ffcRow["CLEPRODUITS"].ToString().Trim());
            string filter = likeCode != string.Empty ? "(" + likeCode + ") And " : string.Empty;
            filter = filter + "PRF_ID = '" + StringFunctions.StringToRowFilter(ffcRow["PRF_ID"].ToString()) + "'";
            // Invariant culture keeps the decimal separator a dot, as the DataTable expression
            // syntax needs in any user culture.
            filter = filter + " And LEN_BAR_PLM >= " + (ffcRow["LONGUEUR"].ToDouble() - 0.05).ToString(CultureInfo.InvariantCulture);
            filter = filter + " And LEN_BAR_PLM <= " + (ffcRow["LONGUEUR"].ToDouble() + 0.05).ToString(CultureInfo.InvariantCulture);

            if (ffcRow["LARGEUR"].ToInt32() != 0)
            {
                filter = filter + " And WDT_BAR_PLM >= " + (ffcRow["LARGEUR"].ToDouble() - 0.05).ToString(CultureInfo.InvariantCulture);
                filter = filter + " And WDT_BAR_PLM <= " + (ffcRow["LARGEUR"].ToDouble() + 0.05).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // A zero stock width matches only factory bars whose width is exactly 0.
                filter += " And WDT_BAR_PLM = 0";
            }

            if (ffcRow["NUM_NEST"].ToInt32() > 0)
            {
                // LIKE escaping is used here because the value sits inside a %...% pattern.
                filter = filter + " And NEST_NAM LIKE '%" + StringFunctions.StringToRowFilterLike(ffcRow["NUM_NEST"].ToString()) + "%'";
            }

            filter += "";
            return filter;
        }

        /// <summary>
        /// Builds the filter for the bar and part factory queries from the current profile row. A
        /// code seen only once gives an expression on that row's PRF_ID and MAT_ID, or MAT_ID IS
        /// NULL when there is no material. A code in _bradavanCodeProduit uses the sold-product
        /// patterns for the product instead, since that row stands for several merged rows. The
        /// result is empty when no profile row is current.
        /// </summary>
        private string BuildFilterLikeCode()
        {
            string filterLikeCode = string.Empty;

            if (Form.bsProfile.Current is ProfileMonitoringStock_Row row)
            {
                if (this._bradavanCodeProduit.IndexOf(row.CLEPRODUITS.ToString().Trim()) < 0)
                {
                    filterLikeCode = "And PRF_ID IN (" + row.PRF_ID + ")" + (row.MAT_ID != DBNull.Value ? " AND (MAT_ID IN (" + row.MAT_ID + "))" : " AND (MAT_ID IS NULL)");
                }
                else
                {
                    filterLikeCode = this.GetFilterLikeCode(row.CLEPRODUITS.ToString().Trim());
                }
            }

            return filterLikeCode;
        }

        /// <summary>
        /// Turns the sold-product rows for one product code into OR-joined terms. Each FILTRE_LK is
        /// split on '¤': the first part follows PRF_ID LIKE exactly as stored, so it must already
        /// be a quoted pattern, and a second part adds an exact LEN_BAR_PLM. Rows holding a and b¤n
        /// give (PRF_ID LIKE a) Or (PRF_ID LIKE b And LEN_BAR_PLM = n). No matching rows, or no
        /// table, gives an empty string.
        /// </summary>
        private string GetFilterLikeCode(string produitGyn)
        {
            string s = string.Empty;
            // Loaded once and cached; if the interface is unavailable the table stays null and the
            // load is tried again on the next call.
            if (this.mVentcoProd == null)
            {
                if (GetGetDataInterface() != null)
                {
                    this.mVentcoProd = mFFCGetDataInterface.GetTable("OA_Q_FFC_PRODUIT_VENDU", null);
                }
            }

            if (this.mVentcoProd != null)
            {
                DataRow[] rows = this.mVentcoProd.Select("CLEPRODUITS='" + produitGyn.Trim() + "'");
                for (int index = 0; index < rows.Length; index++)
                {
                    if (s != string.Empty)
                        s += " Or ";
                    string[] strArray = rows[index]["FILTRE_LK"].ToString().Split(new char[1]
                    {
                        '¤'
                    });
                    s = s + "(PRF_ID LIKE " + strArray[0];
                    if (strArray.Length > 1)
                    {
                        s = s + " And LEN_BAR_PLM = " + strArray[1];
                    }

                    s += ")";
                }
            }

            return s;
        }

        /// <summary>
        /// Fills the shared stock fields of a new bar or part row from one stock row and flags it
        /// with ERROR 1, the only ERROR value this class sets.
        /// </summary>
        private void sSetDatasFFC(EntityStock_Row _ffc_line, DataRow dr)
        {
            _ffc_line.ERROR = 1;
            // The nest is copied only for a positive NEST_OF; otherwise FFC_NEST keeps its
            // default.
            if (dr["NEST_OF"].ToInt32() > 0)
            {
                _ffc_line.FFC_NEST = dr["NEST_OF"];
            }
            _ffc_line.FFC_CNC = dr["LGN_OPE_AFA_NBR"];
            // The first eight characters of DAT_DEB_DT are read as year, month and day and
            // rearranged to day/month/year. Convert.ToDateTime then parses the result with the
            // current culture, so that culture decides how day and month are read, and a string it
            // cannot read raises a FormatException.
            string dateDebut = ValvoNia.Base.Tools.StringFunctions.SP_Substring(dr["DAT_DEB_DT"].ToString(), 6, 2) + "/" +
                               ValvoNia.Base.Tools.StringFunctions.SP_Substring(dr["DAT_DEB_DT"].ToString(), 4, 2) + "/" +
                               ValvoNia.Base.Tools.StringFunctions.SP_Substring(dr["DAT_DEB_DT"].ToString(), 0, 4);
            _ffc_line.FFC_DAT_DEB = Convert.ToDateTime(dateDebut);
            _ffc_line.FFC_LEN = dr["LEN_BAR"];
            _ffc_line.FFC_OPE = "CP";
            _ffc_line.FFC_PRF = dr["TYP_PRF_ID"].ToString().Trim();
            _ffc_line.FFC_WDT = dr["WDT_BAR"];
        }

        /// <summary>
        /// Stores the project and resets the workstation, which in turn resets the profile, so a
        /// new project always starts with all workstations and no profile.
        /// </summary>
        private void Change_Pj_Selected(string projectName, int projectId)
        {
            mCurrentProject.Set(projectName, projectId);
            this.Form.btnLevelProject.SelectedElement = this.mCurrentProject.Name;
            this.Change_Ws_Selected(string.Empty, -1);
        }

        /// <summary>
        /// Every call enables the Bars and Parts tabs, including the reset with -1 that
        /// Change_Ws_Selected makes.
        /// </summary>
        private void Change_PrfCode_Selected(string prfCode, int prfId)
        {
            mCurrentProgarlaVel.Set(prfCode, prfId);
            this.Form.btnLevelProfile.SelectedElement = this.mCurrentProgarlaVel.Name;
            this.Form.btnLevelBars.Enabled = true;
            this.Form.btnLevelParts.Enabled = true;
        }

        /// <summary>
        /// Storing a workstation resets the profile selection.
        /// </summary>
        private void Change_Ws_Selected(string workStationName, int workStationId)
        {
            mCurrentWorkstation.Set(workStationName, workStationId);
            this.Form.btnLevelWorkstation.SelectedElement = this.mCurrentWorkstation.Name;
            this.Change_PrfCode_Selected(string.Empty, -1);
        }

        /// <summary>
        /// Column setup. Each builder below places columns by the names of columns it has just
        /// added, and AddColGridProject and AddColGridPart also depend on mLevelProfilelabel.
        /// </summary>
        private void Form_Init_Grids()
        {
            AddColGridProject();
            AddColGridWorkstations();
            AddColGridProfils();
            AddColGridBar();
            AddColGridPart();
        }

        /// <summary>
        /// Project grid: a frozen name column and the six part comparison columns, with no bar
        /// columns. An allocated column is then inserted right after each part _DORREVIK column, so
        /// count, length and width each read PLM, stock, allocated.
        /// </summary>
        private void AddColGridProject()
        {
            DataGridViewColumn projectColumn = SP_DataGridViewColumn.AddTextBoxColumn("Col_Project_NAM", "");
            projectColumn.HeaderText = Traduction.TradWord(mLevelProfilelabel);
            projectColumn.Frozen = true;
            Form.dgvProject.Columns.Add(projectColumn);
            this.AddColMonitoringPjtGrid(Form.dgvProject, true);
            DataGridViewColumn nbMvtColumn = SP_DataGridViewColumn.AddTextBoxColumn("Col_Project_NB_MVT_AFF", "N0");
            nbMvtColumn.HeaderText = Traduction.TradWord("Alloué");
            // The insert position is looked up by column name, so this must run after
            // AddColMonitoringPjtGrid.
            Form.dgvProject.Columns.Insert(Form.dgvProject.Columns.IndexOf(Form.dgvProject.Columns["Col_Hierach_NB_PART_DORREVIK"]) + 1, nbMvtColumn);
            DataGridViewColumn lenMvtColumn = SP_DataGridViewColumn.AddTextBoxColumn("Col_Project_LEN_MVT_AFF", "N0");
            lenMvtColumn.HeaderText = Traduction.TradWord("Alloué");
            Form.dgvProject.Columns.Insert(Form.dgvProject.Columns.IndexOf(Form.dgvProject.Columns["Col_Hierach_LEN_PART_DORREVIK"]) + 1, lenMvtColumn);
            DataGridViewColumn wdtMvtColumn = SP_DataGridViewColumn.AddTextBoxColumn("Col_Project_WDT_MVT_AFF", "N0");
            wdtMvtColumn.HeaderText = Traduction.TradWord("Alloué");
            Form.dgvProject.Columns.Insert(Form.dgvProject.Columns.IndexOf(Form.dgvProject.Columns["Col_Hierach_WDT_PART_DORREVIK"]) + 1, wdtMvtColumn);
            this.SetGridOptions(Form.dgvProject);
            Form.dgvProject.SetColumnRecherche(projectColumn);
        }

        /// <summary>
        /// The workstation grid gets all twelve comparison columns, so SetBarColumnsVisible can
        /// find its bar columns.
        /// </summary>
        private void AddColGridWorkstations()
        {
            DataGridViewColumn columnWorkstation = SP_DataGridViewColumn.AddTextBoxColumn("Col_Workstation_WS_NAM", string.Empty);
            columnWorkstation.Frozen = true;
            Form.dgvWorkstation.Columns.Add(columnWorkstation);
            this.AddColMonitoringPjtGrid(Form.dgvWorkstation, false);
            this.SetGridOptions(Form.dgvWorkstation);
            Form.dgvWorkstation.SetColumnRecherche(columnWorkstation);
        }

        /// <summary>
        /// Profile grid: frozen profile and material columns, all twelve comparison columns, then
        /// the allocated columns after each part stock column. PrfConcluFFC later looks up the
        /// allocated count column by name.
        /// </summary>
        private void AddColGridProfils()
        {
            DataGridViewColumn column = SP_DataGridViewColumn.AddTextBoxColumn("Col_Profile_PRF_NAM", string.Empty);
            column.Frozen = true;
            Form.dgvProfile.Columns.Add(column);
            DataGridViewColumn materialColumn = SP_DataGridViewColumn.AddTextBoxColumn("Col_Profile_MAT_NAM", string.Empty);
            materialColumn.Frozen = true;
            Form.dgvProfile.Columns.Add(materialColumn);
            this.AddColMonitoringPjtGrid(Form.dgvProfile, false);
            DataGridViewColumn textBoxColumn1 = SP_DataGridViewColumn.AddTextBoxColumn("Col_Profile_NB_MVT_AFF_ALL", "N0");
            textBoxColumn1.HeaderText = Traduction.TradWord("Alloué");
            Form.dgvProfile.Columns.Insert(Form.dgvProfile.Columns.IndexOf(Form.dgvProfile.Columns["Col_Hierach_NB_PART_DORREVIK"]) + 1, textBoxColumn1);
            DataGridViewColumn textBoxColumn2 = SP_DataGridViewColumn.AddTextBoxColumn("Col_Profile_LEN_MVT_AFF_ALL", "N0");
            textBoxColumn2.HeaderText = Traduction.TradWord("Alloué");
            Form.dgvProfile.Columns.Insert(Form.dgvProfile.Columns.IndexOf(Form.dgvProfile.Columns["Col_Hierach_LEN_PART_DORREVIK"]) + 1, textBoxColumn2);
            DataGridViewColumn textBoxColumn3 = SP_DataGridViewColumn.AddTextBoxColumn("Col_Profile_WDT_MVT_AFF_ALL", "N0");
            textBoxColumn3.HeaderText = Traduction.TradWord("Alloué");
            Form.dgvProfile.Columns.Insert(Form.dgvProfile.Columns.IndexOf(Form.dgvProfile.Columns["Col_Hierach_WDT_PART_DORREVIK"]) + 1, textBoxColumn3);
            this.SetGridOptions(Form.dgvProfile);
            Form.dgvProfile.SetColumnRecherche(column);
        }

        /// <summary>
        /// Bar grid: the shared stock columns, then a length column with three decimals that is
        /// blank for zero. It is placed after a Col_Bar_NB_BAR_PLM column, which must already be in
        /// the grid. The header gets a millimetre suffix only when the configured unit is Mm.
        /// </summary>
        private void AddColGridBar()
        {
            this.AddColFeedbackGrid(Form.dgvBars);
            ElnoRa.SPTextBoxMesureColumn mesureColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Bar_BAR_LEN", "");
            mesureColumn.NbDecimale = 3;
            mesureColumn.VideSiZero = true;
            mesureColumn.Unite = ValvoNia.Base.Param.Unite;
            string headerText = ValvoNia.Base.Traduction.TradWord("Métrage ");
            if (mesureColumn.Unite == ValvoNia.Base.Enums.Unite.Mm)
                headerText = headerText + " (" + ValvoNia.Base.Traduction.TradWord("mm") + ")";
            mesureColumn.HeaderText = headerText;
            Form.dgvBars.Columns.Insert(Form.dgvBars.Columns.IndexOf(Form.dgvBars.Columns["Col_Bar_NB_BAR_PLM"]) + 1, mesureColumn);
        }

        /// <summary>
        /// Part grid: the shared stock columns plus code and count columns. The code column is
        /// placed by name after Col_Parts_SPE_TXT, which must already exist, and the count column
        /// goes right after the new code column.
        /// </summary>
        private void AddColGridPart()
        {
            this.AddColFeedbackGrid(Form.dgvParts);
            DataGridViewColumn part1 = SP_DataGridViewColumn.AddTextBoxColumn("Col_Parts_PRF_CODE", "", true);
            part1.HeaderText = Traduction.TradWord(mLevelProfilelabel);
            Form.dgvParts.Columns.Insert(Form.dgvParts.Columns.IndexOf(Form.dgvParts.Columns["Col_Parts_SPE_TXT"]) + 1, part1);
            DataGridViewColumn part2 = SP_DataGridViewColumn.AddTextBoxColumn("Col_Parts_NB_ART", "", true);
            part2.HeaderText = Traduction.TradWord("Nbre");
            Form.dgvParts.Columns.Insert(Form.dgvParts.Columns.IndexOf(Form.dgvParts.Columns["Col_Parts_PRF_CODE"]) + 1, part2);
        }

        /// <summary>
        /// Adds the comparison columns for count, then length, then width, each as PLM then stock,
        /// with bars before parts. When the flag is true the six bar columns are left out, giving
        /// six columns instead of twelve. The Col_Hierach_ names are the same on every grid, which
        /// lets SetBarColumnsVisible and the allocated-column inserts find them by name.
        /// </summary>
        private void AddColMonitoringPjtGrid(SP_DataGridView grid, bool visible = false)
        {
            if (!visible)
            {
                DataGridViewColumn nbBarPlmColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_Hierach_NB_BAR_PLM", "N0");
                nbBarPlmColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Barres") + " PLM";
                grid.Columns.Add(nbBarPlmColumn);
                DataGridViewColumn nbBarDorrevikColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_Hierach_NB_BAR_DORREVIK", "N0");
                nbBarDorrevikColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Barres") + " " + ValvoNia.Base.Traduction.TradWord("Stock");
                grid.Columns.Add(nbBarDorrevikColumn);
            }

            DataGridViewColumn nbPartPlmColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_Hierach_NB_PART_PLM", "N0");
            nbPartPlmColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Pièces") + " PLM";
            grid.Columns.Add(nbPartPlmColumn);
            DataGridViewColumn nbPartDorrevikColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_Hierach_NB_PART_DORREVIK", "N0");
            nbPartDorrevikColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Pièces") + " " + ValvoNia.Base.Traduction.TradWord("Stock");
            grid.Columns.Add(nbPartDorrevikColumn);

            if (!visible)
            {
                DataGridViewColumn textBoxMesureColumn1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_LEN_BAR_PLM", "N0");
                textBoxMesureColumn1.HeaderText = Traduction.TradWord("Longueurs") + " " + Traduction.TradWord("Barres") + " PLM";
                grid.Columns.Add(textBoxMesureColumn1);
                DataGridViewColumn textBoxMesureColumn2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_LEN_BAR_DORREVIK", "N0");
                textBoxMesureColumn2.HeaderText = Traduction.TradWord("Longueurs") + " " + Traduction.TradWord("Barres") + " " + Traduction.TradWord("Stock");
                grid.Columns.Add(textBoxMesureColumn2);
            }

            DataGridViewColumn textBoxMesureColumn3 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_LEN_PART_PLM", "N0");
            textBoxMesureColumn3.HeaderText = Traduction.TradWord("Longueurs") + " " + Traduction.TradWord("Pièces") + " PLM";
            grid.Columns.Add(textBoxMesureColumn3);
            DataGridViewColumn textBoxMesureColumn4 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_LEN_PART_DORREVIK", "N0");
            textBoxMesureColumn4.HeaderText = Traduction.TradWord("Longueurs") + " " + Traduction.TradWord("Pièces") + " " + Traduction.TradWord("Stock");
            grid.Columns.Add(textBoxMesureColumn4);

            if (!visible)
            {
                DataGridViewColumn textBoxMesureColumn5 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_WDT_BAR_PLM", "N0");
                textBoxMesureColumn5.HeaderText = ValvoNia.Base.Traduction.TradWord("Largeurs") + " " + ValvoNia.Base.Traduction.TradWord("Barres") + " PLM";
                grid.Columns.Add(textBoxMesureColumn5);
                DataGridViewColumn textBoxMesureColumn6 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_WDT_BAR_DORREVIK", "N0");
                textBoxMesureColumn6.HeaderText = ValvoNia.Base.Traduction.TradWord("Largeurs") + " " + ValvoNia.Base.Traduction.TradWord("Barres") + " " + ValvoNia.Base.Traduction.TradWord("Stock");
                grid.Columns.Add(textBoxMesureColumn6);
            }

            DataGridViewColumn textBoxMesureColumn7 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_WDT_PART_PLM", "N0");
            textBoxMesureColumn7.HeaderText = ValvoNia.Base.Traduction.TradWord("Largeurs") + " " + ValvoNia.Base.Traduction.TradWord("Pièces") + " PLM";
            grid.Columns.Add(textBoxMesureColumn7);
            DataGridViewColumn textBoxMesureColumn8 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_Hierach_WDT_PART_DORREVIK", "N0");
            textBoxMesureColumn8.HeaderText = ValvoNia.Base.Traduction.TradWord("Largeurs") + " " + ValvoNia.Base.Traduction.TradWord("Pièces") + " " + ValvoNia.Base.Traduction.TradWord("Stock");
            grid.Columns.Add(textBoxMesureColumn8);
        }

        /// <summary>
        /// Makes the grid read-only and filterable, keeps its saved layout and hides the new-row
        /// line.
        /// </summary>
        private void SetGridOptions(SP_DataGridView grid)
        {
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ShowColumnContextMenu = true;
            grid.CanEditGrid = false;
            grid.SupportFiltering = true;
            grid.SaveConfig = true;
            grid.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Shows or hides the six bar columns. They must exist on the grid, so this is called only
        /// for grids built with all twelve columns, which the project grid is not.
        /// </summary>
        private void SetBarColumnsVisible(SP_DataGridView grid, bool visible)
        {
            MultiThreading.InvokeMethod(grid, new MethodInvoker(() => grid.Columns["Col_Hierach_NB_BAR_PLM"].Visible = visible));
            MultiThreading.InvokeMethod(grid, new MethodInvoker(() => grid.Columns["Col_Hierach_NB_BAR_DORREVIK"].Visible = visible));
            MultiThreading.InvokeMethod(grid, new MethodInvoker(() => grid.Columns["Col_Hierach_LEN_BAR_PLM"].Visible = visible));
            MultiThreading.InvokeMethod(grid, new MethodInvoker(() => grid.Columns["Col_Hierach_LEN_BAR_DORREVIK"].Visible = visible));
            MultiThreading.InvokeMethod(grid, new MethodInvoker(() => grid.Columns["Col_Hierach_WDT_BAR_PLM"].Visible = visible));
            MultiThreading.InvokeMethod(grid, new MethodInvoker(() => grid.Columns["Col_Hierach_WDT_BAR_DORREVIK"].Visible = visible));
        }

        /// <summary>
        /// Adds the stock-side columns shared by the bar and part grids: warning image, nest,
        /// program, line, operation, length, width, profile, start date and customer. It then
        /// applies the same options as SetGridOptions. The length column shows zero, while the
        /// width column is blank for zero.
        /// </summary>
        private void AddColFeedbackGrid(SP_DataGridView grid)
        {
            grid.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddImageColumn("Col_FFC_ERROR", ElnoRa.SP_ImageColumnType.Warning, true));

            DataGridViewColumn nestColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_FFC_NEST", "", true);
            nestColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Imbrication FFC");
            grid.Columns.Add(nestColumn);

            DataGridViewColumn cncColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_FFC_CNC", "", true);
            cncColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Programme FFC");
            grid.Columns.Add(cncColumn);

            DataGridViewColumn ecrColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_FFC_ECR", "", true);
            ecrColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Ligne FFC");
            grid.Columns.Add(ecrColumn);

            DataGridViewColumn opeColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_FFC_OPE", "", true);
            opeColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Opération FFC");
            grid.Columns.Add(opeColumn);

            ElnoRa.SPTextBoxMesureColumn textBoxMesureColumn1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_FFC_LEN", "");
            textBoxMesureColumn1.Unite = Param.Unite;
            textBoxMesureColumn1.HeaderText = ValvoNia.Base.Traduction.TradWord("Longueurs FFC");
            textBoxMesureColumn1.VideSiZero = false;
            grid.Columns.Add(textBoxMesureColumn1);

            ElnoRa.SPTextBoxMesureColumn textBoxMesureColumn2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("Col_FFC_WDT", "");
            textBoxMesureColumn2.Unite = Param.Unite;
            textBoxMesureColumn2.HeaderText = ValvoNia.Base.Traduction.TradWord("Largeurs FFC");
            textBoxMesureColumn2.VideSiZero = true;
            grid.Columns.Add(textBoxMesureColumn2);

            DataGridViewColumn prfColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_FFC_PRF", "", true);
            prfColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Profil FFC");
            grid.Columns.Add(prfColumn);

            DataGridViewColumn dateColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_FFC_DAT_DEB", "", true);
            dateColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Date début FFC");
            grid.Columns.Add(dateColumn);

            DataGridViewColumn rsColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Col_FFC_RS", "", true);
            rsColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Client FFC");
            grid.Columns.Add(rsColumn);

            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ShowColumnContextMenu = true;
            grid.CanEditGrid = false;
            grid.SupportFiltering = true;
            grid.SaveConfig = true;
            grid.AllowUserToAddRows = false;
        }

        /// <summary>
        /// la fonction suivante a pour but de retourner une interface DataFFCInterface.GetDataFFCInterface qui donne accès aux fonctions de l'interface
        /// </summary>
        /// <returns>
        /// - null si aucune DLL n'existe
        /// - l'interface sinon
        /// </returns>
        private IGetDataInterface GetGetDataInterface()
        {
            // si l'interface n'existe pas ou si elle a été detruite, on la recupere
            if (mFFCGetDataInterface == null && mLinkRow != null)
            {
                // The DLL is looked up in the interface folder by the link row's file name. Only
                // the first object of the link type and order is taken, and it counts only if it
                // implements both ILinkImport and IGetDataInterface. Otherwise the field stays
                // null and each load handler tries again on its next call.
                LinkDllLoader pbLoader = LinkDllLoader.GetDllLoader(StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + mLinkRow.LNK_DLL.ToString());
                // A link type that cannot be read falls back to the stock information import.
                var linkTypeEnum = (LinkType)mLinkRow.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.StockInfoImport);
                ILinkImport iImport = null;
                // An order that cannot be read becomes -1.
                LinkTypeObject[] linkObjects = pbLoader.LinkObjectCollection.GetItems(linkTypeEnum, mLinkRow.LNK_DLL_ORD.ToInt32(-1));
                if (linkObjects != null && linkObjects.Length > 0)
                {
                    iImport = linkObjects[0].GetInstance() as ILinkImport;
                    if (iImport != null)
                    {
                        mFFCGetDataInterface = iImport as IGetDataInterface;
                    }
                }
            }
            return mFFCGetDataInterface;
        }

        /// <summary>
        /// Returns the text of the first element named propertyName in the link row's LNK_OPT XML,
        /// or an empty string when there is no link row or no such element. The text is encoded as
        /// UTF-16 for the reader and external resolution is turned off. Malformed XML raises an
        /// XmlException once the finally block has disposed the stream.
        /// </summary>
        private string XmlPropertieGetString(string propertyName)
        {
            string str = string.Empty;
            if (mLinkRow != null)
            {
                MemoryStream memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(this.mLinkRow.LNK_OPT.ToString()));
                try
                {
                    var xmlTextReader = new XmlTextReader(memoryStream);
                    xmlTextReader.XmlResolver = null;
                    while (xmlTextReader.Read())
                    {
                        if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.Name == propertyName)
                        {
                            // ReadString returns the element's text content, and the scan stops at
                            // the first match.
                            str = xmlTextReader.ReadString();
                            break;
                        }
                    }
                    memoryStream.Close();
                }
                finally
                {
                    memoryStream?.Dispose();
                }
            }
            return str;
        }

        #endregion Private Methods

        #region Visibilitié Colonne Bar

        /// <summary>
        /// The three visibility helpers show their column only for all workstations, the case in
        /// which the profile loader fetches the all-workstation allocated table. This helper
        /// expects its column to exist, since AddColGridProfils adds it; the other two skip a
        /// column that is absent.
        /// </summary>
        private void PrfConcluFFC()
        {
            Form.dgvProfile.Columns["Col_Profile_NB_MVT_AFF_ALL"].Visible = this.mCurrentWorkstation.ID == -1;
        }

        private void PrfConcludeFFC()
        {
            DataGridViewColumn column = Form.dgvProfile.Columns["Col_Profil_NB_MVT_AFF"];
            if (column != null)
                column.Visible = this.mCurrentWorkstation.ID == -1;
        }

        private void PrfPrfCodeNamFFC()
        {
            DataGridViewColumn column = Form.dgvProfile.Columns["Col_Profile_PRF_CODE_NAM"];
            if (column != null)
                column.Visible = this.mCurrentWorkstation.ID == -1;
        }

        #endregion Visibilitié Colonne Bar
    }
}
