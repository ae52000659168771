/*
 * Edits one gadget record together with three child collections (filters, values and regroups),
 * each picked from a definition table through a pair of list views, one of available entries and
 * one of current ones. New or Open fills the gadget table, its row and the three child tables,
 * then AfterOpenAndNew loads the definition tables, registers the tables with SpDatabase, binds
 * the row and sets isLoaded. FormVisible and Cancel rebuild every list pair from the tables.
 * Moving an item by button or by drag and drop creates or removes the matching child row.
 * BeforeSave checks the filter, comparison and regroup rules and cancels the save on failure, and
 * OnGadgetInserted writes the new gadget id into the child rows.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Analysis.Gadget;
using NormeLin.Plm.Analysis.GadgetFilter;
using NormeLin.Plm.Analysis.GadgetFilterDef;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetRegroupDef;
using NormeLin.Plm.Analysis.GadgetValues;
using NormeLin.Plm.Analysis.GadgetValuesDef;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Processes.Plm.Analysis;
using System;

namespace Jalvavel.Forms.Plm.Analysis
{
    public class FormGadgetManager: FormStandardManager<FormGadget>
    {
        /// <summary>
        /// The type combo's SelectedIndex is used directly as an index into this collection, so its
        /// order must match the items bound to the combo.
        /// </summary>
        private ValvoNia.Base.TradCombos.GadgetTypeCollection gadgetTypes;
        private ValvoNia.Base.TradCombos.GadgetComparisonCollection gadgetComparisons;
        /// <summary>
        /// The three definition tables are loaded in full in AfterOpenAndNew; each definition row
        /// becomes one list item, either available or current.
        /// </summary>
        private NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Table gadgetValuesDefs;
        private NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Table gadgetFilterDefs;
        private NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Table gadgetRegroupDefs;
        /// <summary>
        /// Holds the single gadget row being edited; New creates it and Open takes the table's
        /// first row.
        /// </summary>
        private NormeLin.Plm.Analysis.Gadget.Gadget_Table gadgetTable;
        private NormeLin.Plm.Analysis.Gadget.Gadget_Row gadgetRow;
        /// <summary>
        /// The child tables gain a row when an item moves to a current list and lose it when the
        /// item moves back.
        /// </summary>
        private NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Table gadgetValues;
        private NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Table gadgetFilters;
        private NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Table gadgetRegroups;
        /// <summary>
        /// Set true in AfterOpenAndNew once the row is bound and reset in BeforeClose; while false,
        /// a change of the type combo does not recompute the comparison state.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// The comparison combo starts disabled; only UpdateComparisonState enables it, once the
        /// type and the current filters allow a comparison.
        /// </summary>
        public FormGadgetManager()
        {
            this.gadgetTypes = ValvoNia.Base.TradCombos.GadgetTypeCollection.GetAll();
            this.gadgetComparisons = ValvoNia.Base.TradCombos.GadgetComparisonCollection.GetAll();
            this.form.gadgetTypeCollectionBindingSource.DataSource = (object)this.gadgetTypes;
            this.form.gadgetComparisonCollectionBindingSource.DataSource = (object)this.gadgetComparisons;
            this.form.cbComparison.Enabled = false;
            this.ChampObligatoire(new System.Windows.Forms.Control[1]
            {
        (System.Windows.Forms.Control) this.form.tbGadNam
            });
            // The lock gets no key here; Open sets it from the loaded row, and AfterSave sets it
            // after the first save of a new gadget.
            this.LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, "Gadget");
        }

        protected override void New(string nom)
        {
            // For a new gadget every table is fetched with the id -1 instead of a stored key, and
            // the new rows are then added to those tables.
            this.gadgetTable = NormeLin.Plm.Analysis.Gadget.Gadget_Factory.GetById(-1);
            this.gadgetRow = new NormeLin.Plm.Analysis.Gadget.Gadget_Row((System.Data.DataTable)((NormeLin.Table<NormeLin.Plm.Analysis.Gadget.Gadget_Row>)this.gadgetTable).GetTable());
            // Names longer than 31 characters are cut to their first 31, the same limit
            // AfterOpenAndNew puts on the name box; a 40-character name keeps characters 0 to 30,
            // and a null name is kept as null.
            if (nom != null && nom.Length > 31)
                nom = nom.Substring(0, 31);
            this.gadgetRow.GAD_NAM = (object)nom;
            this.gadgetFilters = NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Factory.GetByGadgetId(-1);
            // After the values table is fetched, the new row is added to the gadget table and
            // OnGadgetInserted is subscribed to its insert event, because child rows added before
            // the first save copy the GAD_ID of an unsaved row and must be rewritten once the
            // insert completes.
            this.gadgetValues = NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Factory.GetById(-1);
            ((NormeLin.Table<NormeLin.Plm.Analysis.Gadget.Gadget_Row>)this.gadgetTable).NewRow((NormeLin.Row)this.gadgetRow);
            ((NormeLin.Table<NormeLin.Plm.Analysis.Gadget.Gadget_Row>)this.gadgetTable).OnAfterInsertRowInDatabase += new NormeLin.AfterInsertRowInDatabase(this.OnGadgetInserted);
            this.gadgetRegroups = NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Factory.GetByGadgetId(-1);
        }

        protected override void Open(string key)
        {
            // Convert.ToInt32 throws on a key that is not a number, so an invalid key fails here
            // before any table is kept.
            this.gadgetTable = NormeLin.Plm.Analysis.Gadget.Gadget_Factory.GetById(System.Convert.ToInt32(key));
            this.gadgetRow = ((NormeLin.Table<NormeLin.Plm.Analysis.Gadget.Gadget_Row>)this.gadgetTable).GetFirst();
            // The lock key comes from the GAD_ID of the loaded row rather than from the key
            // string.
            this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.gadgetRow.GAD_ID.ToString());
            // Values are fetched by GetById while filters and regroups use GetByGadgetId; all
            // three get the same integer key.
            this.gadgetValues = NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Factory.GetById(System.Convert.ToInt32(key));
            this.gadgetRegroups = NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Factory.GetByGadgetId(System.Convert.ToInt32(key));
            this.gadgetFilters = NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Factory.GetByGadgetId(System.Convert.ToInt32(key));
        }

        /// <summary>
        /// Runs after either New or Open, so it must only use the fields both of them set: the
        /// gadget table, its row and the three child tables.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            this.gadgetValuesDefs = NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Factory.GetAll();
            // The three child tables are registered with SpDatabase here; the gadget table follows
            // after the row is bound.
            SpDatabase.Add((NormeLin.SOLVEVAN_Table)this.gadgetRegroups);
            SpDatabase.Add((NormeLin.SOLVEVAN_Table)this.gadgetValues);
            SpDatabase.Add((NormeLin.SOLVEVAN_Table)this.gadgetFilters);
            // The filter and regroup definitions must be loaded before FormVisible, which builds
            // the lists from them.
            this.gadgetFilterDefs = NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Factory.GetAll();
            this.gadgetRegroupDefs = NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Factory.GetAll();
            // Binding the row can raise the type combo's change event, which is ignored because
            // isLoaded is not yet set.
            this.form.gadgetRowBindingSource.DataSource = (object)this.gadgetRow;
            this.isLoaded = true;
            SpDatabase.Add((NormeLin.SOLVEVAN_Table)this.gadgetTable);
            // Both text boxes get the 31-character limit that New applies to the initial name.
            this.form.tbGadCat.MaxLength = 31;
            this.form.tbGadNam.MaxLength = 31;
        }

        /// <summary>
        /// Deletes the value and regroup rows, then the current gadget row, then the filter rows;
        /// it never sets e.Cancel.
        /// </summary>
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues).Delete(false);
            ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups).Delete(false);
            ((NormeLin.Table<NormeLin.Plm.Analysis.Gadget.Gadget_Row>)this.gadgetTable).DeleteRowCourant();
            ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>)this.gadgetFilters).Delete(false);
        }

        /// <summary>
        /// Each Load method clears and rebuilds its pair of lists from the tables, and LoadFilters
        /// also refreshes the comparison combo to match the loaded filters.
        /// </summary>
        protected override void FormVisible()
        {
            this.form.tbGadNam.Focus();
            this.form.tabStrip1.SelectedTab = this.form.tiGadget;
            this.LoadRegroups();
            this.LoadValues();
            this.LoadFilters();
        }

        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // The base checks run first; the checks below still run afterwards and may also set
            // e.Cancel.
            base.BeforeSave(e);
            // Only Ratio gadgets need enough filters and a comparison; every other type goes
            // straight to the regroup check.
            if (this.gadgetRow.GadgetType == ValvoNia.Base.Enums.GadgetType.Ratio)
            {
                // num1 counts Including and Excluding filters and is forced to 2 by a Select
                // filter, so 2 means enough filters: one Including plus one Excluding gives 2, a
                // single Select gives 2, a single Including gives 1.
                int num1 = 0;
                // The cast to FilterItem holds because the current filter list only ever receives
                // FilterItem objects, from LoadFilters and BtnAddFilter.
                for (int index = 0; index < ((System.Windows.Forms.ListView)this.form.lvCurrentFilter).Items.Count; ++index)
                {
                    switch (((FilterItem)((System.Windows.Forms.ListView)this.form.lvCurrentFilter).Items[index]).GadgetFilterDefRow.FilterType)
                    {
                        case ValvoNia.Base.Enums.GadgetFilterType.Excluding:
                        case ValvoNia.Base.Enums.GadgetFilterType.Including:
                            ++num1;
                            break;
                        case ValvoNia.Base.Enums.GadgetFilterType.Select:
                            num1 = 2;
                            break;
                    }
                    // The loop stops as soon as the count reaches 2, since further filters cannot
                    // change the outcome.
                    if (num1 == 2)
                        break;
                }
                // With fewer than two qualifying filters, the save is cancelled and the filter tab
                // is shown.
                if (num1 != 2)
                {
                    int num3 = (int)ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Pas de filtre."), ValvoNia.Base.Traduction.TradWord(this.form.Titre), SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                    e.Cancel = true;
                    this.form.tabStrip1.SelectedTab = this.form.tiFiltre;
                    return;
                }
                // The double negation means the comparison is None; UpdateComparisonState resets
                // the combo whenever filters are insufficient, so this catches a comparison never
                // chosen.
                if (!(this.gadgetRow.Comparison != ValvoNia.Base.Enums.GadgetComparison.None))
                {
                    int num3 = (int)ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Il doit y avoir une comparaison entre les deux filtres"), ValvoNia.Base.Traduction.TradWord(this.form.Titre), SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                    e.Cancel = true;
                    this.form.tabStrip1.SelectedTab = this.form.tiFiltre;
                    return;
                }
            }
            // ValidateRegroups shows its own message on failure, so here only the regroup tab is
            // selected and the save cancelled.
            if (this.ValidateRegroups())
                return;
            this.form.tabStrip1.SelectedTab = this.form.tiRegroup;
            e.Cancel = true;
        }

        /// <summary>
        /// bEnCreation marks a gadget being created; its GAD_ID is only final after this first
        /// save, so the lock key is set now instead of in New.
        /// </summary>
        protected override void AfterSave()
        {
            if (this.bEnCreation)
                this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this.gadgetRow.GAD_ID.ToString());
        }

        /// <summary>
        /// Retour is set only for a row that is neither detached nor added, so a gadget that was
        /// never saved returns nothing to the caller.
        /// </summary>
        protected override void BeforeClose()
        {
            if (this.gadgetRow != null)
            {
                if (((NormeLin.Row)this.gadgetRow).State != System.Data.DataRowState.Detached && ((NormeLin.Row)this.gadgetRow).State != System.Data.DataRowState.Added)
                    this.Retour = new ElnoRa.Data.FormRetour(this.gadgetRow.GAD_ID.ToString(), this.gadgetRow.GAD_NAM.ToString());
            }
            base.BeforeClose();
            this.isLoaded = false;
        }

        /// <summary>
        /// Rebuilds the three list pairs from the current table contents, so the lists show what
        /// the tables now hold.
        /// </summary>
        protected override void Cancel()
        {
            // A detached row is no longer in the gadget table; it is replaced by the table's first
            // row and rebound.
            if (((NormeLin.Row)this.gadgetRow).State == System.Data.DataRowState.Detached)
            {
                this.gadgetRow = ((NormeLin.Table<NormeLin.Plm.Analysis.Gadget.Gadget_Row>)this.gadgetTable).GetFirst();
                this.form.gadgetRowBindingSource.DataSource = (object)this.gadgetRow;
            }
            this.LoadFilters();
            this.LoadValues();
            this.LoadRegroups();
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents; adding a handler to
        /// only one of them leaves it attached twice or never removed.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.cbGadTyp.SelectedIndexChanged += new System.EventHandler(this.CbGadTyp_SelectedIndexChanged);
            this.form.btnAddFilter.Click += new System.EventHandler(this.BtnAddFilter_Click);
            this.form.btnRemoveFilter.Click += new System.EventHandler(this.BtnRemoveFilter_Click);
            this.form.lvFiltrePossible.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvFiltrePossible_ItemDrag);
            this.form.lvCurrentFilter.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvCurrentFilter_ItemDrag);
            this.form.lvFiltrePossible.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvFiltrePossible_DragDrop);
            this.form.lvCurrentFilter.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvCurrentFilter_DragDrop);
            this.form.lvFiltrePossible.DragOver += new System.Windows.Forms.DragEventHandler(this.LvFiltrePossible_DragOver);
            this.form.lvCurrentFilter.DragOver += new System.Windows.Forms.DragEventHandler(this.LvCurrentFilter_DragOver);
            this.form.btnAddValues.Click += new System.EventHandler(this.BtnAddValues_Click);
            this.form.btnRemoveValues.Click += new System.EventHandler(this.BtnRemoveValues_Click);
            this.form.btnUp.Click += new System.EventHandler(this.BtnUp_Click);
            this.form.btnDown.Click += new System.EventHandler(this.BtnDown_Click);
            this.form.lvValues.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvValues_ItemDrag);
            this.form.lvCurrentValues.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvCurrentValues_ItemDrag);
            this.form.lvValues.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvValues_DragDrop);
            this.form.lvCurrentValues.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvCurrentValues_DragDrop);
            this.form.lvValues.DragOver += new System.Windows.Forms.DragEventHandler(this.LvValues_DragOver);
            this.form.lvCurrentValues.DragOver += new System.Windows.Forms.DragEventHandler(this.LvCurrentValues_DragOver);
            this.form.lvCurrentValues.SelectedIndexChanged += new System.EventHandler(this.LvCurrentValues_SelectedIndexChanged);
            this.form.btnAddRegroup.Click += new System.EventHandler(this.BtnAddRegroup_Click);
            this.form.btnRemoveRegroup.Click += new System.EventHandler(this.BtnRemoveRegroup_Click);
            this.form.lvRegroup.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvRegroup_ItemDrag);
            this.form.lvCurrentRegroup.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LvCurrentRegroup_ItemDrag);
            this.form.lvRegroup.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvRegroup_DragDrop);
            this.form.lvCurrentRegroup.DragDrop += new System.Windows.Forms.DragEventHandler(this.LvCurrentRegroup_DragDrop);
            this.form.lvRegroup.DragOver += new System.Windows.Forms.DragEventHandler(this.LvRegroup_DragOver);
            this.form.lvCurrentRegroup.DragOver += new System.Windows.Forms.DragEventHandler(this.LvCurrentRegroup_DragOver);
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegates compare equal when they
        /// share target and method.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.cbGadTyp.SelectedIndexChanged -= new System.EventHandler(this.CbGadTyp_SelectedIndexChanged);
            this.form.btnAddFilter.Click -= new System.EventHandler(this.BtnAddFilter_Click);
            this.form.btnRemoveFilter.Click -= new System.EventHandler(this.BtnRemoveFilter_Click);
            this.form.lvFiltrePossible.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this.LvFiltrePossible_ItemDrag);
            this.form.lvCurrentFilter.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this.LvCurrentFilter_ItemDrag);
            this.form.lvFiltrePossible.DragDrop -= new System.Windows.Forms.DragEventHandler(this.LvFiltrePossible_DragDrop);
            this.form.lvCurrentFilter.DragDrop -= new System.Windows.Forms.DragEventHandler(this.LvCurrentFilter_DragDrop);
            this.form.lvFiltrePossible.DragOver -= new System.Windows.Forms.DragEventHandler(this.LvFiltrePossible_DragOver);
            this.form.lvCurrentFilter.DragOver -= new System.Windows.Forms.DragEventHandler(this.LvCurrentFilter_DragOver);
            this.form.btnAddValues.Click -= new System.EventHandler(this.BtnAddValues_Click);
            this.form.btnRemoveValues.Click -= new System.EventHandler(this.BtnRemoveValues_Click);
            this.form.btnUp.Click -= new System.EventHandler(this.BtnUp_Click);
            this.form.btnDown.Click -= new System.EventHandler(this.BtnDown_Click);
            this.form.lvValues.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this.LvValues_ItemDrag);
            this.form.lvCurrentValues.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this.LvCurrentValues_ItemDrag);
            this.form.lvValues.DragDrop -= new System.Windows.Forms.DragEventHandler(this.LvValues_DragDrop);
            this.form.lvCurrentValues.DragDrop -= new System.Windows.Forms.DragEventHandler(this.LvCurrentValues_DragDrop);
            this.form.lvValues.DragOver -= new System.Windows.Forms.DragEventHandler(this.LvValues_DragOver);
            this.form.lvCurrentValues.DragOver -= new System.Windows.Forms.DragEventHandler(this.LvCurrentValues_DragOver);
            this.form.lvCurrentValues.SelectedIndexChanged -= new System.EventHandler(this.LvCurrentValues_SelectedIndexChanged);
            this.form.btnAddRegroup.Click -= new System.EventHandler(this.BtnAddRegroup_Click);
            this.form.btnRemoveRegroup.Click -= new System.EventHandler(this.BtnRemoveRegroup_Click);
            this.form.lvRegroup.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this.LvRegroup_ItemDrag);
            this.form.lvCurrentRegroup.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this.LvCurrentRegroup_ItemDrag);
            this.form.lvRegroup.DragDrop -= new System.Windows.Forms.DragEventHandler(this.LvRegroup_DragDrop);
            this.form.lvCurrentRegroup.DragDrop -= new System.Windows.Forms.DragEventHandler(this.LvCurrentRegroup_DragDrop);
            this.form.lvRegroup.DragOver -= new System.Windows.Forms.DragEventHandler(this.LvRegroup_DragOver);
            this.form.lvCurrentRegroup.DragOver -= new System.Windows.Forms.DragEventHandler(this.LvCurrentRegroup_DragOver);
        }

        /// <summary>
        /// Copies the GAD_ID of the inserted gadget row into every filter, value and regroup row,
        /// replacing the id they copied from the unsaved row.
        /// </summary>
        private void OnGadgetInserted(object sender, NormeLin.SPRowInsertInDatabaseEventArgs e)
        {
            for (int index = 0; index < ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>)this.gadgetFilters).Count; ++index)
                ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>)this.gadgetFilters)[index].GAD_ID = this.gadgetRow.GAD_ID;
            for (int index1 = 0; index1 < ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues).Count; ++index1)
                ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues)[index1].GAD_ID = this.gadgetRow.GAD_ID;
            for (int index2 = 0; index2 < ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups).Count; ++index2)
                ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups)[index2].GAD_ID = this.gadgetRow.GAD_ID;
        }

        /// <summary>
        /// A negative index means nothing is selected, so neither the comparison state nor the icon
        /// is updated.
        /// </summary>
        private void CbGadTyp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (((System.Windows.Forms.ListControl)this.form.cbGadTyp).SelectedIndex < 0)
                return;
            ValvoNia.Base.TradCombos.GadgetType gadgetType = ((System.Collections.ObjectModel.Collection<ValvoNia.Base.TradCombos.GadgetType>)this.gadgetTypes)[((System.Windows.Forms.ListControl)this.form.cbGadTyp).SelectedIndex];
            // Before the row is bound, isLoaded is false and the comparison state is left alone;
            // LoadFilters later computes it.
            if (this.isLoaded)
                this.UpdateComparisonState();
            this.form.pbType.Image = (System.Drawing.Image)gadgetType.Icon32x32.ToBitmap();
        }

        /// <summary>
        /// Each list passes itself, not the dragged items, as drag data; the drop then acts on that
        /// list's current selection through the matching button handler.
        /// </summary>
        private void LvFiltrePossible_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) => this.form.lvFiltrePossible.DoDragDrop((object)this.form.lvFiltrePossible, System.Windows.Forms.DragDropEffects.Copy);

        private void LvCurrentFilter_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) => this.form.lvCurrentFilter.DoDragDrop((object)this.form.lvCurrentFilter, System.Windows.Forms.DragDropEffects.Copy);

        /// <summary>
        /// A drop on the available list runs the remove handler, which moves the selected items
        /// back from the current list.
        /// </summary>
        private void LvFiltrePossible_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) => this.BtnRemoveFilter_Click((object)this.form.btnRemoveFilter, e);

        /// <summary>
        /// A drop on the current list runs the add handler, which moves the selected items from the
        /// available list.
        /// </summary>
        private void LvCurrentFilter_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) => this.BtnAddFilter_Click((object)this.form.btnAddFilter, new System.EventArgs());

        /// <summary>
        /// The drag data is looked up by the ListViewEx type and compared by reference with the
        /// opposite list, so only a drag coming from the current filter list can be dropped here;
        /// All includes the Copy effect offered by DoDragDrop.
        /// </summary>
        private void LvFiltrePossible_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((System.Windows.Forms.Control)e.Data.GetData(typeof(DevComponents.DotNetBar.Controls.ListViewEx)) == (System.Windows.Forms.Control)this.form.lvCurrentFilter)
                e.Effect = System.Windows.Forms.DragDropEffects.All;
            else
                e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Accepts only a drag whose data is the available filter list; anything else, including a
        /// drag within the same list, gets no effect.
        /// </summary>
        private void LvCurrentFilter_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((System.Windows.Forms.Control)e.Data.GetData(typeof(DevComponents.DotNetBar.Controls.ListViewEx)) == (System.Windows.Forms.Control)this.form.lvFiltrePossible)
                e.Effect = System.Windows.Forms.DragDropEffects.All;
            else
                e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Moves each selected available filter to the current list and creates the filter row
        /// behind it.
        /// </summary>
        private void BtnAddFilter_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem selectedItem in ((System.Windows.Forms.ListView)this.form.lvFiltrePossible).SelectedItems)
            {
                // An item that already holds a filter row is skipped, so a filter can have at most
                // one row.
                if (selectedItem is FilterItem filterItem && filterItem.GadgetFilterRow == null)
                {
                    ((System.Windows.Forms.ListView)this.form.lvFiltrePossible).Items.Remove(selectedItem);
                    // The new row is built on the schema of the filter table and linked to the
                    // gadget and to its definition through GAD_ID and GFL_ID.
                    filterItem.GadgetFilterRow = new NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row((System.Data.DataTable)((NormeLin.Table<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>)this.gadgetFilters).GetTable());
                    filterItem.GadgetFilterRow.GAD_ID = this.gadgetRow.GAD_ID;
                    filterItem.GadgetFilterRow.GFL_ID = filterItem.GadgetFilterDefRow.GFL_ID;
                    ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>)this.gadgetFilters).NewRow((NormeLin.Row)filterItem.GadgetFilterRow);
                    ((System.Windows.Forms.ListView)this.form.lvCurrentFilter).Items.Add((System.Windows.Forms.ListViewItem)selectedItem);
                    // The item is deselected so it does not stay selected in the current list.
                    selectedItem.Selected = false;
                }
            }
            // Adding filters can give the current list the two Including or Excluding filters, or
            // the Select filter, that enable the comparison.
            this.UpdateComparisonState();
        }

        /// <summary>
        /// Reverses BtnAddFilter: the row is taken out of the filter table and the item returns to
        /// the available list.
        /// </summary>
        private void BtnRemoveFilter_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem selectedItem in ((System.Windows.Forms.ListView)this.form.lvCurrentFilter).SelectedItems)
            {
                if (selectedItem is FilterItem filterItem && filterItem.GadgetFilterRow != null)
                {
                    ((System.Windows.Forms.ListView)this.form.lvCurrentFilter).Items.Remove(selectedItem);
                    ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>)this.gadgetFilters).Remove(filterItem.GadgetFilterRow);
                    ((System.Windows.Forms.ListView)this.form.lvFiltrePossible).Items.Add((System.Windows.Forms.ListViewItem)selectedItem);
                    selectedItem.Selected = false;
                    // Clearing the row lets BtnAddFilter accept this item again.
                    filterItem.GadgetFilterRow = (NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row)null;
                }
            }
            // Removing filters can drop below the threshold, which resets and disables the
            // comparison.
            this.UpdateComparisonState();
        }

        /// <summary>
        /// For each filter definition, the filter rows with its GFL_ID are selected; with none the
        /// item goes to the available list, otherwise it is current and holds the first match.
        /// </summary>
        private void LoadFilters()
        {
            // Both lists are cleared first, so repeated calls from FormVisible and Cancel do not
            // duplicate items.
            this.form.lvCurrentFilter.Items.Clear();
            this.form.lvFiltrePossible.Items.Clear();
            for (int i = 0; i < ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Row>)this.gadgetFilterDefs).Count; ++i)
            {
                // Example: with definitions whose GFL_ID are 3 and 5, and one filter row with
                // GFL_ID 5, definition 5 ends up current and definition 3 available.
                System.Data.DataRow[] dataRowArray = ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>)this.gadgetFilters).SelectDataRows(string.Format("GFL_ID = {0}", (object)((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Row>)this.gadgetFilterDefs)[i].GFL_ID.ToInt32(0)));
                FilterItem filterItem = new FilterItem(((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetFilterDef.GadgetFilterDef_Row>)this.gadgetFilterDefs)[i]);
                if (dataRowArray.Length == 0)
                    ((System.Windows.Forms.ListView)this.form.lvFiltrePossible).Items.Add((System.Windows.Forms.ListViewItem)filterItem);
                else
                {
                    // Only the first matching row is attached to the item; further rows with the
                    // same GFL_ID are not shown.
                    filterItem.GadgetFilterRow = dataRowArray[0].ToSpRow<NormeLin.Plm.Analysis.GadgetFilter.GadgetFilter_Row>();
                    ((System.Windows.Forms.ListView)this.form.lvCurrentFilter).Items.Add((System.Windows.Forms.ListViewItem)filterItem);
                }
            }
            // Recomputed after the rebuild so the comparison combo matches the loaded filters.
            this.UpdateComparisonState();
        }

        /// <summary>
        /// Enables the comparison combo only when the gadget type is in AllowingComparaison and the
        /// current filters include a Select filter or at least two Including or Excluding filters;
        /// otherwise it resets the combo's value to 0 and disables it.
        /// </summary>
        private void UpdateComparisonState()
        {
            // Counts the same way as BeforeSave: an Including and an Excluding filter reach 2 and
            // enable the combo, a single Including stays at 1 and disables it.
            int num1 = 0;
            // For a type outside AllowingComparaison, num1 stays 0, so the combo is always reset
            // and disabled.
            if (GadgetTypeCollection.AllowingComparaison().Contains(this.gadgetRow.GadgetType))
            {
                for (int index = 0; index < ((System.Windows.Forms.ListView)this.form.lvCurrentFilter).Items.Count; ++index)
                {
                    ValvoNia.Base.Enums.GadgetFilterType filterType = ((FilterItem)((System.Windows.Forms.ListView)this.form.lvCurrentFilter).Items[index]).GadgetFilterDefRow.FilterType;
                    // A Select filter alone is enough, so the count jumps straight to 2.
                    if (filterType == ValvoNia.Base.Enums.GadgetFilterType.Select)
                    {
                        num1 = 2;
                        break;
                    }
                    if (filterType == ValvoNia.Base.Enums.GadgetFilterType.Excluding || filterType == ValvoNia.Base.Enums.GadgetFilterType.Including)
                        ++num1;
                    if (num1 == 2)
                        break;
                }
            }
            // BeforeSave for Ratio gadgets relies on this: the comparison can only be chosen while
            // the filters meet the same threshold.
            if (num1 == 2)
                this.form.cbComparison.Enabled = true;
            else
            {
                ((System.Windows.Forms.ListControl)this.form.cbComparison).SelectedValue = (object)0;
                this.form.cbComparison.Enabled = false;
            }
        }

        private void LvValues_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) => this.form.lvValues.DoDragDrop((object)this.form.lvValues, System.Windows.Forms.DragDropEffects.Copy);

        private void LvCurrentValues_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) => this.form.lvCurrentValues.DoDragDrop((object)this.form.lvCurrentValues, System.Windows.Forms.DragDropEffects.Copy);

        private void LvValues_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) => this.BtnRemoveValues_Click((object)this.form.btnRemoveValues, new System.EventArgs());

        private void LvCurrentValues_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) => this.BtnAddValues_Click((object)this.form.btnAddValues, new System.EventArgs());

        private void LvValues_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((System.Windows.Forms.Control)e.Data.GetData(typeof(DevComponents.DotNetBar.Controls.ListViewEx)) == (System.Windows.Forms.Control)this.form.lvCurrentValues)
                e.Effect = System.Windows.Forms.DragDropEffects.All;
            else
                e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        private void LvCurrentValues_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((System.Windows.Forms.Control)e.Data.GetData(typeof(DevComponents.DotNetBar.Controls.ListViewEx)) == (System.Windows.Forms.Control)this.form.lvValues)
                e.Effect = System.Windows.Forms.DragDropEffects.All;
            else
                e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Up and Down are enabled only with exactly one selected value that is not already first
        /// or last.
        /// </summary>
        private void LvCurrentValues_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.form.btnUp.Enabled = ((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems.Count == 1 && ((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems[0].Index != 0;
            this.form.btnDown.Enabled = ((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems.Count == 1 && ((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems[0].Index != ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Count - 1;
        }

        /// <summary>
        /// Moves each selected available value to the end of the current list, creates its value
        /// row, then renumbers the order.
        /// </summary>
        private void BtnAddValues_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem selectedItem in ((System.Windows.Forms.ListView)this.form.lvValues).SelectedItems)
            {
                // An item that already holds a value row is skipped, so each value definition has
                // at most one row.
                if (selectedItem is ValueItem valueItem && valueItem.GadgetValuesRow == null)
                {
                    ((System.Windows.Forms.ListView)this.form.lvValues).Items.Remove((System.Windows.Forms.ListViewItem)valueItem);
                    // The new row is linked to the gadget and to its definition through GAD_ID and
                    // GVL_ID.
                    valueItem.GadgetValuesRow = new NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row((System.Data.DataTable)((NormeLin.Table<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues).GetTable());
                    valueItem.GadgetValuesRow.GAD_ID = this.gadgetRow.GAD_ID;
                    valueItem.GadgetValuesRow.GVL_ID = valueItem.GadgetValuesDefRow.GVL_ID;
                    ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues).NewRow((NormeLin.Row)valueItem.GadgetValuesRow);
                    ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Add((System.Windows.Forms.ListViewItem)selectedItem);
                    selectedItem.Selected = false;
                }
            }
            // Renumbering gives the appended values the highest GVS_ORD values, matching their
            // place at the end of the list.
            this.UpdateValuesOrder();
        }

        /// <summary>
        /// Moves each selected current value back to the available list under its category group,
        /// removes its row and renumbers the remaining values.
        /// </summary>
        private void BtnRemoveValues_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem selectedItem in ((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems)
            {
                if (selectedItem is ValueItem valueItem && valueItem.GadgetValuesRow != null)
                {
                    // The group is looked up in the available list before the move, and assigned
                    // after the item is added there, so the item sits under its category again.
                    System.Windows.Forms.ListViewGroup group = (System.Windows.Forms.ListViewGroup)null;
                    if (valueItem.GadgetValuesDefRow != null)
                        group = this.GetValueGroup(valueItem.GadgetValuesDefRow);
                    ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Remove((System.Windows.Forms.ListViewItem)valueItem);
                    ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues).Remove(valueItem.GadgetValuesRow);
                    ((System.Windows.Forms.ListView)this.form.lvValues).Items.Add((System.Windows.Forms.ListViewItem)selectedItem);
                    selectedItem.Selected = false;
                    // Only items that still have a definition get a group; a null group leaves the
                    // item ungrouped.
                    valueItem.Group = group;
                    // Clearing the row lets BtnAddValues accept this item again.
                    valueItem.GadgetValuesRow = (NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row)null;
                }
            }
            // The remaining values are renumbered without gaps: removing the second of three
            // leaves orders 1 and 2.
            this.UpdateValuesOrder();
        }

        /// <summary>
        /// Moves the single selected value one place down by removing it and inserting it at the
        /// next index; an item at index 0 of three goes to index 1.
        /// </summary>
        private void BtnDown_Click(object sender, System.EventArgs e)
        {
            // Does nothing unless exactly one ValueItem is selected and it is not already last,
            // the same rule that enables the Down button.
            if (((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems.Count != 1 || !(((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems[0] is ValueItem selectedItem) || selectedItem.Index == ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Count - 1)
                return;
            // After RemoveAt the list has one item fewer, so index + 1 is at most the new count
            // and Insert stays in range.
            int index = selectedItem.Index;
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.RemoveAt(index);
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Insert(index + 1, (System.Windows.Forms.ListViewItem)selectedItem);
            // The item is selected and focused, and the selection is then cleared, so no value
            // stays selected after the move.
            selectedItem.Selected = true;
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).FocusedItem = (System.Windows.Forms.ListViewItem)selectedItem;
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems.Clear();
            // Renumbering swaps the GVS_ORD values of the two items that changed places.
            this.UpdateValuesOrder();
            ((System.Windows.Forms.Control)this.form.lvCurrentValues).Refresh();
        }

        /// <summary>
        /// Mirror of BtnDown_Click: moves the single selected value one place up, unless it is
        /// already first.
        /// </summary>
        private void BtnUp_Click(object sender, System.EventArgs e)
        {
            // Index 0 is excluded, so index - 1 is never negative.
            if (((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems.Count != 1 || !(((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems[0] is ValueItem selectedItem) || selectedItem.Index == 0)
                return;
            // Removing the item at this index and inserting it at index - 1 moves it above its
            // previous neighbour; an item at index 2 goes to index 1.
            int index = selectedItem.Index;
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.RemoveAt(index);
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Insert(index - 1, (System.Windows.Forms.ListViewItem)selectedItem);
            selectedItem.Selected = true;
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).FocusedItem = (System.Windows.Forms.ListViewItem)selectedItem;
            ((System.Windows.Forms.ListView)this.form.lvCurrentValues).SelectedItems.Clear();
            this.UpdateValuesOrder();
            ((System.Windows.Forms.Control)this.form.lvCurrentValues).Refresh();
        }

        /// <summary>
        /// Rebuilds both value lists: unused definitions go to the available list under their
        /// category groups, and used ones go to the current list in GVS_ORD order.
        /// </summary>
        private void LoadValues()
        {
            this.form.lvCurrentValues.Items.Clear();
            // The sorted dictionary orders current values by GVS_ORD; two rows with the same order
            // make Add throw ArgumentException.
            System.Collections.Generic.SortedDictionary<int, ValueItem> sorted_dict = new System.Collections.Generic.SortedDictionary<int, ValueItem>();
            this.form.lvValues.Items.Clear();
            // Groups are cleared with the items so that GetValueGroup recreates only the
            // categories still in use.
            this.form.lvValues.Groups.Clear();
            for (int index = 0; index < ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row>)this.gadgetValuesDefs).Count; ++index)
            {
                // The group is taken from the available list even for items placed in the current
                // list.
                System.Windows.Forms.ListViewGroup group = this.GetValueGroup(((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row>)this.gadgetValuesDefs)[index]);
                System.Data.DataRow[] dataRowArray = ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues).SelectDataRows(string.Format("GVL_ID = {0}", (object)((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row>)this.gadgetValuesDefs)[index].GVL_ID.ToInt32(0)));
                ValueItem valueItem = new ValueItem(((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row>)this.gadgetValuesDefs)[index]);
                valueItem.Group = group;
                if (dataRowArray.Length == 0)
                    ((System.Windows.Forms.ListView)this.form.lvValues).Items.Add((System.Windows.Forms.ListViewItem)valueItem);
                else
                {
                    // Only the first row with this GVL_ID is attached; its GVS_ORD becomes the
                    // sort key.
                    valueItem.GadgetValuesRow = dataRowArray[0].ToSpRow<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>();
                    // Example: rows with GVS_ORD 2 and 1 are stored under keys 2 and 1 and come
                    // out with order 1 first.
                    sorted_dict.Add(valueItem.GadgetValuesRow.GVS_ORD.ToInt32(0), valueItem);
                }
            }
            // SortedDictionary enumerates by ascending key, so the current list shows values in
            // stored order.
            foreach (System.Collections.Generic.KeyValuePair<int, ValueItem> keyValuePair in sorted_dict)
                ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Add((System.Windows.Forms.ListViewItem)keyValuePair.Value);
        }

        /// <summary>
        /// Writes each current value's 1-based list position into GVS_ORD, so three items get 1, 2
        /// and 3.
        /// </summary>
        private void UpdateValuesOrder()
        {
            for (int index = 0; index < ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items.Count; ++index)
            {
                ValueItem valueItem = ((System.Windows.Forms.ListView)this.form.lvCurrentValues).Items[index] as ValueItem;
                // Items without a value row are skipped but still take up a position number.
                if (valueItem != null && valueItem.GadgetValuesRow != null)
                    valueItem.GadgetValuesRow.GVS_ORD = (object)(index + 1);
            }
        }

        /// <summary>
        /// Returns the group of the available value list for a definition's GVL_CAT, creating it
        /// with a translated header the first time that category is seen.
        /// </summary>
        private System.Windows.Forms.ListViewGroup GetValueGroup(NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row valuesDefRow)
        {
            string key = "";
            // When GVL_CAT is null or DBNull, the initial key is kept, so every definition without
            // a category shares one group.
            if (!CompareFunctions.NullOrDbNull((object)valuesDefRow.GVL_CAT))
                key = ((object)valuesDefRow.GVL_CAT).ToString().Trim();
            // The trimmed category is the group key, so categories that differ only by surrounding
            // spaces share one group.
            System.Windows.Forms.ListViewGroup group = ((System.Windows.Forms.ListView)this.form.lvValues).Groups[key];
            if (group == null)
            {
                // The header text is the key passed through TradWord, while the key itself stays
                // untranslated for later lookups.
                group = new System.Windows.Forms.ListViewGroup(key, ValvoNia.Base.Traduction.TradWord(key));
                ((System.Windows.Forms.ListView)this.form.lvValues).Groups.Add(group);
            }
            return group;
        }

        /// <summary>
        /// Same drag scheme as filters and values: the list itself is the drag data, and the drop
        /// acts on its selection.
        /// </summary>
        private void LvRegroup_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) => this.form.lvRegroup.DoDragDrop((object)this.form.lvRegroup, System.Windows.Forms.DragDropEffects.Copy);

        private void LvCurrentRegroup_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) => this.form.lvCurrentRegroup.DoDragDrop((object)this.form.lvCurrentRegroup, System.Windows.Forms.DragDropEffects.Copy);

        /// <summary>
        /// A drop on the available regroup list runs the remove handler, and a drop on the current
        /// list runs the add handler.
        /// </summary>
        private void LvRegroup_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) => this.BtnRemoveRegroup_Click((object)this.form.btnRemoveRegroup, new System.EventArgs());

        private void LvCurrentRegroup_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) => this.BtnAddRegroup_Click((object)this.form.btnAddRegroup, new System.EventArgs());

        /// <summary>
        /// Accepts only a drag coming from the current regroup list, compared by reference.
        /// </summary>
        private void LvRegroup_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((System.Windows.Forms.Control)e.Data.GetData(typeof(DevComponents.DotNetBar.Controls.ListViewEx)) == (System.Windows.Forms.Control)this.form.lvCurrentRegroup)
                e.Effect = System.Windows.Forms.DragDropEffects.All;
            else
                e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        private void LvCurrentRegroup_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((System.Windows.Forms.Control)e.Data.GetData(typeof(DevComponents.DotNetBar.Controls.ListViewEx)) == (System.Windows.Forms.Control)this.form.lvRegroup)
                e.Effect = System.Windows.Forms.DragDropEffects.All;
            else
                e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Moves each selected available regroup to the current list and creates its regroup row;
        /// unlike values, regroups have no order to renumber.
        /// </summary>
        private void BtnAddRegroup_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem selectedItem in ((System.Windows.Forms.ListView)this.form.lvRegroup).SelectedItems)
            {
                if (selectedItem is GroupItem groupItem && groupItem.GadgetRegroupRow == null)
                {
                    ((System.Windows.Forms.ListView)this.form.lvRegroup).Items.Remove(selectedItem);
                    // The new row is linked to its definition through GRE_ID and to the gadget
                    // through GAD_ID.
                    groupItem.GadgetRegroupRow = new NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row((System.Data.DataTable)((NormeLin.Table<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups).GetTable());
                    groupItem.GadgetRegroupRow.GRE_ID = groupItem.GadgetRegroupDefRow.GRE_ID;
                    groupItem.GadgetRegroupRow.GAD_ID = this.gadgetRow.GAD_ID;
                    ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups).NewRow((NormeLin.Row)groupItem.GadgetRegroupRow);
                    ((System.Windows.Forms.ListView)this.form.lvCurrentRegroup).Items.Add(selectedItem);
                    selectedItem.Selected = false;
                }
            }
        }

        /// <summary>
        /// Reverses BtnAddRegroup_Click: removes the row from the regroup table and returns the
        /// item to the available list.
        /// </summary>
        private void BtnRemoveRegroup_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem selectedItem in ((System.Windows.Forms.ListView)this.form.lvCurrentRegroup).SelectedItems)
            {
                if (selectedItem is GroupItem groupItem && groupItem.GadgetRegroupRow != null)
                {
                    ((System.Windows.Forms.ListView)this.form.lvCurrentRegroup).Items.Remove(selectedItem);
                    ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups).Remove(groupItem.GadgetRegroupRow);
                    ((System.Windows.Forms.ListView)this.form.lvRegroup).Items.Add(selectedItem);
                    selectedItem.Selected = false;
                    // Clearing the row lets BtnAddRegroup_Click accept this item again.
                    groupItem.GadgetRegroupRow = (NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row)null;
                }
            }
        }

        /// <summary>
        /// For each regroup definition, the regroup rows with its GRE_ID are selected; with none
        /// the item is available, otherwise it is current and holds the first match.
        /// </summary>
        private void LoadRegroups()
        {
            this.form.lvCurrentRegroup.Items.Clear();
            this.form.lvRegroup.Items.Clear();
            for (int i = 0; i < ((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row>)this.gadgetRegroupDefs).Count; ++i)
            {
                // Both lists were cleared above, so each definition appears exactly once across
                // the two lists.
                System.Data.DataRow[] dataRowArray = ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups).SelectDataRows(string.Format("GRE_ID = {0}", (object)((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row>)this.gadgetRegroupDefs)[i].GRE_ID.ToInt32(0)));
                GroupItem groupItem = new GroupItem(((System.Collections.ObjectModel.Collection<NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row>)this.gadgetRegroupDefs)[i]);
                if (dataRowArray.Length == 0)
                    ((System.Windows.Forms.ListView)this.form.lvRegroup).Items.Add((System.Windows.Forms.ListViewItem)groupItem);
                else
                {
                    // Only the first regroup row with this GRE_ID is attached to the item.
                    groupItem.GadgetRegroupRow = dataRowArray[0].ToSpRow<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>();
                    ((System.Windows.Forms.ListView)this.form.lvCurrentRegroup).Items.Add((System.Windows.Forms.ListViewItem)groupItem);
                }
            }
        }

        /// <summary>
        /// Returns true when, for every regroup whose definition names a column in GRE_CLM_ID, the
        /// table of each selected value (GVL_TBL of its definition) has that column according to
        /// PlmMain; with no regroups it returns true at once.
        /// </summary>
        private bool ValidateRegroups()
        {
            try
            {
                // Iterates the regroup rows in the table, including rows just added from the list,
                // not the list items.
                foreach (NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row gadgetRegroupRow in (SortableBindingList<NormeLin.Plm.Analysis.GadgetRegroup.GadgetRegroup_Row>)this.gadgetRegroups)
                {
                    // The definition is found by the row's GRE_ID; the same lookup is repeated
                    // below to get the regroup name for the message.
                    string attributTable = ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row>)this.gadgetRegroupDefs).FindPrimaryKey(new object[1]
                    {
                (object) gadgetRegroupRow.GRE_ID
                    }).GRE_CLM_ID.ToStringValue((string)null);
                    // A regroup whose definition has no column, or only white space, needs no
                    // check against the value tables.
                    if (!string.IsNullOrWhiteSpace(attributTable))
                    {
                        foreach (NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row gadgetValuesRow in (SortableBindingList<NormeLin.Plm.Analysis.GadgetValues.GadgetValues_Row>)this.gadgetValues)
                        {
                            string tableName = ((object)((NormeLin.Table<NormeLin.Plm.Analysis.GadgetValuesDef.GadgetValuesDef_Row>)this.gadgetValuesDefs).FindPrimaryKey(new object[1]
                            {
                (object) gadgetValuesRow.GVL_ID
                            }).GVL_TBL).ToString();
                            // Example: a regroup on column X with values from tables A and B
                            // passes only if both A and B have X; the first table without it stops
                            // the check.
                            if (!NormeLin.ConnexionManager.PlmMain.IsTableFieldExists(tableName, attributTable))
                            {
                                string stringValue = ((NormeLin.Table<NormeLin.Plm.Analysis.GadgetRegroupDef.GadgetRegroupDef_Row>)this.gadgetRegroupDefs).FindPrimaryKey(new object[1]
                                {
                (object) gadgetRegroupRow.GRE_ID
                                }).GRE_NAM.ToStringValue((string)null);
                                // The exception carries the table name and the regroup name and is
                                // caught just below, ending the whole check.
                                throw new Jalvavel.Processes.Plm.Analysis.GadgetInvalidRegroupException(tableName, stringValue);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception raised in the loop, not only the regroup one, is shown to the user
                // and makes the check fail.
                int num = (int)ElnoRa.MessageBox.Show(ex);
                return false;
            }
            // Reached only when every regroup and value pair passed, so BeforeSave lets the save
            // go ahead.
            return true;
        }
    }
}
