/*
 * Edits one dashboard record and the gadgets linked to it, in a form with two list views: every
 * gadget on the left, the dashboard's chosen gadgets on the right. New or Open loads the dashboard
 * table, its current row and its link table, then AfterOpenAndNew loads all gadgets, binds the
 * row, registers both tables for saving and fills the lists. Adding a gadget creates a link row
 * and a list item tagged with it, and removing one drops both. When a new dashboard row is
 * inserted, a handler copies its id into every link row, so links made before the first save point
 * to it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Analysis.Dashboard;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Analysis.Gadget;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis
{
    public class FormDashboardManager : FormStandardManager<FormDashboard>
    {
        /// <summary>
        /// Dashboard table, loaded by id -1 in New or by the form key in Open. Its insert event is
        /// subscribed only in New and unsubscribed in BeforeClose.
        /// </summary>
        private Dashboard_Table _dashboards;
        /// <summary>
        /// Current dashboard row, bound to the form's binding source; Cancel replaces it when it
        /// has become detached.
        /// </summary>
        private Dashboard_Row _dashboard;
        /// <summary>
        /// Every gadget, loaded in AfterOpenAndNew; it fills the left list and is searched by
        /// GAD_ID when rebuilding the right list.
        /// </summary>
        private Gadget_Table _gadgets;
        /// <summary>
        /// Link rows between this dashboard and its gadgets; each one is the Tag of one item in
        /// lvCurrentGadget.
        /// </summary>
        private DashboardGadget_Table _dashboardGadgets;

        #region Constructor

        public FormDashboardManager()
        {
            ChampObligatoire(new Control[] {
                Form.tbDashNam
            });

            LockStandard = new LockStandard(Name, "plm_dashboard_gadget");
            // The 31-character limit matches the truncation applied to the initial name in New.
            Form.tbDashNam.MaxLength = 31;
            Form.tbDashCom.MaxLength = 31;
        }

        #endregion

        #region Base methods

        /// <summary>
        ///     Method executed to obtain the data
        /// </summary>
        protected override void New(string nom)
        {
            _dashboards = Dashboard_Factory.GetById(-1);

            if (nom != null)
            {
                // A longer name keeps only its first 31 characters, so a 40-character name becomes
                // its first 31; a null name is left as null.
                if (nom.Length > 31)
                    nom = nom.Substring(0, 31);
            }

            // Subscribed only for a new dashboard, because only a new row gets its id from the
            // database insert.
            _dashboards.OnAfterInsertRowInDatabase += RowDashboard_OnAfterInsertRowInDatabase;
            _dashboard = new Dashboard_Row(_dashboards.GetTable())
            {
                DSH_NAM = nom
            };
            _dashboards.NewRow(_dashboard);

            _dashboardGadgets = DashboardGadget_Factory.GetById(-1);
        }

        /// <summary>
        ///     Method executed to obtain the data
        /// </summary>
        protected override void Open(string key)
        {
            // A key that does not convert to an integer becomes -1. The lock key is then taken
            // from the loaded row's id.
            _dashboards = Dashboard_Factory.GetById(key.ToInt32(-1));
            _dashboard = _dashboards.GetFirst();
            LockStandard.Key = LockKey.Key(_dashboard.DSH_ID.ToString());

            _dashboardGadgets = DashboardGadget_Factory.GetDashboardGadgetTable(key.ToInt32(-1));
        }

        /// <summary>
        ///     Method executed to obtain the data
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            _gadgets = Gadget_Factory.GetAll();

            Form.dashboardRowBindingSource.DataSource = _dashboard;
            // Both tables are registered, so a single save writes the dashboard and its links
            // together.
            SpDatabase.Add(_dashboards);

            SpDatabase.Add(_dashboardGadgets);
            ReloadList();
        }

        protected override void Delete(CancelEventArgs e)
        {
            // The link rows are deleted before the dashboard row they refer to.
            _dashboardGadgets.Delete(false);
            _dashboards.DeleteRowCourant();
        }

        protected override void AfterSave()
        {
            // During creation the id exists only once the row is inserted, so the lock key can be
            // set only after the save.
            if (bEnCreation)
                LockStandard.Key = LockKey.Key(_dashboard.DSH_ID.ToString());
        }

        /// <summary>
        ///     Method to executed on close.
        /// </summary>
        protected override void BeforeClose()
        {
            if (_dashboards != null)
                _dashboards.OnAfterInsertRowInDatabase -= RowDashboard_OnAfterInsertRowInDatabase; 
            
            if (_dashboard != null)
            {
                // A return value is built only for a row that is neither Detached nor Added, so a
                // dashboard that was never saved returns nothing.
                if (_dashboard.State != DataRowState.Detached && _dashboard.State != DataRowState.Added)
                    Retour = new FormRetour(_dashboard.DSH_ID.ToString(), _dashboard.DSH_NAM.ToString());
            }

            base.BeforeClose();
        }

        protected override void Cancel()
        {
            // When the current row is detached, the first row of the table is taken and bound
            // again; the lists are then rebuilt from the tables.
            if (_dashboard.State == DataRowState.Detached)
            {
                _dashboard = _dashboards.GetFirst();
                Form.dashboardRowBindingSource.DataSource = _dashboard;
            }
            ReloadList();
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Focus returns false while the control cannot take focus yet; setting ActiveControl
            // focuses it once it can.
            if (!Form.tbDashNam.Focus())
                Form.ActiveControl = Form.tbDashNam;

            Form.tsGeneral.SelectedTab = Form.tiGeneral;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnAdd.Click += _btnAdd_Click;
            Form.btnRemove.Click += _btnRemove_Click;
            Form.lvGadget.MouseDoubleClick += _lvGadget_MouseDoubleClick;
            Form.lvGadget.ItemSelectionChanged += _lvGadget_ItemSelectionChanged;
            Form.lvCurrentGadget.ItemSelectionChanged += _lvCurrentGadget_ItemSelectionChanged;
            Form.lvCurrentGadget.KeyDown += _lvCurrentGadget_KeyDown;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnAdd.Click -= _btnAdd_Click;
            Form.btnRemove.Click -= _btnRemove_Click;
            Form.lvGadget.MouseDoubleClick -= _lvGadget_MouseDoubleClick;
            Form.lvGadget.ItemSelectionChanged -= _lvGadget_ItemSelectionChanged;
            Form.lvCurrentGadget.ItemSelectionChanged -= _lvCurrentGadget_ItemSelectionChanged;
            Form.lvCurrentGadget.KeyDown -= _lvCurrentGadget_KeyDown;
        }

        private void RowDashboard_OnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            // Link rows added before the first save carry the row's old DSH_ID; each one is
            // overwritten with the id just assigned, so they refer to the stored dashboard.
            for (int i = 0; i < _dashboardGadgets.Count; i++)
                _dashboardGadgets[i].DSH_ID = _dashboard.DSH_ID;
        }

        #endregion

        #region ListView

        private void _lvGadget_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click acts, and never while the form is write-locked.
            if (e.Button != MouseButtons.Left || Verrou == Verrou.BloqueEnEcriture)
                return;

            ListViewItem hitItem = Form.lvGadget.GetItemAt(e.X, e.Y);
            if (hitItem != null)
                AddToListView(hitItem);
        }

        private void _lvCurrentGadget_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Remove is enabled only when an item is selected and the form is not write-locked.
            Form.btnRemove.Enabled = Form.lvCurrentGadget.SelectedItems.Count > 0 && Verrou != Verrou.BloqueEnEcriture;
        }

        private void _lvCurrentGadget_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Delete || Verrou == Verrou.BloqueEnEcriture)
                return;

            RemoveFromListView();
        }

        private void _lvGadget_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Add follows the same rule for the list of all gadgets.
            Form.btnAdd.Enabled = Form.lvGadget.SelectedItems.Count > 0 && Verrou != Verrou.BloqueEnEcriture;
        }

        private void _btnRemove_Click(object sender, EventArgs e)
        {
            RemoveFromListView();
        }

        private void _btnAdd_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in Form.lvGadget.SelectedItems)
                AddToListView(listViewItem);
        }

        private void AddToListView(ListViewItem hitItem)
        {
            if (hitItem == null)
                throw new ArgumentNullException();

            // Only items of the gadget list are accepted, and only those whose Tag is a
            // Gadget_Row.
            if (!Form.lvGadget.Items.Contains(hitItem))
                return;

            if (!(hitItem.Tag is Gadget_Row gadget))
                return;

            // The link takes the current DSH_ID; for a new dashboard this is updated by the insert
            // handler.
            var dashboardGadget = new DashboardGadget_Row(_dashboardGadgets.GetTable())
            {
                DSH_ID = _dashboard.DSH_ID
            };

            dashboardGadget.GAD_ID = gadget.GAD_ID;

            _dashboardGadgets.NewRow(dashboardGadget);

            AddListViewItem(Form.lvCurrentGadget, gadget, dashboardGadget);
        }
        private void RemoveFromListView()
        {
            // The loop runs backwards because removing an item from the list also removes it from
            // SelectedItems, which shifts the later indexes.
            for (int i = Form.lvCurrentGadget.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem listViewItem = Form.lvCurrentGadget.SelectedItems[i];
                if (listViewItem.Tag is DashboardGadget_Row dashGadget)
                {
                    _dashboardGadgets.Remove(dashGadget);
                    Form.lvCurrentGadget.Items.Remove(listViewItem);
                }
            }
        }

        #endregion
        /// <summary>
        /// Both lists are cleared and rebuilt, so no item stays selected; both buttons are disabled
        /// to match.
        /// </summary>
        private void ReloadList()
        {
            Form.btnAdd.Enabled = false;

            Form.lvGadget.Groups.Clear();
            Form.lvGadget.Items.Clear();

            Form.btnRemove.Enabled = false;

            foreach (Gadget_Row gadget in _gadgets)
                AddListViewItem(Form.lvGadget, gadget);

            Form.lvCurrentGadget.Groups.Clear();
            Form.lvCurrentGadget.Items.Clear();

            foreach (DashboardGadget_Row dashGadget in _dashboardGadgets)
            {
                // Each link row is shown under the gadget whose primary key matches its GAD_ID.
                Gadget_Row gadget = _gadgets.FindPrimaryKey(dashGadget.GAD_ID);
                AddListViewItem(Form.lvCurrentGadget, gadget, dashGadget);
            }
        }
        private ListViewItem AddListViewItem(ListView listView, Gadget_Row gadget, DashboardGadget_Row dashGadget = null)
        {
            // Items are grouped by the translated category; a gadget with a null or DBNull
            // category goes in the group keyed by an empty string.
            string gadNam = gadget.GAD_NAM.ToString().Trim();

            string gadCat = "";

            if (!CompareFunctions.NullOrDbNull(gadget.GAD_CAT))
                gadCat = Traduction.TradWord(gadget.GAD_CAT.ToString().Trim());

            // The group is looked up by its key, which returns null when no group has that key, so
            // each category is created once per list.
            var group = listView.Groups[gadCat];
            if (group == null)
            {
                group = new ListViewGroup(gadCat, gadCat);
                listView.Groups.Add(group);
            }

            // GAD_TYP becomes the image index, or -1 when it cannot be converted.
            var listviewitem = new ListViewItem(group)
            {
                ImageIndex = gadget.GAD_TYP.ToInt32(-1),
                Text = gadNam,
                Name = gadNam
            };

            // The Tag tells the two lists apart: a link row in the dashboard list, a gadget row in
            // the list of all gadgets. AddToListView and RemoveFromListView rely on this.
            if (dashGadget != null) 
                listviewitem.Tag = dashGadget;
            else
                listviewitem.Tag = gadget;

            listView.Items.Add(listviewitem);

            return listviewitem;
        }
    }
}
