/*
 * Drives the export-to-production dialog for one element: the user picks nestings and the
 * workstation or fabrication-job export links to run, or, in sub-contracting mode, sub-contractor
 * exports. Load runs an ExportToProductionProcess once, using the element's id and name and the
 * tables given through the setters. It then fills either the sub-contractor list or the nesting,
 * workstation-export and fabrication-job lists from the process's collections. Checking a nesting
 * rebuilds the export list through LoadWsExports, keeping earlier check choices per workstation.
 * Selection, tab and right-click handlers share currentLink, currentLinkObject and the
 * open-location fields, so the Options and open-location buttons act on the last row chosen.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Link;
using NormeLin.Plm;
using NormeLin.Plm.Nesting;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Production;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Log = ValvoNia.Base.Log;
using UI = ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Production
{
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;
    /// <summary>
    /// The constructor picks the mode, and the table setters must be called before Load, because
    /// Load copies the tables into the process arguments.
    /// </summary>
    public class FormExportProductionManager : FormManager<FormExportProduction>
    {
        NormeLin.Plm.Nesting.Nesting_Table nestingTable;
        NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable;
        /// <summary>
        /// While true, AllMef reports false whatever the nesting check boxes show.
        /// </summary>
        bool manyMef;
        /// <summary>
        /// While true, fillListViewExport returns at once, so any ItemChecked raised while
        /// fillListViewNesting clears and adds rows does not rebuild the export list partway
        /// through.
        /// </summary>
        bool fillingNesting;
        /// <summary>
        /// Lazy cache for NestingSelected: it stays null until first read and is reset to null by
        /// BtnOK_Click, so check changes made after a read only show up once it is reset.
        /// </summary>
        List<int> nestings;
        /// <summary>
        /// Lazy cache for ExportSelected, built and reset the same way as nestings.
        /// </summary>
        List<int> exportWorkstations;
        /// <summary>
        /// Set only by the constructors; it switches Load between the sub-contractor list and the
        /// nesting, export and fabrication-job lists.
        /// </summary>
        bool subContract;
        /// <summary>
        /// Set by the two selection handlers and read by BtnOptions_Click, so Options always works
        /// on the row last selected in the visible tab.
        /// </summary>
        Link_Row currentLink;
        ILinkExport currentLinkObject;
        ExportToProductionProcess exportToProductionProcess;
        ExportToProductionResult exportToProductionResult;
        /// <summary>
        /// Captured by the right-click handler and consumed by BtnOpenLocation_Click, which clears
        /// it afterwards.
        /// </summary>
        ListViewHitTestInfo openLocationItem;
        string directoryOpenLocation;

        public NormeLin.Plm.Nesting.Nesting_Table NestingTable { set => nestingTable = value; }
        public NormeLin.Plm.Nestdet.Nestdet_Table NestdetTable { set => nestdetTable = value; }

        public Element CurrentMef => currentMef;
        /// <summary>
        /// All on an empty sequence is true, so with no nesting rows and manyMef false this returns
        /// true.
        /// </summary>
        public bool AllMef => !manyMef && form.splvNesting.ListView.Items.Cast<ListViewItem>().All(i => i.Checked);
        /// <summary>
        /// Built from the Nst_ID column of checked nesting rows on first read and then reused until
        /// BtnOK_Click clears it.
        /// </summary>
        public List<int> NestingSelected
        {
            get
            {
                if (nestings == null)
                {
                    nestings = new List<int>();
                    foreach (ListViewItem lvi in form.splvNesting.ListView.Items)
                    {
                        if (lvi.Checked)
                            nestings.Add(lvi.SubItems[VariableResources.Nst_ID].Text.ToInt32());
                    }
                }

                return nestings;
            }
        }

        /// <summary>
        /// Collects distinct link ids from checked rows of both the workstation export list and the
        /// fabrication-job list into one list. For example, two checked workstation rows with link
        /// 5 plus a checked fabrication job with link 5 give [5].
        /// </summary>
        public List<int> ExportSelected
        {
            get
            {
                Log.WriteLog(LogEventType.Start, "");
                if (exportWorkstations == null)
                {
                    Log.WriteLog(LogEventType.Start, "Add  Workstation in ISO View to exportWorkstations");
                    exportWorkstations = new List<int>();

                    foreach (ListViewItem lvi in form.splvExport.ListView.Items)
                    {
                        if (lvi.Checked)
                        {
                            // Several workstations can share one link, so IndexOf keeps each link
                            // id once.
                            if (exportWorkstations.IndexOf(lvi.SubItems[VariableResources.Lnk_ID].Text.ToInt32()) < 0)
                                exportWorkstations.Add(lvi.SubItems[VariableResources.Lnk_ID].Text.ToInt32());
                            // A negative link id also records the row's workstation in
                            // bradavanWsNotExport. This side effect runs only while the cache is being
                            // built, so reading the property again does not add the same
                            // workstation twice.
                            if (lvi.SubItems[VariableResources.Lnk_ID].Text.ToInt32() < 0)
                                bradavanWsNotExport.Add(lvi.SubItems[VariableResources.Wrk_ID].Text.ToInt32());
                        }
                    }
                    // Fabrication job rows only contribute link ids. They never add to
                    // bradavanWsNotExport.
                    Log.WriteLog(LogEventType.Start, "Add Workstation in Fabrication Job View to exportWorkstations");
                    foreach (ListViewItem lvi in form.splvFabJobExport.ListView.Items)
                    {
                        // The Fja_ID column holds the link id written by fillListViewFabJobExport,
                        // so these ids share one list with the workstation link ids.
                        if (lvi.Checked && exportWorkstations.IndexOf(lvi.SubItems[VariableResources.Fja_ID].Text.ToInt32()) < 0)
                            exportWorkstations.Add(lvi.SubItems[VariableResources.Fja_ID].Text.ToInt32());
                    }
                }
                Log.WriteLog(LogEventType.Start, "");
                return exportWorkstations;
            }
        }
        /// <summary>
        /// Filled and emptied only by SplvExport_ListViewItemChecked as sub-contractor rows are
        /// checked and unchecked.
        /// </summary>
        public List<SubContractorExport> SelectedSubcontractorExport => selectedSubcontractorExport;
        /// <summary>
        /// The initial check state of rows added by the fill methods. A change after Load affects
        /// only rows rebuilt later, such as by a nesting check.
        /// </summary>
        public bool DefaultCheckState
        {
            get => defaultCheckState;
            set => defaultCheckState = value;
        }
        public List<int> BradavanWsNotExport
        {
            get => bradavanWsNotExport;
            set => bradavanWsNotExport = value;
        }

        public ExportToProductionProcess ExportToProductionProcess => exportToProductionProcess;
        /// <summary>
        /// Returns null unless at least one checked export row has a LinkInfo tag with a positive
        /// SubContractingCpyId. Otherwise it returns one object with an entry for each such row.
        /// </summary>
        public ExportSubContractInfo ExportSubContractInfo
        {
            get
            {
                ExportSubContractInfo exportSubContractInfo = null;
                foreach (ListViewItem lvi in form.splvExport.ListView.Items)
                {
                    if (lvi.Checked)
                    {
                        if (lvi.Tag != null && ((LinkInfo)lvi.Tag).SubContractingCpyId > 0)
                        {
                            if (exportSubContractInfo == null)
                            {
                                exportSubContractInfo = new ExportSubContractInfo();

                                // The comment is taken once, when the object is first created, and
                                // only if the text box is visible and not blank.
                                if ((form.tbComments.Visible==true) && !string.IsNullOrWhiteSpace(form.tbComments.Text))
                                {
                                    exportSubContractInfo.Comment = form.tbComments.Text;
                                }
                            }

                            ExportWsConInfo exportWsConInfo = new ExportWsConInfo
                            {
                                SubContractingCpyId = ((LinkInfo)lvi.Tag).SubContractingCpyId,
                                WsId = lvi.SubItems[VariableResources.Lnk_ID].Text.ToInt32()
                            };
                            exportSubContractInfo.WsConInfoList.Add(exportWsConInfo);
                        }
                    }
                }

                return exportSubContractInfo;
            }
        }
        /// <summary>
        /// Both constructors overwrite this default before Load reads the element's ID and Name.
        /// </summary>
        Element currentMef = Element.Null;
        List<SubContractorExport> selectedSubcontractorExport = new List<SubContractorExport>();
        List<int> bradavanWsNotExport = new List<int>();
        /// <summary>
        /// The sub-contract constructor sets this to the inverse of its flag, so sub-contractor
        /// rows start unchecked in that mode.
        /// </summary>
        private bool defaultCheckState = true;

        /// <summary>
        /// Normal mode. The comment box starts hidden and is shown by LoadComment only when a
        /// sub-contracted export row is checked.
        /// </summary>
        public FormExportProductionManager(Element currentMef)
        {
            Log.WriteLog(LogEventType.Start, "");
            subContract = false;
            form.pnlSubContract.Visible = subContract;
            form.tbComments.Visible = false;
            form.lblComments.Visible = false;
            this.currentMef = currentMef;
        }
        /// <summary>
        /// With subContract true, the nesting, export, comment and Options controls are hidden and
        /// rows start unchecked. With false, this leaves the comment box visible, unlike the
        /// single-argument constructor.
        /// </summary>
        public FormExportProductionManager(Element currentMef, bool subContract)
        {
            Log.WriteLog(LogEventType.Start, "");
            this.subContract = subContract;
            form.pnlNesting.Visible = !this.subContract;
            form.pnlExport.Visible = !this.subContract;
            form.lblComments.Visible = !this.subContract;
            form.tbComments.Visible = !this.subContract;                        
            form.btnOptions.Visible = !this.subContract;            
            defaultCheckState = !this.subContract;
            form.pnlSubContract.Visible = this.subContract;
            this.currentMef = currentMef;
        }

        /// <summary>
        /// Every handler attached here is detached in UnhandleEvents, so a new subscription needs
        /// its pair there. The three mouse-click handlers share one overload that differs only by
        /// column index.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.Shown += Assistant_Shown;
            form.KeyDown += FormNestingManager_KeyDown;
            form.btnOK.Click += BtnOK_Click;
            form.btnCancel.Click += BtnCancel_Click;
            form.splvNesting.ListView.ItemChecked += SplvNesting_ItemChecked;
            form.splvExport.ListView.ItemChecked += SplvExport_ItemChecked;
            form.spListViewExportSubContactor.ListView.ItemChecked += SplvExport_ListViewItemChecked;
            form.splvExport.ListView.SelectedIndexChanged += SplvExport_SelectedIndexChanged;
            form.btnOptions.Click += BtnOptions_Click;
            form.splvExport.ListView.MouseClick += ListView_MouseClick;
            form.tsExport.SelectedTabChanged += TsExport_SelectedTabChanged;
            form.btnOpenLocation.Click += BtnOpenLocation_Click;
            form.spListViewExportSubContactor.ListView.MouseClick += ListView_MouseClick_open_folder;
            form.splvFabJobExport.ListView.SelectedIndexChanged += SplvFabJobExport_SelectedIndexChanged;
            form.splvFabJobExport.ListView.MouseClick += ListView_MouseClick_fabrication_job_location;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.Shown -= Assistant_Shown;
            form.KeyDown -= FormNestingManager_KeyDown;
            form.btnOK.Click -= BtnOK_Click;
            form.btnCancel.Click -= BtnCancel_Click;
            form.splvNesting.ListView.ItemChecked -= SplvNesting_ItemChecked;
            form.splvExport.ListView.ItemChecked -= SplvExport_ItemChecked;
            form.spListViewExportSubContactor.ListView.ItemChecked -= SplvExport_ListViewItemChecked;
            form.splvExport.ListView.SelectedIndexChanged -= SplvExport_SelectedIndexChanged;
            form.btnOptions.Click -= BtnOptions_Click;
            form.splvExport.ListView.MouseClick -= ListView_MouseClick;
            form.tsExport.SelectedTabChanged -= TsExport_SelectedTabChanged;
            form.btnOpenLocation.Click -= BtnOpenLocation_Click;
            form.spListViewExportSubContactor.ListView.MouseClick -= ListView_MouseClick_open_folder;
            form.splvFabJobExport.ListView.SelectedIndexChanged -= SplvFabJobExport_SelectedIndexChanged;
            form.splvFabJobExport.ListView.MouseClick -= ListView_MouseClick_fabrication_job_location;
        }
        /// <summary>
        /// base.Load runs after the process and its arguments are created but before the element
        /// fields are copied into them. Any exception disables OK and shows the message, so the
        /// dialog can then only be cancelled.
        /// </summary>
        public override void Load()
        {
            Log.WriteLog(LogEventType.Start, "");
            try
            {
                ExportToProductionArgs exportToProductionArgs = new ExportToProductionArgs();
                exportToProductionProcess = new ExportToProductionProcess();
                exportToProductionArgs.NestdetTable = this.nestdetTable;
                base.Load();
                exportToProductionArgs.MefId = currentMef.ID;
                exportToProductionArgs.ExportSubContract = subContract;
                exportToProductionArgs.NestingTable = nestingTable;
                exportToProductionArgs.MefName = currentMef.Name;
                // The result is kept for CheckExportState, which the Shown handler uses to close
                // the dialog in normal mode.
                exportToProductionResult = this.exportToProductionProcess.Run(exportToProductionArgs);
                if (subContract)
                {
                    fillListViewExportSubContactors();
                }
                else
                {
                    fillListViewNesting();
                    // The export list is filled only when the process reports workstation export
                    // as enabled, while the fabrication-job list is filled in either case.
                    if (exportToProductionResult.WsExportEnabled)
                        fillListViewExport();
                    Link_Factory.CheckNbInterfaceExport();
                    fillListViewFabJobExport();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                form.btnOK.Enabled = false;
                ElnoRa.MessageBox.Show(ex.Message, Traduction.TradWord("Erreur"), SP_Message_Image.Error);
            }
        }

        /// <summary>
        /// Returns the workstation ids of export rows whose link id equals lnkId. For a positive
        /// lnkId the check state is ignored; for zero or below only checked rows count. With rows
        /// (7, ws 3, unchecked) and (7, ws 4, checked), lnkId 7 gives [3, 4].
        /// </summary>
        public List<int> GetWorkstationForExport(int lnkId)
        {
            Log.WriteLog(LogEventType.Start, "");
            List<int> exportWorkstation = new List<int>();

            foreach (ListViewItem lvi in form.splvExport.ListView.Items)
            {
                if (lvi.SubItems[VariableResources.Lnk_ID].Text.ToInt32(-1) == lnkId && (lnkId > 0 || lvi.Checked))
                {
                    exportWorkstation.Add(lvi.SubItems[VariableResources.Wrk_ID].Text.ToInt32());
                }
            }
            Log.WriteLog(LogEventType.Start, "");
            return exportWorkstation;
        }
        /// <summary>
        /// This is false until Load has produced a result, which includes when Load threw before
        /// Run returned.
        /// </summary>
        public bool CheckExportState()
        {
            return exportToProductionResult != null && exportToProductionResult.CheckExportState();
        }
        #region Event

        /// <summary>
        /// In normal mode a failed export check cancels the dialog as soon as it appears; in
        /// sub-contract mode it stays open.
        /// </summary>
        void Assistant_Shown(object sender, EventArgs e)
        {
            if (!CheckExportState())
            {
                if (!subContract)
                    (Form as Form).DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Enter and Escape go through the buttons' click handlers, so logging and DialogResult
        /// follow the same path as a mouse click. KeyData must match exactly, so Shift+Enter is not
        /// caught.
        /// </summary>
        private void FormNestingManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                form.btnOK.RaiseClick();
            else if (e.KeyData == Keys.Escape)
                form.btnCancel.RaiseClick();
        }
        /// <summary>
        /// Adds one row per link from the reader and also merges each LinkInfo into the process's
        /// DicWsExports, keyed by workstation id, skipping link ids already listed for that
        /// workstation.
        /// </summary>
        void fillListViewExportSubContactors()
        {
            Log.WriteLog(LogEventType.Start, "");

            using (var dt = NormeLin.Plm.WsLink.WsLink_Factory.GetLinkSubContractForMEF(currentMef.ID))
            {
                while (dt.Read())
                {                    
                    var directory = dt[VariableResources.Lnk_DIR].ToTrim();
                    // When the sub-contracting export folder parameter is set, the link's own
                    // directory is replaced by that folder combined with the element name and the
                    // link name.
                    if (!string.IsNullOrWhiteSpace(Param.SubContractingFolderExport))
                    {
                        directory = System.IO.Path.Combine(Param.SubContractingFolderExport, currentMef.Name, dt[VariableResources.Lnk_NAM].ToTrim());
                    }
                    ListViewItem item = new ListViewItem(new string[] { dt[VariableResources.Lnk_NAM].ToString(), dt[VariableResources.Lnk_Designation].ToString(), directory });
                    LinkInfo linkInfo = new LinkInfo
                    {
                        LinkId = dt[VariableResources.Lnk_ID].ToInt32(-1),
                        LinkName = dt[VariableResources.Lnk_Designation].ToTrim(),
                        LinkDirectory = directory,
                        WsName=dt[VariableResources.Wrk_NAM].ToTrim(),
                        SubContractingCpyId=dt[VariableResources.CPY_ID].ToInt32(0)
                    };
                    // The subitem Names carry the workstation id and link id, which
                    // SplvExport_ListViewItemChecked reads back as SubcontractorID and ExportID.
                    item.SubItems[0].Name = dt[VariableResources.Wrk_ID].ToString();
                    item.SubItems[1].Name = dt[VariableResources.Lnk_ID].ToString();
                    item.Checked = defaultCheckState;
                    form.spListViewExportSubContactor.ListView.Items.Add(item);

                    if (exportToProductionProcess.DicWsExports.ContainsKey(dt[VariableResources.Wrk_ID].ToInt32(0)))
                    {
                        if (!exportToProductionProcess.DicWsExports[dt[VariableResources.Wrk_ID].ToInt32(0)].Exists(lnkInf => { return lnkInf.LinkId == linkInfo.LinkId; }))
                        {
                            exportToProductionProcess.DicWsExports[dt[VariableResources.Wrk_ID].ToInt32(0)].Add(linkInfo);
                        }
                    }
                    else
                    {
                        // This is the first link seen for this workstation, so a new list is
                        // started with it.
                        exportToProductionProcess.DicWsExports[dt[VariableResources.Wrk_ID].ToInt32(0)] = new List<LinkInfo> { linkInfo };
                    }
                }
            }
        }

        /// <summary>
        /// Shows one row per fabrication-job export, with the link id in the third column. That
        /// subitem is named Fja_ID so ExportSelected can find it, while FabricationJobLink reads it
        /// by index 2. The tab is visible only when rows exist.
        /// </summary>
        private void fillListViewFabJobExport()
        {
            Log.WriteLog(LogEventType.Start, "");
            if (exportToProductionProcess != null)
            {
                if (exportToProductionProcess.BradavanFabJobExports != null && exportToProductionProcess.BradavanFabJobExports.Count > 0)
                {
                    foreach (var d in exportToProductionProcess.BradavanFabJobExports)
                    {
                        ListViewItem item = new ListViewItem(new string[] { d.LinkName, d.LinkDirectory, d.LinkId.ToString() });
                        item.Checked = defaultCheckState;
                        item.SubItems[2].Name = VariableResources.Fja_ID;
                        form.splvFabJobExport.ListView.Items.Add(item);
                    }
                }
            }
            if (form.splvFabJobExport.ListView.Items.Count > 0)
                form.tiFabJobExport.Visible = true;
            else
                form.tiFabJobExport.Visible = false;
        }

        /// <summary>
        /// Rebuilds the nesting rows from the process's nestings. Options is disabled because the
        /// old selection is gone.
        /// </summary>
        private void fillListViewNesting()
        {
            Log.WriteLog(LogEventType.Start, "");

            fillingNesting = true;
            form.splvNesting.ListView.Items.Clear();
            form.btnOptions.Enabled = false;

            if (exportToProductionProcess != null)
            {
                if (exportToProductionProcess.BradavanNestings != null && exportToProductionProcess.BradavanNestings.Count > 0)
                {
                    foreach (NestingInfo n in exportToProductionProcess.BradavanNestings)
                    {
                        ListViewItem item = new ListViewItem(new string[] { n.NestingStatusLabel, n.NestingId.ToString() });
                        item.Checked = defaultCheckState;
                        item.SubItems[1].Name = VariableResources.Nst_ID;
                        form.splvNesting.ListView.Items.Add(item);
                    }
                }
            }

            fillingNesting = false;

            // The workstation export tab is shown or hidden by the number of nesting rows, not by
            // the number of export rows.
            if (form.splvNesting.ListView.Items.Count > 0)
                form.tiWsExport.Visible = true;
            else
                form.tiWsExport.Visible = false;
        }

        /// <summary>
        /// Rebuilds the export rows for the checked nestings while keeping earlier choices. A new
        /// row gets defaultCheckState when the list was empty, its workstation was not listed
        /// before, or some row of that workstation was checked. If ws 3 was checked and ws 4
        /// unchecked, rebuilding with ws 3, 4 and 5 leaves only 4 unchecked.
        /// </summary>
        void fillListViewExport()
        {
            Log.WriteLog(LogEventType.Start, "");
            if (!fillingNesting)
            {
                bool exportListViewEmpty = form.splvExport.ListView.Items.Count == 0;
                List<int> allWsToExport = new List<int>();
                List<int> allWsUnToExport = new List<int>();
                List<int> nestingSelected = new List<int>();
                List<int> allWsInNesting = new List<int>();                  

                // Snapshot the old rows before clearing them; these lists drive the check rule
                // applied below.
                if (!exportListViewEmpty)
                {
                    foreach (ListViewItem item in form.splvExport.ListView.Items)
                    {
                        allWsInNesting.Add(item.SubItems[VariableResources.Wrk_ID].Text.ToInt32(0));

                        if (item.Checked)
                        {
                            if (allWsToExport.IndexOf(item.SubItems[VariableResources.Wrk_ID].Text.ToInt32(0)) == -1)
                                allWsToExport.Add(item.SubItems[VariableResources.Wrk_ID].Text.ToInt32(0));
                        }
                    }
                    // The comment box is hidden because the rows that could have shown it are
                    // about to be removed.
                    form.lblComments.Visible = false;
                    form.tbComments.Visible = false;
                    form.splvExport.ListView.Items.Clear();
                }

                foreach (ListViewItem item in form.splvNesting.ListView.Items)
                {
                    if (item.Checked)
                    {
                        nestingSelected.Add(item.SubItems[VariableResources.Nst_ID].Text.ToInt32(0));
                    }
                }

                if (exportToProductionProcess != null)
                {
                    // With no nesting checked, the list stays empty, so the next rebuild counts as
                    // empty and checks every row by default again.
                    if (nestingSelected.Count > 0)
                    {
                        // Rows are then built from DicWsExports as it stands after this call.
                        exportToProductionProcess.LoadWsExports(nestingSelected, subContract);

                        foreach (var wsLink in exportToProductionProcess.DicWsExports)
                        {
                            int wrkID = wsLink.Key;

                            foreach (var lnk in wsLink.Value)
                            {
                                // Column order matters: index 2 is the link id read by the
                                // selection handler and Currentlink, index 3 the workstation id,
                                // and index 4 the directory used by the right-click handler.
                                ListViewItem item = new ListViewItem(new string[] { lnk.WsName.ToTrimmedString(), lnk.LinkName.ToTrimmedString(), lnk.LinkId.ToString(), wrkID.ToString(), lnk.LinkDirectory.ToTrimmedString() });
                                if (exportListViewEmpty || allWsInNesting.IndexOf(wrkID) < 0 || allWsToExport.IndexOf(wrkID) >= 0)
                                {
                                    item.Checked = defaultCheckState;
                                }
                                // The LinkInfo tag is what SplvExport_ItemChecked and
                                // ExportSubContractInfo read to find sub-contracted links.
                                item.Tag = lnk;
                                item.SubItems[2].Name = VariableResources.Lnk_ID;
                                item.SubItems[3].Name = VariableResources.Wrk_ID;
                                form.splvExport.ListView.Items.Add(item);
                            }
                        }
                    }                    
                }
                form.tsExport.SelectedTab = form.tiWsExport;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(form.btnCancel);
            (Form as Form).DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clearing the caches makes NestingSelected and ExportSelected rebuild from the final
        /// check states when callers read them after the dialog closes.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(form.btnOK);
            (Form as Form).DialogResult = DialogResult.OK;
            nestings = null;
            exportWorkstations = null;
        }

        private void SplvNesting_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            Log.WriteLog(LogEventType.Start, "");
            fillListViewExport();
        }

        /// <summary>
        /// Enables Options only for a single selected row that has a link id matching a project
        /// export link. A matched link without an ILinkExport object still enables Options, and
        /// BtnOptions_Click then uses the DLL configuration path.
        /// </summary>
        private void SplvExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Start, "");

            bool ectFovEnabled = false;
            if (form.splvExport.ListView.SelectedItems.Count == 1 && form.splvExport.ListView.SelectedItems[0] != null && !string.IsNullOrWhiteSpace(form.splvExport.ListView.SelectedItems[0].SubItems[2].Text) && exportToProductionProcess != null)
            {
                currentLink = exportToProductionProcess.ProjectExportLinks.FirstOrDefault(Currentlink);
                if (currentLink != null)
                {
                    currentLinkObject = LinkHelper.GetLinkExport(currentLink);
                    if (currentLinkObject != null)
                    {
                        ectFovEnabled = currentLinkObject.HasOptions;
                    }
                    else
                    {
                        ectFovEnabled = true;
                    }
                }
            }
            else
            {
                currentLink = null;
                currentLinkObject = null;
            }

            form.btnOptions.Enabled = ectFovEnabled;
        }

        /// <summary>
        /// Checking a tagged row may show the comment box. Unchecking any row, or checking an
        /// untagged one, hides it.
        /// </summary>
        private void SplvExport_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                if (e.Item.Tag != null)
                {
                    LoadComment(e.Item.Tag as LinkInfo);
                    return;
                }
            }
            form.lblComments.Visible = false;
            form.tbComments.Visible = false;
        }
        /// <summary>
        /// Rebuilds the identity from the subitem Names set in fillListViewExportSubContactors. A
        /// check adds it, and an uncheck removes the first entry matching both ids.
        /// </summary>
        private void SplvExport_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SubContractorExport subContractorExport = new SubContractorExport
            {
                SubcontractorID = e.Item.SubItems[0].Name.ToInt32(),
                SubcontractorName = e.Item.SubItems[0].Text,
                ExportID = e.Item.SubItems[1].Name.ToInt32()
            };
            if (e.Item.Checked)
            {
                SelectedSubcontractorExport.Add(subContractorExport);
            }
            else
            {
                SubContractorExport checkedItem = SelectedSubcontractorExport.Where(m => { return m.SubcontractorID == subContractorExport.SubcontractorID && m.ExportID == subContractorExport.ExportID; }).FirstOrDefault();
                if (checkedItem != default)
                {
                    SelectedSubcontractorExport.Remove(checkedItem);
                }
            }
        }
        /// <summary>
        /// This only ever shows the comment controls; hiding is left to the callers. Refresh
        /// redraws the bar so the newly visible controls appear.
        /// </summary>
        private void LoadComment(LinkInfo arg)
        {
            if (arg != null && arg.SubContractingCpyId > 0)
            {
                form.lblComments.Visible = true;
                form.tbComments.Visible = true;
                form.barSpExport.Refresh();
            }
        }
        /// <summary>
        /// Same as the workstation handler, except that a matched link with no ILinkExport object
        /// leaves Options disabled.
        /// </summary>
        private void SplvFabJobExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Start, "");

            bool ectFovEnabled = false;
            if (form.splvFabJobExport.ListView.SelectedItems.Count == 1 && form.splvFabJobExport.ListView.SelectedItems[0] != null && !string.IsNullOrWhiteSpace(form.splvFabJobExport.ListView.SelectedItems[0].SubItems[2].Text) && exportToProductionProcess != null)
            {
                currentLink = exportToProductionProcess.FabricationJobExportLinks.FirstOrDefault(FabricationJobLink);
                if (currentLink != null)
                {
                    currentLinkObject = LinkHelper.GetLinkExport(currentLink);
                    if (currentLinkObject != null)
                        ectFovEnabled = currentLinkObject.HasOptions;
                }
            }
            else
            {
                currentLink = null;
                currentLinkObject = null;
            }

            form.btnOptions.Enabled = ectFovEnabled;
        }

        /// <summary>
        /// There are two paths. A link object restores its options from LNK_OPT, shows its dialog
        /// and writes them back only on OK. Otherwise the link's DLL configuration edits the XML,
        /// which is written back and saved only when the row changed.
        /// </summary>
        private void BtnOptions_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(form.btnOptions);
            // Leaves when there is no link object and either the export list does not have exactly
            // one selected row or no link is current.
            if ((form.splvExport.ListView.SelectedItems.Count != 1 || currentLink == null) && currentLinkObject == null)
                return;
            try
            {
                if (currentLinkObject != null)
                {
                    string options = System.Convert.ToString(currentLink.LNK_OPT);
                    currentLinkObject.DeserializeOptions(options);
                    if (currentLinkObject.ShowDialogOptions() == DialogResult.OK)
                    {
                        currentLink.LNK_OPT = currentLinkObject.SerializeOptions();
                    }
                    else
                        return;
                }
                else
                {
                    XmlDocument xmlDoc = XmlHelper.GetXmlDocument(currentLink.LNK_OPT.ToString());
                    DllFile.GetDllFile(System.IO.Path.Combine(Variables.InterfaceFolder, currentLink.LNK_DLL.ToString()), null).OpenConfig(xmlDoc, currentLink.LNK_TYP.ToEnumType<DllFileType>(), currentLink.LNK_NAM.ToString(), currentLink.CPY_ID.ToInt32(0));
                    currentLink.LNK_OPT = XmlHelper.SetXmlDocument(xmlDoc);
                    if (currentLink.State != DataRowState.Unchanged)
                    {
                        currentLink.Table.FactorySave(true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
            finally
            {
                // A disposable link object is replaced by a fresh one from the same row, so the
                // next Options click does not use a disposed instance.
                if (currentLinkObject is IDisposable disposableLinkObject)
                {
                    disposableLinkObject.Dispose();
                    currentLinkObject = LinkHelper.GetLinkExport(currentLink);
                }
            }
        }

        /// <summary>
        /// Switching tabs recomputes the Options state from the visible tab's list. Both handlers
        /// ignore the null EventArgs.
        /// </summary>
        private void TsExport_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            Log.WriteLog(LogEventType.Start, "");

            if (form.tsExport.SelectedTab == form.tiWsExport)
            {
                SplvExport_SelectedIndexChanged(sender, null);
            }
            else
            {
                SplvFabJobExport_SelectedIndexChanged(sender, null);
            }
        }

        /// <summary>
        /// Opens the captured directory in the shell only when it still exists. openLocationItem is
        /// cleared afterwards, so each open needs a fresh right-click.
        /// </summary>
        private void BtnOpenLocation_Click(object sender, EventArgs e)
        {
            if (openLocationItem != null)
            {
                if (openLocationItem.Item != null)
                {
                    if (!string.IsNullOrWhiteSpace(directoryOpenLocation))
                    {
                        if (System.IO.Directory.Exists(directoryOpenLocation))
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(StringFunctions.AddSlashToDirectory(directoryOpenLocation)) { UseShellExecute = true });
                        }
                    }
                }
            }

            openLocationItem = null;
        }

        /// <summary>
        /// Column 2 of a sub-contractor row holds the directory built in
        /// fillListViewExportSubContactors.
        /// </summary>
        private void ListView_MouseClick_open_folder(object sender, MouseEventArgs e)
        {
            ListView_MouseClick(sender, e, 2);
        }

        /// <summary>
        /// Column 4 of a workstation export row holds the link directory.
        /// </summary>
        private void ListView_MouseClick(object sender, MouseEventArgs e)
        {
            ListView_MouseClick(sender, e, 4);
        }

        /// <summary>
        /// Column 1 of a fabrication-job row holds the link directory.
        /// </summary>
        private void ListView_MouseClick_fabrication_job_location(object sender, MouseEventArgs e)
        {
            ListView_MouseClick(sender, e, 1);
        }

        /// <summary>
        /// On a right-click over a row with a non-blank path at pathIndex, it stores the hit and
        /// the path and pops up the menu at the screen cursor position. Other clicks change
        /// nothing.
        /// </summary>
        private void ListView_MouseClick(object sender, MouseEventArgs e, int pathIndex)
        {
            if (e.Button == MouseButtons.Right)
            {
                var targetListView = sender as SpListViewInternal;

                if (targetListView != null)
                {
                    openLocationItem = targetListView.HitTest(e.Location);
                    if (openLocationItem != null && openLocationItem.Item != null && openLocationItem.Item.SubItems.Count > pathIndex)
                    {
                        if (!string.IsNullOrWhiteSpace(openLocationItem.Item.SubItems[pathIndex].Text))
                        {
                            directoryOpenLocation = openLocationItem.Item.SubItems[pathIndex].Text;
                            form.btnCmbExport.Popup(Control.MousePosition);
                        }
                    }
                }
            }
        }
        #endregion

        #region Stastic

        /// <summary>
        /// For each selected nesting, it asks whether its status needs updating given the selected
        /// export links, then updates it. Both lists are lazy caches, so calling after OK uses the
        /// final check states.
        /// </summary>
        private static void UpdateNestingToProduction(FormExportProductionManager form)
        {
            Log.WriteLog(LogEventType.Start, "");

            foreach (int i in form.NestingSelected)
            {
                if (Nesting_Factory.NestingNeedUpdateStatus(i, form.ExportSelected))
                    Nesting_Factory.UpdateNestingToProduction(i);
            }
        }
        #endregion

        /// <summary>
        /// Match predicate for the export list. It assumes exactly one selected row, which the
        /// caller's guard ensures.
        /// </summary>
        bool Currentlink(Link_Row a)
        {
            return a.LNK_ID.ToInt32(0) == form.splvExport.ListView.SelectedItems[0].SubItems[2].Text.ToInt32(0);
        }

        /// <summary>
        /// Match predicate for the fabrication-job list. It compares LNK_ID with column 2 of the
        /// single selected row.
        /// </summary>
        bool FabricationJobLink(Link_Row a)
        {
            return a.LNK_ID.ToInt32(0) == form.splvFabJobExport.ListView.SelectedItems[0].SubItems[2].Text.ToInt32(0);
        }
    }
}
