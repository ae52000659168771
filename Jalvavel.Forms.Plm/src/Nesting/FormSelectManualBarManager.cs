/*
 * Runs a dialog where the user picks one completed linear nesting bar for a profile and material.
 * When the form is shown, it copies the caller's settings into the input controls. It then loads
 * the bar grid from the completed bars whose scrap fits a threshold, raising that threshold 5
 * points at a time until at least one bar qualifies. Selecting a bar lists its items and rebuilds
 * the grids of parts with remaining quantity, walking the bar and its parents. Select or Auto
 * stores the bar and the edited settings and closes the form with OK or Retry. The caller sets the
 * int properties and NestdetTable before showing the form and reads SelectedBar afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cn;
using ValvoNia.UI;
using NormeLin.Plm.LinearAuto;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormSelectManualBarManager : FormManager<FormSelectManualBar>
    {

        /// <summary>
        /// Stays null until Select, Auto or a double-click runs while a row is selected.
        /// </summary>
        private LinearNestingBarAuto bar = null;
        public LinearNestingBarAuto SelectedBar { get { return bar; } }

        private Dictionary<string, string> columnToTraductionOfAdvTree;   // permet d'associer aux propriétés sérialisées les noms de nos colonnes
        /// <summary>
        /// Candidate bars. They are filtered and sorted into a new list on each load and never
        /// modified here.
        /// </summary>
        private LinearNestingBarAutoCollection barCompleted;
        /// <summary>
        /// Supplies the part collection that gets cloned on each selection and the NestDorrevikAuto
        /// lookup used to skip parts inherited from an input-part root.
        /// </summary>
        private ProfileAuto profileData;
        /// <summary>
        /// These settings are pushed into the form's inputs on Shown and read back from them by
        /// GetSelectedBarAndOpen.
        /// </summary>
        private int timeSecond;
        public int TimeSecond { get { return timeSecond; } set { timeSecond = value; } }
        private int nbSolutionManual;
        public int NbSolutionManual { get { return nbSolutionManual; } set { nbSolutionManual = value; } }
        private int percentRiblon;
        public int PercentRiblon { get { return percentRiblon; } set { percentRiblon = value; } }
        /// <summary>
        /// Zero hides the part-limit controls and the in-progress panel, and keeps dgvInProgress
        /// unfilled.
        /// </summary>
        private int nbRepereMax;
        /// <summary>
        /// Working scrap percentage after relaxation, which can end above percentRiblon. A nonzero
        /// value makes the load sort the bars.
        /// </summary>
        private int percent;
        public int NbRepereMaxi { get { return nbRepereMax; } set { nbRepereMax = value; } }


        /// <summary>
        /// Resolves the collected NED_IDs to rows. When it is null, the in-progress grid is not
        /// filled, even with a part limit.
        /// </summary>
        private Nestdet_Table nestdetTable;
        public Nestdet_Table NestdetTable { get { return nestdetTable; } set { nestdetTable = value; } }
      
        public FormSelectManualBarManager(ProfileAuto profileAuto, LinearNestingBarAutoCollection barCompleted)
        {
            this.barCompleted = barCompleted;
            this.profileData = profileAuto;
            // The title is the trimmed profile name, followed by " / material" only when a
            // material row exists.
            form.Text = profileAuto.ProfileRow.PRF_NAM.ToString().Trim();
            if (profileAuto.MaterialRow != null)
                form.Text += " / " + profileAuto.MaterialRow.MAT_NAM.ToString();
            form.advItems.DisplayMembers = "Num";

            // Keys are advItems data field names and values are header texts. IsUse gets an empty
            // header because advItems_Format turns its value into a node image.
            columnToTraductionOfAdvTree = new Dictionary<string, string>();
            columnToTraductionOfAdvTree.Add("IsUse", "");
            columnToTraductionOfAdvTree.Add("BAR_WAS", Traduction.TradWord("Scrap"));
            columnToTraductionOfAdvTree.Add("BAR_RIBLON", Traduction.TradWord("PourcentageRiblon"));
            columnToTraductionOfAdvTree.Add("MaxPartNb", Traduction.TradWord("NbReperesMax"));
            columnToTraductionOfAdvTree.Add("Efficiency", Traduction.TradWord("Efficacite"));

            // The columns are built once here, so dgvPart and dgvInProgress share the same
            // four-column layout.
            TraductionBarColumns();
            TradNaarRepAvColumns(form.dgvPart);
            TradNaarRepAvColumns(form.dgvInProgress);
        }

        protected override void HandleEvents()
        {
            form.btnSelect.Click += new EventHandler(form_btnSelect_Click);
            form.Shown += new EventHandler(form_Shown);
            form.dgvBar.LoadingDataAuto += new LoadingDataAutoEventHandler(form_LoadingDataAuto);
            form.btnAuto.Click += new EventHandler(form_btnAuto_Click);
            form.dgvBar.CellDoubleClick += new DataGridViewCellEventHandler(form_dgvBar_CellDoubleClick);
            form.dgvBar.SelectionChanged += new DataGridViewSelectionChangedEventHandler(form_dgvBar_SelectionChanged);
            form.advItems.DataColumnCreated += new DevComponents.DotNetBar.Controls.DataColumnEventHandler(advItems_DataColumnCreated);
            form.advItems.Format += new DevComponents.DotNetBar.Controls.TreeConvertEventHandler(advItems_Format);
        }

        protected override void UnhandleEvents()
        {
            form.btnSelect.Click -= new EventHandler(form_btnSelect_Click);
            form.Shown -= new EventHandler(form_Shown);
            form.dgvBar.LoadingDataAuto -= new LoadingDataAutoEventHandler(form_LoadingDataAuto);
            form.dgvBar.CellDoubleClick -= new DataGridViewCellEventHandler(form_dgvBar_CellDoubleClick);
            form.dgvBar.SelectionChanged -= new DataGridViewSelectionChangedEventHandler(form_dgvBar_SelectionChanged);
            form.btnAuto.Click -= new EventHandler(form_btnAuto_Click);
            form.advItems.Format -= new DevComponents.DotNetBar.Controls.TreeConvertEventHandler(advItems_Format);
            form.advItems.DataColumnCreated -= new DevComponents.DotNetBar.Controls.DataColumnEventHandler(advItems_DataColumnCreated);
        }

        private void TraductionBarColumns()
        {

            #region Colonne
            // The first argument pair only names the column. Its binding comes from the
            // DataPropertyName assignments below, for example the origin column reads BAR_N_BAR.
            SPTextBoxMesureColumn dgvLongBar = SP_DataGridViewColumn.AddTextBoxMesureColumn("BAR_LG", "BAR_LG");
            SPTextBoxMesureColumn dgvNumOrigineBar = SP_DataGridViewColumn.AddTextBoxMesureColumn("SOURCE.MAT_NAM+' '+SOURCE.PRF_NAM", "MAT_NAM+' '+PRF_NAM");
            DataGridViewTextBoxColumn dgvNbPieces = SP_DataGridViewColumn.AddTextBoxColumn("BAR_CNT", "BAR_CNT");
            DataGridViewTextBoxColumn dgvRecoupe = SP_DataGridViewColumn.AddTextBoxColumn("LnS", "LnS");
            DataGridViewTextBoxColumn dgvStrategie = SP_DataGridViewColumn.AddTextBoxColumn("STRATEGY", "STRATEGY");

            dgvLongBar.Unite = Param.Unite;
            dgvNumOrigineBar.Unite = Param.Unite;
            dgvLongBar.VideSiZero = false;
            // This is the only bar column whose header is translated here. VideSiZero set to false
            // keeps a zero length visible.
            dgvLongBar.HeaderText = Traduction.TradWord("LongEnBarre");

            dgvNumOrigineBar.DataPropertyName = "BAR_N_BAR";
            dgvLongBar.DataPropertyName = "BAR_LG";
            dgvNbPieces.DataPropertyName = "BAR_CNT";
            dgvRecoupe.DataPropertyName = "BAR_LS_LN";
            dgvStrategie.DataPropertyName = "BAR_STG";

            // The display order differs from the creation order: origin, length, LnS, count,
            // strategy.
            form.dgvBar.Columns.Add(dgvNumOrigineBar);
            form.dgvBar.Columns.Add(dgvLongBar);
            form.dgvBar.Columns.Add(dgvRecoupe);
            form.dgvBar.Columns.Add(dgvNbPieces);
            form.dgvBar.Columns.Add(dgvStrategie);
            #endregion
        }


        private void TradNaarRepAvColumns(SP_DataGridView dgv)
        {
            SPTextBoxMesureColumn dgvLen = SP_DataGridViewColumn.AddTextBoxMesureColumn("LEN", "LEN");
            // Only this column gets an explicit DataPropertyName. The other three rely on what
            // AddTextBoxColumn sets from their names.
            DataGridViewTextBoxColumn nested_collection_colum = SP_DataGridViewColumn.AddTextBoxColumn("NESTED_COLLECTION_ID", "NESTED_COLLECTION_ID");


            DataGridViewTextBoxColumn repereCol = SP_DataGridViewColumn.AddTextBoxColumn("REPERE", "REPERE");
            DataGridViewTextBoxColumn descCol = SP_DataGridViewColumn.AddTextBoxColumn("DESC", "DESC");

            dgvLen.Unite = Param.Unite;

            nested_collection_colum.DataPropertyName = "NESTED_COLLECTION_ID";

            dgv.Columns.Add(repereCol);
            dgv.Columns.Add(descCol);
            dgv.Columns.Add(dgvLen);
            dgv.Columns.Add(nested_collection_colum);
        }


        /// <summary>
        /// Shown runs after the caller has set the properties, so the inputs reflect them before
        /// the bar grid loads.
        /// </summary>
        private void form_Shown(object sender, EventArgs e)
        {
            form.iiMaxSolutManual.Value = nbSolutionManual;
            form.iiSecondManual.Value = timeSecond;
            form.iiPourcentRiblonManual.Value = percentRiblon;
            // A negative limit also hides these controls, but only an exact zero collapses the
            // in-progress panel below.
            form.lblRepereMax.Visible = nbRepereMax > 0;
            form.iiNbRepereMax.Value = nbRepereMax;
            form.iiNbRepereMax.Visible = nbRepereMax > 0;

            if (nbRepereMax==0)
            {
                form.splCtPart.Panel2.Hide();
                // Moving the splitter to the full height and fixing it leaves only the part grid
                // usable.
                form.splCtPart.SplitterDistance = form.splCtPart.Height;
                form.splCtPart.IsSplitterFixed = true;
            }

            // The bar list for this grid is supplied by form_LoadingDataAuto through e.DataSource.
            form.dgvBar.LoadDataAuto();
        }

        private void form_dgvBar_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so double-clicking a header does not select.
            if (e.RowIndex >= 0)
                form_btnSelect_Click(sender, new EventArgs());
        }


        private void form_btnSelect_Click(object sender, EventArgs e)
        {
            // With no selected row, nothing is stored and DialogResult stays unset, so the dialog
            // stays open.
            if (form.dgvBar.SelectedRow.Count == 0) return;
            GetSelectedBarAndOpen();
            form.DialogResult = DialogResult.OK;
        }
        private void form_btnAuto_Click(object sender, EventArgs e)
        {
            if (form.dgvBar.SelectedRow.Count == 0) return;
            GetSelectedBarAndOpen();
            // Retry tells the caller that the user chose Auto rather than a plain selection. The
            // stored bar and settings are the same in both cases.
            form.DialogResult = DialogResult.Retry;
        }

        private void GetSelectedBarAndOpen()
        {
            bar = (LinearNestingBarAuto)form.dgvBar.SelectedRow[0].DataBoundItem;
            percentRiblon = form.iiPourcentRiblonManual.Value;
            timeSecond = form.iiSecondManual.Value;
            nbSolutionManual = form.iiMaxSolutManual.Value;
            // The limit is read back only when it was positive, because its control is hidden
            // otherwise and zero must stay zero.
            if(nbRepereMax>0)
                nbRepereMax = form.iiNbRepereMax.Value;
        }

        /// <summary>
        /// Rebuilds the item tree and the part grids for the first selected bar, and clears all
        /// three when there is no row or the row has no bound bar.
        /// </summary>
        private void form_dgvBar_SelectionChanged(object sender, EventArgs e)
        {
            if (form.dgvBar.SelectedRow.Count > 0)
            {
                LinearNestingBarAuto f = (LinearNestingBarAuto)form.dgvBar.SelectedRow[0].DataBoundItem;
                if (f != null)
                {
                    List<int> list = new List<int>();
                    form.advItems.DataSource = f.Items;
                    LinearNestingBarAuto currentBar = f;
                    // The part collection is cloned on each selection, so QtyUse totals start
                    // again from the clone instead of adding onto a previous selection's run.
                    ProfilePartAutoCollection profilePartAutoCollection = (ProfilePartAutoCollection)profileData.ProfilePartAutoCollection.Clone();
                    // This walks from the selected bar up through Parent, adding each ancestor's
                    // consumption too.
                    while (currentBar != null)
                    {
                        int countPart = 0;
                        NestDorrevikAuto rootNestDorrevikAuto = profileData.NestDorrevikAutoCollection.FindNestDorrevikAutoByNestDorrevikRow(currentBar.NestDorrevikAuto.NeststkRow);
                        // When the bar's root stock is an input-part bar, its first countPart
                        // items belong to that input and are skipped. For example, a root with 3
                        // items starts the loop at index 3.
                        if (rootNestDorrevikAuto != null && rootNestDorrevikAuto.Type == NestDorrevikAuto_Type.DORREVIK_INPUT_PART)
                            countPart = rootNestDorrevikAuto.LinearNestingBar.Items.Count;
                        for (int i = countPart; i < currentBar.Items.Count; i++)
                        {
                            PartAuto partAuto = profilePartAutoCollection.FindPartAuto(currentBar.Items[i].PartAuto.NestdetRow);
                            if (partAuto != null)
                            {
                                // NED_IDs are collected once each, in first-seen order, for the
                                // in-progress grid.
                                if (list.IndexOf(((Nestdet_Base_Row)currentBar.Items[i].PartAuto.NestdetRow).NED_ID.ToInt32(0)) < 0)
                                    list.Add(((Nestdet_Base_Row)currentBar.Items[i].PartAuto.NestdetRow).NED_ID.ToInt32(0));
                                // Usage scales by how many copies of the bar are cut. An item with
                                // Quantity 2 on a bar with BAR_QTY 3 adds 6.
                                partAuto.QtyUse = partAuto.QtyUse + currentBar.Items[i].Quantity * currentBar.BAR_QTY; //calcule qté utilisé
                            }

                        }
                       
                        currentBar = currentBar.Parent;
                    }
                    // The collection is two-level, groups of parts, and only parts with
                    // RemainingQty above zero are listed.
                    SortableBindingList<PartAuto> SortableBindingList = new SortableBindingList<PartAuto>();
                    for (int i = 0; i < profilePartAutoCollection.Count; i++)
                    {
                        for (int j = 0; j < profilePartAutoCollection[i].Count; j++)
                        {
                            if (profilePartAutoCollection[i][j].RemainingQty > 0)
                                SortableBindingList.Add(profilePartAutoCollection[i][j]);
                        }
                    }

                    if (nbRepereMax > 0 && nestdetTable != null)
                    {
                        SortableBindingList<PartAuto> partialpart = new SortableBindingList<PartAuto>();
                        foreach (int view in list)
                        {
                            Nestdet_Row row = nestdetTable.FindPrimaryKey(view);
                            PartAuto partAuto = profilePartAutoCollection.FindPartAuto(row);
                            // A part whose RemainingQty is exactly zero is still shown while the
                            // selected bar itself contains it.
                            if (partAuto.RemainingQty > 0 || (partAuto.RemainingQty == 0 && f.HavePartInBar(row)))
                                partialpart.Add(partAuto);
                        }
                        form.dgvInProgress.DataSource = partialpart;
                    }


                    form.dgvPart.DataSource = SortableBindingList;
                }
                else
                {
                    form.advItems.DataSource = null;
                    form.dgvInProgress.DataSource = null;
                    form.dgvPart.DataSource = null;
                }
            }
            else
            {
                form.advItems.DataSource = null;
                form.dgvInProgress.DataSource = null;
                form.dgvPart.DataSource = null;
            }
        }


        /// <summary>
        /// Only non-null, non-DBNull values are reformatted, and any other field keeps its default
        /// text.
        /// </summary>
        private void advItems_Format(object sender, DevComponents.DotNetBar.Controls.TreeConvertEventArgs e)
        {
            UnitConverter unitConverter = new UnitConverter();
            unitConverter.SP_Unite = Param.Unite;
            if (e.Value != DBNull.Value && e.Value != null)
            {
                switch (e.FieldName)
                {
                    case "IsUse":
                        ((DevComponents.AdvTree.AdvTree)sender).FindNodeByDataKey(e.ListItem).ImageIndex = Convert.ToInt32(e.Value);
                        e.Value = "";
                        break;
                    case "BAR_WAS":
                        // BAR_WAS is parsed with the application culture's number format and
                        // converted to the current display unit.
                        e.Value = unitConverter.SetVal(double.Parse(e.Value.ToString(), Variables.Culture.NumberFormat));
                        break;
                }
            }
        }


        private void advItems_DataColumnCreated(object sender, DevComponents.DotNetBar.Controls.DataColumnEventArgs e)
        {
            // Headers are neither sortable nor editable. Fields missing from the dictionary keep
            // their generated header text.
            e.ColumnHeader.SortingEnabled = false;
            e.ColumnHeader.Width.AutoSize = true;
            e.ColumnHeader.Name = e.ColumnHeader.DataFieldName;
            e.ColumnHeader.Width.AutoSizeMinHeader = true;

            if (columnToTraductionOfAdvTree.ContainsKey(e.ColumnHeader.DataFieldName))
                e.ColumnHeader.Text = columnToTraductionOfAdvTree[e.ColumnHeader.DataFieldName];
            e.ColumnHeader.Editable = false;
        }



        private void form_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Filtering runs first and sets percent, which decides whether sorting happens.
            List<LinearNestingBarAuto> barsTrier = SelectBarsWithAutorizeScrapPercentage();

            // With percent at zero, every bar passed unfiltered and keeps its collection order.
            if (percent != 0)
                barsTrier.Sort(new LinearNestingBarAutoManual());

            SortableBindingList<LinearNestingBarAuto> sortableBindingList = new SortableBindingList<LinearNestingBarAuto>();
            foreach (LinearNestingBarAuto b in barsTrier)
            {
                sortableBindingList.Add(b);
            }
            e.DataSource = sortableBindingList;
        }

        /// <summary>
        /// Returns the bars whose scrap is under percent% of their BAR_RIB_MAX, capped at
        /// nbSolutionManual when that is positive. It raises percent by 5 after each pass that
        /// yields nothing.
        /// </summary>
        private List<LinearNestingBarAuto> SelectBarsWithAutorizeScrapPercentage()
        {

            List<LinearNestingBarAuto> selectedBars = new List<LinearNestingBarAuto>();
            // UI changes go through MultiThreading.InvokeMethod on the grid, so this can run while
            // the grid loads off the UI thread.
            MultiThreading.InvokeMethod(form.dgvBar, new MethodInvoker(HideMessageIncrementPercetage));
            percent = percentRiblon;
            bool isInferiorSolution = true;
            // The loop stops once a bar is found, or when a pass rejected none, for example when
            // barCompleted is empty, which returns an empty list.
            while (selectedBars.Count == 0 && isInferiorSolution)
            {
                isInferiorSolution = false;

                foreach (LinearNestingBarAuto tempBar in barCompleted)
                {
                    // Bars with no scrap limit always pass. With BAR_RIB_MAX 200 and percent 10,
                    // the threshold is 20: scrap 25 is rejected on this pass and accepted at 15%,
                    // where the threshold is 30.
                    if (percent == 0 || tempBar.Scrap < (tempBar.NestDorrevikAuto.BAR_RIB_MAX * percent / 100d) || tempBar.NestDorrevikAuto.BAR_RIB_MAX.ToInt32(0) == 0)
                    {
                        if (selectedBars.IndexOf(tempBar) < 0)
                            selectedBars.Add(tempBar);
                    }
                    else { isInferiorSolution = true; }
                    // The count is reached as soon as the limit is hit, so the remaining bars are
                    // not examined.
                    if (nbSolutionManual > 0 && selectedBars.Count == nbSolutionManual) break;
                }

                if ((selectedBars.Count == 0))
                {
                    // The warning picture tells the user that the scrap threshold shown was
                    // exceeded to find bars.
                    percent = percent + 5;
                    MultiThreading.InvokeMethod(form.dgvBar, new MethodInvoker(ShowMessageIncrementPercetage));
                }
            }
            return selectedBars;
        }

        private void HideMessageIncrementPercetage()
        {
            form.pictWarning.Visible = false;
        }

        private void ShowMessageIncrementPercetage()
        {
            form.pictWarning.Visible = true;
        }
    }
}
