/*
 * Runs a filter dialog for workload scheduling. It builds checkable lists of candidate values from
 * part, bar and bundle tables, pre-checks the codes already held in a shared
 * WorkloadSchedulingFilter, and writes the checked codes back into that filter on Apply. The three
 * tables are wrapped at construction, and WorkloadSchedulingFilter must be assigned before the
 * form's Load event, which fills the lists through LoadPartFilters. GetFilterItems reads named
 * columns from each row by reflection; LoadPartFilters merges, sorts and displays the results.
 * Param.bPhase decides whether the phase and job lists are shown, filled and collected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.WorkloadScheduling.Data;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    /// <summary>
    /// Ties the form's buttons to list-checking actions and copies the user's choices into a
    /// WorkloadSchedulingFilter that the caller reads once the dialog returns with DialogResult.OK.
    /// </summary>
    public class FormConfigureWorkloadSchedulingFilterManager : FormManager<FormConfigureWorkloadSchedulingFilter>
    {
        #region Properties
        /// <summary>
        /// The filter that is both read and written: its lists pre-check items on load, Apply
        /// clears and refills them, and RAZ clears them. It is never created here, so Load, Apply
        /// and RAZ throw if it is still null.
        /// </summary>
        private WorkloadSchedulingFilter _workloadSchedulingFilter;
        /// <summary>
        /// Wrapped in the constructor and enumerated as rows of PartRow by GetFilterItems; the bar
        /// and bundle fields below are handled the same way.
        /// </summary>
        private PartTable _partTable;
        private BarTable _barTable;
        private BundleTable _bundleTable;

        /// <summary>
        /// Lets the caller pass in the current filter before showing the form and read the same
        /// object back afterwards, since Apply changes it in place.
        /// </summary>
        internal WorkloadSchedulingFilter WorkloadSchedulingFilter
        {
            get { return _workloadSchedulingFilter; }
            set { _workloadSchedulingFilter = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Wraps each raw table in its typed table so LoadPartFilters can enumerate typed rows.
        /// </summary>
        public FormConfigureWorkloadSchedulingFilterManager(SP_DataTable partTable, SP_DataTable barTable, SP_DataTable bundleTable) : base()
        {
            _partTable = new PartTable(partTable);
            _barTable = new BarTable(barTable);
            _bundleTable = new BundleTable(bundleTable); 
            // Runs after base() has created the form, so the designer's title is available to pass
            // through Traduction.TradWord.
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Subscribes every button and the Load event. UnhandleEvents removes the same set, so a
        /// button added here must also be removed there.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnReverseWs.Click += new EventHandler(btnReverseWs_Click);
            this.Form.btnAllWs.Click += new EventHandler(btnAllWs_Click);
            this.Form.btnNoDrawing.Click += new EventHandler(btnNoDrawing_Click);
            this.Form.btnReverseFabJob.Click += new EventHandler(btnReverseFabJob_Click);
            this.Form.btnReversePhase.Click += new EventHandler(btnReversePhase_Click);
            this.Form.btnNoProject.Click += new EventHandler(btnNoProject_Click);
            this.Form.btnAllDrawing.Click += new EventHandler(btnAllDrawing_Click);
            this.Form.btnReverseProject.Click += new EventHandler(btnReverseProject_Click);
            this.Form.Load += new EventHandler(FormConfigureWorkloadSchedulingFilterManager_Load);
            this.Form.btnReverseJob.Click += new EventHandler(btnReverseJob_Click);
            this.Form.btnQuit.Click += new EventHandler(btnQuit_Click);
            this.Form.btnNoPhase.Click += new EventHandler(btnNoPhase_Click);
            this.Form.btnAllFabJob.Click += new EventHandler(btnAllFabJob_Click);
            this.Form.btnRAZ.Click += new EventHandler(btnRAZ_Click);
            this.Form.btnAllJob.Click += new EventHandler(btnAllJob_Click);
            this.Form.btnAllPhase.Click += new EventHandler(btnAllPhase_Click);
            this.Form.btnNoFabJob.Click += new EventHandler(btnNoFabJob_Click);
            this.Form.btnAllProject.Click += new EventHandler(btnAllProject_Click);
            this.Form.btnReverseDrawing.Click += new EventHandler(btnReverseDrawing_Click);
            this.Form.btnNoWs.Click += new EventHandler(btnNoWs_Click);
            this.Form.btnApply.Click += new EventHandler(btnApply_Click);
            this.Form.btnNoJob.Click += new EventHandler(btnNoJob_Click);
        }

        /// <summary>
        /// Removal works with fresh EventHandler instances because delegate equality compares the
        /// target object and the method, not the delegate reference.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnNoDrawing.Click -= new EventHandler(btnNoDrawing_Click);
            this.Form.btnReverseDrawing.Click -= new EventHandler(btnReverseDrawing_Click);
            this.Form.btnAllWs.Click -= new EventHandler(btnAllWs_Click);
            this.Form.btnAllJob.Click -= new EventHandler(btnAllJob_Click);
            this.Form.btnQuit.Click -= new EventHandler(btnQuit_Click);
            this.Form.btnNoProject.Click -= new EventHandler(btnNoProject_Click);
            this.Form.Load -= new EventHandler(FormConfigureWorkloadSchedulingFilterManager_Load);
            this.Form.btnNoWs.Click -= new EventHandler(btnNoWs_Click);
            this.Form.btnReverseFabJob.Click -= new EventHandler(btnReverseFabJob_Click);
            this.Form.btnNoJob.Click -= new EventHandler(btnNoJob_Click);
            this.Form.btnReverseJob.Click -= new EventHandler(btnReverseJob_Click);
            this.Form.btnAllProject.Click -= new EventHandler(btnAllProject_Click);
            this.Form.btnReverseProject.Click -= new EventHandler(btnReverseProject_Click);
            this.Form.btnNoFabJob.Click -= new EventHandler(btnNoFabJob_Click);
            this.Form.btnAllFabJob.Click -= new EventHandler(btnAllFabJob_Click);
            this.Form.btnApply.Click -= new EventHandler(btnApply_Click);
            this.Form.btnReversePhase.Click -= new EventHandler(btnReversePhase_Click);
            this.Form.btnAllDrawing.Click -= new EventHandler(btnAllDrawing_Click);
            this.Form.btnRAZ.Click -= new EventHandler(btnRAZ_Click);
            this.Form.btnAllPhase.Click -= new EventHandler(btnAllPhase_Click);
            this.Form.btnNoPhase.Click -= new EventHandler(btnNoPhase_Click);
            this.Form.btnReverseWs.Click -= new EventHandler(btnReverseWs_Click);
        }
                
        #region EventHandlers
        /// <summary>
        /// Unchecks every workstation item; RAZ reuses this handler to clear that list.
        /// </summary>
        private void btnNoWs_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvWorkstation, false);
        }

        /// <summary>
        /// Layout and data loading happen on Load rather than in the constructor, which lets the
        /// caller set WorkloadSchedulingFilter first.
        /// </summary>
        private void FormConfigureWorkloadSchedulingFilterManager_Load(object sender, EventArgs e)
        {
            // Without phases, the first column of the filter layout is collapsed to zero width
            // instead of being removed, so the other columns keep their indexes.
            if (!Param.bPhase)
            {
                this.Form.tlpFilterItems.ColumnStyles[0].SizeType = SizeType.Absolute;
                this.Form.tlpFilterItems.ColumnStyles[0].Width = 0;
            }
            // The lists are filled only once per Load; no code here clears them, so running this
            // again would add the same items a second time.
            LoadPartFilters();
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            // When the form is shown modally, setting DialogResult closes it; Abort leaves the
            // filter exactly as it was when the dialog opened.
            this.Form.DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// Every list item holds [display text, code], so SubItems[1] is the code, and that code is
        /// what goes into the filter lists.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            _workloadSchedulingFilter.Reset(); // on reset les liste pour le cas ou l'utilisateur reoutermine l'affichage avec ce formulaire
            // Phase and job are collected only when LoadPartFilters filled them, which keeps the
            // filter's PhaseList and JobList empty in non-phase mode.
            if (Param.bPhase)
            {
                foreach (ListViewItem phase in this.Form.lstvPhase.CheckedItems)
                    _workloadSchedulingFilter.PhaseList.Add(phase.SubItems[1].Text.ToInt32());
                foreach (ListViewItem job in this.Form.lstvJob.CheckedItems)
                    _workloadSchedulingFilter.JobList.Add(job.SubItems[1].Text.ToInt32());
            }
            // Items are added in the order the list view reports them checked, which is their
            // sorted display order.
            foreach (ListViewItem workstation in this.Form.lstvWorkstation.CheckedItems)
                _workloadSchedulingFilter.WorkstationList.Add(workstation.SubItems[1].Text.ToInt32());
            foreach (ListViewItem fab_job in this.Form.lstvFabJob.CheckedItems)
                _workloadSchedulingFilter.FabjobList.Add(fab_job.SubItems[1].Text.ToInt32());
            foreach (ListViewItem project in this.Form.lstvProject.CheckedItems)
                _workloadSchedulingFilter.ProjectList.Add(project.SubItems[1].Text.ToInt32());
            foreach (ListViewItem drawing in this.Form.lstvDrawing.CheckedItems)
                _workloadSchedulingFilter.DrawingList.Add(drawing.SubItems[1].Text.ToInt32());
            // OK closes the modal form and tells the caller that the filter lists were rebuilt.
            this.Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clears the filter object at once and unchecks all six lists, but leaves the form open.
        /// The filter therefore stays empty even if the user then leaves with Quit.
        /// </summary>
        private void btnRAZ_Click(object sender, EventArgs e)
        {
            _workloadSchedulingFilter.Reset();
            // The "No" handlers are called directly; sender and e are passed through but none of
            // them uses these arguments.
            this.btnNoProject_Click(sender, e);
            this.btnNoWs_Click(sender, e);
            this.btnNoPhase_Click(sender, e);
            this.btnNoJob_Click(sender, e);
            this.btnNoFabJob_Click(sender, e);
            this.btnNoDrawing_Click(sender, e);
        }

        /// <summary>
        /// Fills the six list views from the merged results of the three tables and checks the
        /// items whose codes are already in the filter.
        /// </summary>
        private void LoadPartFilters()
        {
            // Each row is {code column, description column, optional prefix column}. The
            // description column also becomes the dictionary key that GetFilterItems returns, and
            // the lists below are looked up by those keys. Without phases, the phase and job rows
            // are left out, and their keys are never read.
            string[,] columnNames = Param.bPhase
                ? new string[,]
                {
                    { WorkloadVar.Phase.Code, WorkloadVar.Phase.Description, WorkloadVar.Projects.Code },
                    { WorkloadVar.Job.Code, WorkloadVar.Job.Description, WorkloadVar.Projects.Code },
                    { WorkloadVar.Project.CodeBar, WorkloadVar.Project.DescriptionBar, "" },
                    { WorkloadVar.Workstation.CodeBar, WorkloadVar.Workstation.DescriptionBar, "" },
                    { WorkloadVar.FabJobs.Code, WorkloadVar.Projects.Code, "" },
                    { WorkloadVar.Projects.Indice, WorkloadVar.Projects.Client, WorkloadVar.Projects.Code}
                }
                : new string[,]
                {
                    { WorkloadVar.Project.CodeBar, WorkloadVar.Project.DescriptionBar, "" },
                    { WorkloadVar.Workstation.CodeBar, WorkloadVar.Workstation.DescriptionBar, "" },
                    { WorkloadVar.FabJobs.Code, WorkloadVar.Projects.Code, "" },
                    { WorkloadVar.Projects.Indice, WorkloadVar.Projects.Client, WorkloadVar.Projects.Code}
                };
            // Each table is scanned separately with the same column layout, so all three
            // dictionaries have the same keys.
            Dictionary<string, List<ValueTuple<string, string>>> partItems = GetFilterItems<PartRow>(_partTable, columnNames);
            Dictionary<string, List<ValueTuple<string, string>>> barItems = GetFilterItems<BarRow>(_barTable, columnNames);
            Dictionary<string, List<ValueTuple<string, string>>> bundleItems = GetFilterItems<BundleRow>(_bundleTable, columnNames);

            // Each block below follows the same steps. Union joins the three lists and drops pairs
            // whose text and code both match. OrderBy on the ValueTuple sorts by display text and
            // then by code. Each pair then becomes a ListViewItem with text in column 0 and code
            // in column 1.
            if (Param.bPhase)
            {
                // On ajoute les phases triées dans la listview
                // => Concaténation de chaque liste et suppression des doublons avec .Union()
                foreach (ListViewItem phase in partItems[WorkloadVar.Phase.Description].Union(barItems[WorkloadVar.Phase.Description]).Union(bundleItems[WorkloadVar.Phase.Description]).ToList().OrderBy(x => x).Select(phase => new ListViewItem(new[] { phase.Item1, phase.Item2 })))
                {
                    // The code is parsed from the second subitem and matched against the filter,
                    // so an item stays checked across openings only while its code keeps the same
                    // integer value.
                    if (_workloadSchedulingFilter.PhaseList.Contains(phase.SubItems[1].Text.ToInt32()))
                        phase.Checked = true;
                    this.Form.lstvPhase.Items.Add(phase);
                }

                foreach (ListViewItem job in partItems[WorkloadVar.Job.Description].Union(barItems[WorkloadVar.Job.Description]).Union(bundleItems[WorkloadVar.Job.Description]).ToList().OrderBy(x => x).Select(job => new ListViewItem(new[] { job.Item1, job.Item2 })))
                {
                    if (_workloadSchedulingFilter.JobList.Contains(job.SubItems[1].Text.ToInt32()))
                        job.Checked = true;
                    this.Form.lstvJob.Items.Add(job);
                }
            }

            // On ajoute les postes de charges triés dans la listview
            // => Concaténation de chaque liste et suppression des doublons avec .Union()
            foreach (ListViewItem ws in partItems[WorkloadVar.Project.DescriptionBar].Union(barItems[WorkloadVar.Project.DescriptionBar]).Union(bundleItems[WorkloadVar.Project.DescriptionBar]).ToList().OrderBy(x => x).Select(ws => new ListViewItem(new[] { ws.Item1, ws.Item2 })))
            {
                // This list is filled from the pairs keyed by Project.DescriptionBar, that is, the
                // row whose code column is Project.CodeBar.
                if (_workloadSchedulingFilter.WorkstationList.Contains(ws.SubItems[1].Text.ToInt32()))
                    ws.Checked = true;
                this.Form.lstvWorkstation.Items.Add(ws);
            }

            // On ajoute les fab job triés dans la listview
            // => Concaténation de chaque liste et suppression des doublons avec .Union()
            foreach (ListViewItem fabjob in partItems[WorkloadVar.Workstation.DescriptionBar].Union(barItems[WorkloadVar.Workstation.DescriptionBar]).Union(bundleItems[WorkloadVar.Workstation.DescriptionBar]).ToList().OrderBy(x => x).Select(fabjob => new ListViewItem(new[] { fabjob.Item1, fabjob.Item2 })))
            {
                // This list is filled from the pairs keyed by Workstation.DescriptionBar, that is,
                // the row whose code column is Workstation.CodeBar.
                if (_workloadSchedulingFilter.FabjobList.Contains(fabjob.SubItems[1].Text.ToInt32()))
                    fabjob.Checked = true;
                this.Form.lstvFabJob.Items.Add(fabjob);
            }

            // On ajoute les projet triés dans la listview
            // => Concaténation de chaque liste et suppression des doublons avec .Union()
            foreach (ListViewItem project in partItems[WorkloadVar.Projects.Code].Union(barItems[WorkloadVar.Projects.Code]).Union(bundleItems[WorkloadVar.Projects.Code]).ToList().OrderBy(x => x).Select(project => new ListViewItem(new[] { project.Item1, project.Item2 })))
            {
                // Keyed by Projects.Code, the description column of the row whose code column is
                // FabJobs.Code.
                if (_workloadSchedulingFilter.ProjectList.Contains(project.SubItems[1].Text.ToInt32()))
                    project.Checked = true;
                this.Form.lstvProject.Items.Add(project);
            }

            // On ajoute les plans triés dans la listview
            // => Concaténation de chaque liste et suppression des doublons avec .Union()
            foreach (ListViewItem drawing in partItems[WorkloadVar.Projects.Client].Union(barItems[WorkloadVar.Projects.Client]).Union(bundleItems[WorkloadVar.Projects.Client]).ToList().OrderBy(x => x).Select(drawing => new ListViewItem(new[] { drawing.Item1, drawing.Item2 })))
            {
                // Keyed by Projects.Client. Its display text is prefixed with the Projects.Code
                // value when that value is present, for example "P01 - ClientName".
                if (_workloadSchedulingFilter.DrawingList.Contains(drawing.SubItems[1].Text.ToInt32()))
                    drawing.Checked = true;
                this.Form.lstvDrawing.Items.Add(drawing);
            }
        }

        /// <summary>
        /// Récupère les valeurs d'une tables par rapport aux colonnes passées en paramètres
        /// </summary>
        /// <typeparam name="T">Type de row de la table passé en paramètre</typeparam>
        /// <param name="values">Toutes les lignes de la table</param>
        /// <param name="columnNames">Noms des colonnes à filtrer (code, description, préfixe optionnel de la description)</param>
        /// <returns>Dictonnaire clé = colonne de description demandée (> return.Key), valeur = liste de Tuples pour chaque ligne, 
        /// Tuple pour une ligne (> Item1 = description de la ligne, préfixée si demandé, Item2 = code de la ligne)</returns>
        private Dictionary<string, List<ValueTuple<string, string>>> GetFilterItems<T>(IEnumerable<T> values, string[,] columnNames)
        {
            // Every description column gets an empty list up front, so a table with no rows still
            // yields every key, and the lookups and Union calls in LoadPartFilters do not throw.
            Dictionary<string, List<ValueTuple<string, string>>> bradavanColumn = new Dictionary<string, List<ValueTuple<string, string>>>();
            // GetLength(0) is the number of column rows (six or four); the second dimension is
            // always three wide.
            for (int i = 0; i < columnNames.GetLength(0); i++)
                bradavanColumn[columnNames[i, 1]] = new List<ValueTuple<string, string>>();

            // For every row, each column set is processed independently, so a single row can add
            // one pair to each of the lists.
            foreach (T value in values)
            {
                for (int i = 0; i < columnNames.GetLength(0); i++)
                {
                    var columnNameValue = columnNames[i, 0];
                    // Properties are looked up by name on T, case-sensitively, for each row. If no
                    // property has that name, the value stays an empty string instead of failing.
                    var columnNameValueProp = typeof(T).GetProperty(columnNameValue);
                    string strColumnNameValue = string.Empty;
                    if (columnNameValueProp != null)
                    {
                        // A null property value becomes null through ?.ToString(), and the next
                        // line turns it back into an empty string, so the concatenation below
                        // never sees null.
                        strColumnNameValue = columnNameValueProp.GetValue(value)?.ToString();
                        if (String.IsNullOrEmpty(strColumnNameValue))
                            strColumnNameValue = String.Empty;
                    }
                    
                    var columnNameDescr = columnNames[i, 1];
                    var columnNameDescrProp = typeof(T).GetProperty(columnNameDescr);
                    string strColumnNameDescr = string.Empty;
                    if (columnNameDescrProp != null)
                    {
                        strColumnNameDescr = columnNameDescrProp.GetValue(value)?.ToString();
                        if (String.IsNullOrEmpty(strColumnNameDescr))
                            strColumnNameDescr = String.Empty;
                    }
                    // A row is skipped only when both code and description are empty.
                    if (!String.IsNullOrEmpty(strColumnNameValue + strColumnNameDescr))
                    {
                        // The third column is optional; "" in the layout means no prefix. A
                        // missing prefix property or an empty prefix value leaves the description
                        // unchanged.
                        var columnNameClient = columnNames[i, 2];
                        if (!String.IsNullOrEmpty(columnNameClient))
                        {
                            var columnNameClientProp = typeof(T).GetProperty(columnNameClient);
                            string strColumnNameClient = string.Empty;
                            if (columnNameClientProp != null)
                            {
                                strColumnNameClient = columnNameClientProp.GetValue(value)?.ToString();
                            }
                            // Example: prefix "P01" and description "Cutting" give "P01 -
                            // Cutting".
                            if (!String.IsNullOrEmpty(strColumnNameClient))
                                strColumnNameDescr = strColumnNameClient + " - " + strColumnNameDescr;
                        }
                        // Item1 is the text shown to the user and Item2 is the code; Apply and the
                        // pre-check in LoadPartFilters depend on this order.
                        var row = new ValueTuple<string, string>(strColumnNameDescr, strColumnNameValue);
                        // Contains compares both items, so the same description with a different
                        // code is still added as its own entry. The check scans the list linearly
                        // for each row.
                        if (!String.IsNullOrEmpty(strColumnNameDescr) && !bradavanColumn[columnNameDescr].Contains(row)) // on ajoute pas si description est vide
                            bradavanColumn[columnNameDescr].Add(row);
                    }
                }
            }

            // Returned keys are the description column names from columnNames, not the code
            // columns.
            return bradavanColumn;
        }

        /// <summary>
        /// The All, No and Reverse handlers for each list all delegate to the two helpers at the
        /// end, which differ only in the value they assign.
        /// </summary>
        private void btnAllPhase_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvPhase, true);
        }

        private void btnNoPhase_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvPhase, false);
        }

        /// <summary>
        /// Inverting swaps each item's own state, so with three items checked, unchecked, checked
        /// the result is unchecked, checked, unchecked.
        /// </summary>
        private void btnReversePhase_Click(object sender, EventArgs e)
        {
            this.InvertCheckedList(this.Form.lstvPhase);
        }

        private void btnAllJob_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvJob, true);
        }

        private void btnNoJob_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvJob, false);
        }

        private void btnReverseJob_Click(object sender, EventArgs e)
        {
            this.InvertCheckedList(this.Form.lstvJob);
        }

        private void btnAllWs_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvWorkstation, true);
        }

        private void btnReverseWs_Click(object sender, EventArgs e)
        {
            this.InvertCheckedList(this.Form.lstvWorkstation);
        }

        private void btnAllFabJob_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvFabJob, true);
        }

        private void btnNoFabJob_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvFabJob, false);
        }

        private void btnReverseFabJob_Click(object sender, EventArgs e)
        {
            this.InvertCheckedList(this.Form.lstvFabJob);
        }

        private void btnAllProject_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvProject, true);
        }

        private void btnNoProject_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvProject, false);
        }

        private void btnReverseProject_Click(object sender, EventArgs e)
        {
            this.InvertCheckedList(this.Form.lstvProject);
        }

        private void btnAllDrawing_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvDrawing, true);
        }

        private void btnNoDrawing_Click(object sender, EventArgs e)
        {
            this.UpdateCheckedList(this.Form.lstvDrawing, false);
        }

        private void btnReverseDrawing_Click(object sender, EventArgs e)
        {
            this.InvertCheckedList(this.Form.lstvDrawing);
        }

        /// <summary>
        /// Sets every item to the same state; with an empty list this does nothing.
        /// </summary>
        private void UpdateCheckedList(ListView lstv, bool isCheck)
        {
            // Each assignment to Checked raises the list view's check events once per item.
            foreach (ListViewItem item in lstv.Items)
                item.Checked = isCheck;
        }
        
        /// <summary>
        /// Flips each item on its own rather than checking whether all items are already checked.
        /// </summary>
        private void InvertCheckedList(ListView lstv)
        {
            foreach (ListViewItem item in lstv.Items)
                item.Checked = !item.Checked;
        }
        #endregion

        #endregion
    }
}
