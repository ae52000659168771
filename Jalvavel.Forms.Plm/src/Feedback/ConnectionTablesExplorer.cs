/*
 * Loads a set of data tables picked by the Mode flags, shows one tab per loaded table, and
 * displays the selected tab's table in the single shared tree list. The caller assigns SpDatabase
 * and Mode and then calls Initialize. InitializeDataEq fetches each flagged table, adds it to db,
 * hides the tabs of unflagged kinds and selects the first visible tab. From then on the tab
 * strip's SelectedTabChanging event calls ChangeDataGrid, which rebuilds the tree list's columns
 * and binds it to the table that belongs to the new tab.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.Feedback.FeedbackEquivAssembly;
using NormeLin.Plm.Feedback.FeedbackEquivDrawing;
using NormeLin.Plm.Feedback.FeedbackEquivEmployee;
using NormeLin.Plm.Feedback.FeedbackEquivMef;
using NormeLin.Plm.Feedback.FeedbackEquivPart;
using NormeLin.Plm.Feedback.FeedbackEquivProject;
using NormeLin.Plm.Feedback.FeedbackEquivTreatment;
using NormeLin.Plm.Feedback.FeedbackEquivWorkstation;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class ConnectionTablesExplorer : global::ValvoNia.UI.SpUserControl
    {
        // Fields
        private global::ValvoNia.Base.Enums.FbkConsolKind consolKindFmStep;
        /// <summary>
        /// Each table field stays null until InitializeDataEq loads it because its flag is set in
        /// Mode; ChangeDataGrid binds whichever field matches the chosen tab, so a field that was
        /// never loaded gives an empty grid.
        /// </summary>
        private FeedbackEquivWorkstation_Table dsfbkfoundEqWorkstation;
        
         private FeedbackEquivProject_Table dsfbkfoundEqProj;
        private FeedbackEquivDrawing_Table dsfbkfoundEqDrg;
        private FeedbackEquivAssembly_Table dsfbkfoundEqAssbly;
        private FeedbackEquivPart_Table dsfbkfoundEqItem;
        private NormeLin.Base.Profile_StrictView.Profile_StrictView_Table dsshrProfile;
        private NormeLin.Base.Material_StrictView.Material_StrictView_Table dsshrMaterial;
         private FeedbackEquivTreatment_Table dsfbkfoundEqTrtms;
        private FeedbackEquivEmployee_Table dsfbkfoundEqEmp;
        private FeedbackEquivMef_Table dsfbkfoundEqMef;
        /// <summary>
        /// Must be assigned before Initialize is called; while it is null InitializeDataEq loads
        /// nothing and leaves every tab's visibility unchanged.
        /// </summary>
        private SP_Database db;

        // Properties
        public SP_Database SpDatabase
        {
            get
            {
                return this.db;
            }
            set
            {
                this.db = value;
            }
        }

        /// <summary>
        /// Bit flags tested one by one in InitializeDataEq; a change has no effect until Initialize
        /// is called again.
        /// </summary>
        public global::ValvoNia.Base.Enums.FbkConsolKind Mode
        {
            get { return consolKindFmStep; }
            set { consolKindFmStep = value; }
        }

        // Methods
        public ConnectionTablesExplorer()
        {
            // Only builds the controls; no data is loaded until Initialize runs.
            this.InitializeComp();
        }

        /// <summary>
        /// Each call fetches fresh tables for the current Mode, replaces the matching fields and
        /// adds the new tables to db.
        /// </summary>
        public void Initialize()
        {
            this.InitializeDataEq();
        }
        /// <summary>
        /// The event carries the tab being switched to in e.NewTab, so the grid is rebuilt for that
        /// tab rather than for the one still selected.
        /// </summary>
        private void tabControl1_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            this.ChangeDataGrid(e.NewTab);
        }

        /// <summary>
        /// Every flag gets the same three steps: fetch its table, add it to db, then show its tab,
        /// or hide the tab when the flag is missing. The checks run in the same order as the tabs
        /// in the strip, so the tab selected at the end is the leftmost visible one.
        /// </summary>
        private void InitializeDataEq()
        {
            // Stays null when no flag is set or db is null; in that case the designer's initial
            // selection is kept.
            TabItem tabItemToSelect = null;
            if (this.db != null)
            {
                // A flag counts as set when ANDing it with Mode gives a nonzero result. For
                // example, a Mode holding Project and Part leaves only tabItem3 and tabItem6
                // visible, and tabItem3 is selected.
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Workstation) > 0)
                {
                    // Filtered to the current company's ID, as are all the other kinds except
                    // Profile and Material.
                    this.dsfbkfoundEqWorkstation = FeedbackEquivWorkstation_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqWorkstation);
                    this.tabItem2.Visible = true;
                    // Only the first matching kind fills this variable; later kinds keep it
                    // because it is no longer null.
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem2;
                    }
                }
                else
                {
                    // The tab is hidden but its table field keeps any value from an earlier
                    // Initialize call.
                    this.tabItem2.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Project) > 0)
                {
                    this.dsfbkfoundEqProj = FeedbackEquivProject_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqProj);
                    this.tabItem3.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem3;
                    }
                }
                else
                {
                    this.tabItem3.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Drawing) > 0)
                {
                    this.dsfbkfoundEqDrg = FeedbackEquivDrawing_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqDrg);
                    this.tabItem4.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem4;
                    }
                }
                else
                {
                    this.tabItem4.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Assembly) > 0)
                {
                    this.dsfbkfoundEqAssbly = FeedbackEquivAssembly_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqAssbly);
                    this.tabItem5.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem5;
                    }
                }
                else
                {
                    this.tabItem5.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Part) > 0)
                {
                    this.dsfbkfoundEqItem = FeedbackEquivPart_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqItem);
                    this.tabItem6.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem6;
                    }
                }
                else
                {
                    this.tabItem6.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Profile) > 0)
                {
                    // Profile and Material are loaded with GetAll and are not filtered by company.
                    this.dsshrProfile = NormeLin.Base.Profile_StrictView.Profile_StrictView_Factory.GetAll();
                    this.db.Add(this.dsshrProfile);
                    this.tabItem10.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem10;
                    }
                }
                else
                {
                    this.tabItem10.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Material) > 0)
                {
                    this.dsshrMaterial = NormeLin.Base.Material_StrictView.Material_StrictView_Factory.GetAll();
                    this.db.Add(this.dsshrMaterial);
                    this.tabItem11.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem11;
                    }
                }
                else
                {
                    this.tabItem11.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Treatment) > 0)
                {
                    this.dsfbkfoundEqTrtms = FeedbackEquivTreatment_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqTrtms);
                    this.tabItem12.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem12;
                    }
                }
                else
                {
                    this.tabItem12.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Employee) > 0)
                {
                    this.dsfbkfoundEqEmp = FeedbackEquivEmployee_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqEmp);
                    this.tabItem7.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem7;
                    }
                }
                else
                {
                    this.tabItem7.Visible = false;
                }
                if ((consolKindFmStep & global::ValvoNia.Base.Enums.FbkConsolKind.Mef) > 0)
                {
                    this.dsfbkfoundEqMef = FeedbackEquivMef_Factory.GetValidatedByCpyId(CurrentCompany.ID);
                    this.db.Add(this.dsfbkfoundEqMef);
                    this.tabItem1.Visible = true;
                    if (tabItemToSelect == null)
                    {
                        tabItemToSelect = this.tabItem1;
                    }
                }
                else
                {
                    this.tabItem1.Visible = false;
                }
            }
            // The grid gets its columns and data only through the SelectedTabChanging handler, so
            // nothing is bound unless a tab change is signalled.
            if (tabItemToSelect != null)
            {
                this.tabControl1.SelectedTab = tabItemToSelect;
            }
        }


        /// <summary>
        /// Resets the tree list, then compares the given tab with each tab field in turn. The first
        /// match adds three display members and binds that tab's table. In every branch the first
        /// two members are visible with the default editor, and the third is hidden and uses the
        /// same member and the same code header for all tabs. A tab that matches no branch leaves
        /// the list empty and unbound.
        /// </summary>
        private void ChangeDataGrid(TabItem tabs)
        {
            // These three header texts are shared by every branch; only the bound members change
            // from tab to tab.
            string gridColumn = apLad.faa(11502, 2562);
            string lvColumn = apLad.faa(5451, 5875);
            string code = apLad.faa(23804, 4732);
            // The old source is cleared before the columns and display members are removed, so the
            // list never shows the old table through the new column set.
            this.dtlShared.DataSource = null;
            this.dtlShared.Columns.Clear();
            this.dtlShared.DisplayMembersExList.Clear();
            if (tabs == this.tabItem2)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(19798, 2623), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(25120, 829), lvColumn, true, DataTreeListEditorType.Default));
                // The third display member is the same in every branch and is marked hidden, so
                // the grid shows two columns per tab.
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                // The data source is set only after all display members are in the list, so the
                // tree builds its columns from the full set. The method returns here so that the
                // later comparisons are skipped.
                this.dtlShared.DataSource = this.dsfbkfoundEqWorkstation;
                return;
            }
            if (tabs == this.tabItem3)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(19206, 2879), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(25120, 829), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsfbkfoundEqProj;
                return;
            }
            if (tabs == this.tabItem4)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(4297, 2617), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(16276, 483), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsfbkfoundEqDrg;
                return;
            }
            if (tabs == this.tabItem5)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(25168, 4777), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(15335, 1623), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsfbkfoundEqAssbly;
                return;
            }
            if (tabs == this.tabItem6)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(4069, 2548), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(24015, 890), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsfbkfoundEqItem;
                return;
            }
            if (tabs == this.tabItem10)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(10966, 2432), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(12037, 1630), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsshrProfile;
                return;
            }
            if (tabs == this.tabItem11)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(14996, 1209), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(7155, 763), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsshrMaterial;
                return;
            }
            if (tabs == this.tabItem12)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(13627, 3771), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(2762, 3003), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsfbkfoundEqTrtms;
                return;
            }
            if (tabs == this.tabItem7)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(22187, 450), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(25793, 238), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                this.dtlShared.DataSource = this.dsfbkfoundEqEmp;
                return;
            }
            if (tabs == this.tabItem1)
            {
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(12094, 3715), gridColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(13203, 2813), lvColumn, true, DataTreeListEditorType.Default));
                this.dtlShared.DisplayMembersExList.Add(new DisplayMembersEx(apLad.faa(1042, 603), code, false, DataTreeListEditorType.Hide));
                // The last branch needs no return, because the method ends right after it.
                this.dtlShared.DataSource = this.dsfbkfoundEqMef;
            }
        }
    }
}
