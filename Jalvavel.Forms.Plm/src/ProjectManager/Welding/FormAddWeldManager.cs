/*
 * Drives the add-weld dialog, in which two combo boxes offer the same parts from the welding view
 * table, and choosing a part in one hides it from the other so the same item is not offered in
 * both. The constructor builds one shared list of item_element wrappers, headed by an empty
 * placeholder with Id 0, and gives each combo its own filterable_list_adapter filled from it. Each
 * selection-change handler filters the opposite combo's adapter under a re-entrancy flag and then
 * re-evaluates the OK button. The OK button's enabled state also gates the KeyriId1 and KeyriId2
 * results.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using WeldingView = NormeLin.Plm.WeldingView;
using KeyAss_Item = NormeLin.Plm.KeyAss_Item;
using Part = NormeLin.Plm.Part;

namespace Jalvavel.Forms.Plm.ProjectManager.Welding
{
    public sealed class FormAddWeldManager : FormBaseDialogManager<FormAddWeld>
    {
        #region Attributes
        private WeldingView.IWeldingViewTable viewTable;
        /// <summary>
        /// Master list shared by both adapters, with the placeholder at index 0; the adapters
        /// compare entries by reference, so both must hold these same instances.
        /// </summary>
        private BindingList<FormAddWeldManager.item_element> listBound = new BindingList<item_element>();
        private FormAddWeldManager.filterable_list_adapter list1;
        private FormAddWeldManager.filterable_list_adapter list2;
        /// <summary>
        /// Set while one handler filters the other combo's list, so any SelectedValueChanged that
        /// this filtering raises on the other combo does not filter back in turn.
        /// </summary>
        private bool handlingEvents;
        #endregion
        #region Accessors
        /// <summary>
        /// Yields 0 unless OK is enabled, and UpdateButton enables OK only when both selections
        /// have an Id above 0.
        /// </summary>
        public int KeyriId1 => Form.btnOk.Enabled == false ? 0 : ((FormAddWeldManager.item_element)Form.cbPart1.SelectedItem).Id;
        public int KeyriId2 => Form.btnOk.Enabled == false ? 0 : ((FormAddWeldManager.item_element)Form.cbPart2.SelectedItem).Id;
        #endregion

        #region Builders
        public FormAddWeldManager(WeldingView.IWeldingViewTable weldingViewTable)
        {
            viewTable = weldingViewTable;
            // The placeholder has no item, so its Id is 0 and its Name is empty; it goes first to
            // give each combo an empty choice, and Filter treats it as no filter.
            FormAddWeldManager.item_element value = new item_element(null);
            listBound.Add(value);
            foreach (var item in viewTable.GetItems())
            {
                var item2 = new item_element(item);
                listBound.Add(item2);
            }
            // Each combo gets its own adapter because each list is filtered independently of the
            // other.
            list1 = new FormAddWeldManager.filterable_list_adapter(listBound);
            list2 = new FormAddWeldManager.filterable_list_adapter(listBound);
            Form.cbPart1.ValueMember = "Id";
            Form.cbPart1.DisplayMember = "Name";
            Form.cbPart1.DataSource = list1;
            Form.cbPart2.ValueMember = "Id";
            Form.cbPart2.DisplayMember = "Name";
            Form.cbPart2.DataSource = list2;
            // Sets the initial OK state from whatever the data binding selected.
            UpdateButton();
        }
        #endregion
        protected override void Trad()
        {
            base.Trad();
            // Adds a colon after the label text left by base.Trad.
            Form.lblPart1.Text = $"{Form.lblPart1.Text}:";
            Form.lblPart2.Text = $"{Form.lblPart2.Text}:";
            Form.Text = Traduction.TradWord(Form.Text);
        }
        #region Managers

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Every subscription here needs a matching removal in UnhandleEvents.
            Form.KeyDown += Form_KeyDown;
            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
            Form.cbPart1.SelectedValueChanged += cbPart1_SelectedValueChanged;
            Form.cbPart2.SelectedValueChanged += cbPart2_SelectedValueChanged;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= Form_KeyDown;
            Form.btnOk.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.cbPart1.SelectedValueChanged -= cbPart1_SelectedValueChanged;
            Form.cbPart2.SelectedValueChanged -= cbPart2_SelectedValueChanged;
        }


        /// <summary>
        /// Update of the OK button
        /// </summary>
        public void UpdateButton()
        {
            Form.btnOk.Enabled = Form.cbPart1.SelectedItem != null && ((item_element)Form.cbPart1.SelectedItem).Id > 0 &&
                Form.cbPart2.SelectedItem != null && ((item_element)Form.cbPart2.SelectedItem).Id > 0;
        }
        #endregion
        #region Events
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel click, so it is logged and sets DialogResult the same
            // way as the button.
            if (e.KeyCode == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // Setting DialogResult on a modal form closes it.
                Form.DialogResult = DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                Form.DialogResult = DialogResult.Cancel;
            }
            catch (System.Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void cbPart1_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (handlingEvents == false)
            {
                try
                {
                    handlingEvents = true;
                    // Hides the Part 1 choice from Part 2, and picking the placeholder restores
                    // the full list.
                    list2.Filter((item_element)Form.cbPart1.SelectedItem);
                }
                finally
                {
                    handlingEvents = false;
                }
            }
            // Runs even when the guard is set, so the button reflects every selection change.
            UpdateButton();
        }
        private void cbPart2_SelectedValueChanged(object sender, System.EventArgs e)
        {
            item_element selectedFictif;
            if (handlingEvents == false)
            {
                try
                {
                    handlingEvents = true;

                    // Refiltering list1 can move cbPart1's selection, so the selection is saved
                    // here and put back afterward.
                    selectedFictif = (item_element)Form.cbPart1.SelectedItem;
                    // List-change notifications are muted while items are removed and reinserted,
                    // and ResetBindings then refreshes the combo once.
                    list1.RaiseListChangedEvents = false;
                    list1.Filter((item_element)Form.cbPart2.SelectedItem);
                    list1.RaiseListChangedEvents = true;
                    list1.ResetBindings();
                    Form.cbPart1.SelectedItem = selectedFictif;
                }
                finally
                {
                    handlingEvents = false;
                }
            }
            UpdateButton();
        }


        #endregion
        #region Private Classes
        private class filterable_list_adapter : BindingList<FormAddWeldManager.item_element>
        {
            #region Attributes
            /// <summary>
            /// Holds the master list by reference rather than a copy, and its order is the order
            /// Filter restores.
            /// </summary>
            private IEnumerable<FormAddWeldManager.item_element> initialList;
            private FormAddWeldManager.item_element currentFilter;
            #endregion
            #region Builders
            public filterable_list_adapter(IEnumerable<FormAddWeldManager.item_element> initialList)
            {
                this.initialList = initialList;
                foreach (var item in this.initialList)
                    this.Add(item);
            }
            #endregion
            #region Methods
            public void Filter(FormAddWeldManager.item_element value)
            {
                int index;

                // The placeholder (Id 0) means no filter, so it is never removed from the list.
                if (value != null && value.Id == 0)
                    value = null;
                if (currentFilter != value)
                {
                    // Undoes the previous filter first: walking initialList with a running index
                    // reinserts each missing item at its original position. Example: master
                    // [placeholder, A, B, C] filtered on B gives [placeholder, A, C]; switching to
                    // C reinserts B at index 2 and then removes C, giving [placeholder, A, B].
                    if (currentFilter != null)
                    {
                        index = -1;
                        foreach (var item in initialList)
                        {
                            index++;
                            if (Contains(item) == false)
                                this.InsertItem(index, item);
                        }
                    }
                    currentFilter = value;
                    // Contains and Remove compare by reference, since item_element does not
                    // override Equals.
                    if (Contains(value))
                    {
                        Remove(value);
                    }
                }
            }
            #endregion
        }
        private class item_element
        {
            #region Attributes
            private KeyAss_Item.IItem item;
            private Part.Part_Row parent;
            #endregion
            #region Accessors
            /// <summary>
            /// Id 0 marks the placeholder, and UpdateButton requires an Id above 0 for a real
            /// choice.
            /// </summary>
            public int Id => item == null ? 0 : item.ID.ToInt32();
            /// <summary>
            /// Shown text is the parent part's trimmed name, a hyphen, then the instance number.
            /// </summary>
            public string Name => item == null ? string.Empty : $"{parent.PCE_NAM.ToString().Trim()}-{item.INSTANCE_NUMBER}";
            #endregion
            #region Constructors
            public item_element(KeyAss_Item.IItem item)
            {
                this.item = item;
                if (this.item != null)
                    parent = (Part.Part_Row)this.item.GetParentRow("parent");
            }
            #endregion
        }
        #endregion
    }
}
