/*
 * Drives a form that edits one part-process record whose PRC_OPT text holds a serialized
 * AutoProcessingConfiguration, and shows processings in two list views. The available list shows
 * valid AutoProcessing values not yet chosen, and the active list shows those in the
 * configuration. Open or New loads or creates the row and the configuration, then AfterOpenAndNew
 * rebuilds the available objects, fills the active list and then the available list, in that
 * order. Double-clicks, the add and remove buttons, and drag-drop between the lists all end in
 * HandleListViewDoubleClick, which edits processingConfig.List, moves the list items and writes
 * the re-serialized text back to PRC_OPT. Selecting a single active item binds its
 * ProcessingObject to the options panel, and each later property change on that object is also
 * serialized into PRC_OPT.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Base.Group_ForUsers;
using Jalvavel.Forms.Data;

using Jalvavel.Processes.Plm.AutoProcessing;
using NormeLin.Plm.Enums;
using NormeLin.Plm.PartProcesses;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.AutoProcessing
{
    public sealed partial class FormAutoProcessingConfigManager : FormStandardManager<FormAutoProcessingConfig>
    {
        #region Private or protected enums

        /// <summary>
        /// Destination passed to MoveItems: Left is the available list, Right is the active list.
        /// </summary>
        private enum BradavanSelectionEmplacement
        {
            Left = 0,
            Right = 1
        }

        #endregion

        #region Private or protected field members
        /// <summary>
        /// Configuration being edited; its List holds the active processings and is what gets
        /// serialized into PRC_OPT.
        /// </summary>
        private AutoProcessingConfiguration processingConfig;
        /// <summary>
        /// One object per AutoProcessing value that passes IsParamValid; these instances are what
        /// gets bound to the options panel and added to the configuration.
        /// </summary>
        private List<ProcessingObject> availableProcessingObjects;
        /// <summary>
        /// Table loaded by Open or New and registered with SpDatabase until BeforeClose removes it.
        /// </summary>
        private PartProcesses_Table dtDossier;
        /// <summary>
        /// Row being edited; its PRC_OPT column carries the serialized configuration and its PRC_ID
        /// feeds the lock key.
        /// </summary>
        private PartProcesses_Row drDossier;
        /// <summary>
        /// Object whose PropertyChanged event is currently hooked by DisplayOptionsPanel.
        /// </summary>
        private ProcessingObject selectedObject;
        /// <summary>
        /// Company id parsed from key1, with -1 as the fallback given to ToInt32; New copies it
        /// into CPY_ID.
        /// </summary>
        private int cpyNamePage;
        #endregion

        /// <summary>
        /// The lock is created without a key here; Open sets it for an existing row and AfterSave
        /// sets it for a new one.
        /// </summary>
        public FormAutoProcessingConfigManager() : base()
        {
            this.LockStandard = new LockStandard(this.Name, FromFormType);
            this.availableProcessingObjects = new List<ProcessingObject>();
        }

        /// <summary>
        /// Both list views share the same handlers, so each handler tells the lists apart by
        /// comparing the sender's Name.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.bradavanAvailableProcessing.DragDrop += new DragEventHandler(this.BradavanProcessing_DragDrop);
            this.form.bradavanActiveProcessing.DoubleClick += new EventHandler(this.HandleListViewDoubleClick);
            this.form.btnAddValues.Click += new EventHandler(this.HandleListViewDoubleClick);
            this.form.bradavanAvailableProcessing.ItemDrag += new ItemDragEventHandler(this.BradavanProcessing_ItemDrag);
            this.form.bradavanAvailableProcessing.SelectedIndexChanged += new EventHandler(this.ConfigParamsSelectionChanged);
            this.form.ecCle1.Enter += new EventHandler(this.EcCle1_Enter);
            this.form.btnRemoveValues.Click += new EventHandler(this.HandleListViewDoubleClick);
            this.form.bradavanAvailableProcessing.DoubleClick += new EventHandler(this.HandleListViewDoubleClick);
            this.form.bradavanActiveProcessing.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.BradavanProcessing_ItemSelectionChanged);
            this.form.bradavanActiveProcessing.SelectedIndexChanged += new EventHandler(this.ConfigParamsSelectionChanged);
            this.form.bradavanAvailableProcessing.DragOver += new DragEventHandler(this.BradavanProcessing_DragOver);
            this.form.bradavanActiveProcessing.DragOver += new DragEventHandler(this.BradavanProcessing_DragOver);
            this.form.bradavanActiveProcessing.DragDrop += new DragEventHandler(this.BradavanProcessing_DragDrop);
            this.form.bradavanActiveProcessing.ItemDrag += new ItemDragEventHandler(this.BradavanProcessing_ItemDrag);
            this.form.bradavanAvailableProcessing.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.BradavanProcessing_ItemSelectionChanged);
        }

        /// <summary>
        /// Removes each handler that HandleEvents attaches, on the same controls.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.bradavanActiveProcessing.SelectedIndexChanged -= this.ConfigParamsSelectionChanged;
            this.form.bradavanAvailableProcessing.ItemDrag -= this.BradavanProcessing_ItemDrag;
            this.form.bradavanActiveProcessing.DragOver -= this.BradavanProcessing_DragOver;
            this.form.bradavanAvailableProcessing.DragOver -= this.BradavanProcessing_DragOver;
            this.form.btnRemoveValues.Click -= this.HandleListViewDoubleClick;
            this.form.bradavanAvailableProcessing.DragDrop -= this.BradavanProcessing_DragDrop;
            this.form.ecCle1.Enter -= this.EcCle1_Enter;
            this.form.bradavanAvailableProcessing.ItemSelectionChanged -= this.BradavanProcessing_ItemSelectionChanged;
            this.form.bradavanActiveProcessing.DoubleClick -= this.HandleListViewDoubleClick;
            this.form.bradavanAvailableProcessing.DoubleClick -= this.HandleListViewDoubleClick;
            this.form.btnAddValues.Click -= this.HandleListViewDoubleClick;
            this.form.bradavanActiveProcessing.ItemDrag -= this.BradavanProcessing_ItemDrag;
            this.form.bradavanActiveProcessing.DragDrop -= this.BradavanProcessing_DragDrop;
            this.form.bradavanActiveProcessing.ItemSelectionChanged -= this.BradavanProcessing_ItemSelectionChanged;
            this.form.bradavanAvailableProcessing.SelectedIndexChanged -= this.ConfigParamsSelectionChanged;
        }

        /// <summary>
        /// Rebuilds the active list from processingConfig.List, creating an empty List when it is
        /// null so PopulateListAvailableProcessing can search it afterwards.
        /// </summary>
        private void PopulateBradavanProcessing()
        {
            this.form.bradavanActiveProcessing.Items.Clear();
            if (this.processingConfig.List == null)
            {
                this.processingConfig.List = new List<ProcessingObject>();
            }
            foreach (ProcessingObject processingObject in this.processingConfig.List)
            {
                var po = processingObject;
                
                int index = this.availableProcessingObjects.FindIndex(x => x.Id == po.Id);
                // Saved part types are copied onto the matching available object, because that
                // instance, not the deserialized one, is what the options panel binds to; an empty
                // saved list leaves the available object's list as it is.
                if (index != -1 && po.PartTypes.Count > 0)
                {
                    this.availableProcessingObjects[index].PartTypes = po.PartTypes;
                }


                // An item is added for every saved entry, whether or not a matching available
                // object was found; its Tag holds the enum Id used by every later lookup.
                var item = new ListViewItem();
                String libelle = ((NormeLin.Plm.Enums.AutoProcessing)po.Id).GetTrad();
                item.Text = libelle;
                item.Tag = po.Id;
                this.form.bradavanActiveProcessing.Items.Add(item);
            }
        }

        /// <summary>
        /// Decides which AutoProcessing values are offered at all; the enum is boxed to Enum for
        /// ParamUtils.
        /// </summary>
        private bool IsParamValid(NormeLin.Plm.Enums.AutoProcessing id)
        {
            return ParamUtils.IsParamValid((Enum)id);
        }

        /// <summary>
        /// Clears and refills availableProcessingObjects from the AutoProcessing enum, keeping only
        /// the values that pass IsParamValid and naming each with its translated label.
        /// </summary>
        private void GetAvailableProcessing()
        {
            this.availableProcessingObjects.Clear();
            foreach (var item in System.Enum.GetValues(typeof(NormeLin.Plm.Enums.AutoProcessing)))
            {
                // Every enum value is rebuilt with an empty PartTypes list. This discards any part
                // types kept from an earlier load until PopulateBradavanProcessing copies in the saved
                // ones.
                String libelle = ((NormeLin.Plm.Enums.AutoProcessing)item).GetTrad();

                var po = new ProcessingObject();

                po.Name = libelle;
                po.PartTypes = new List<ProcessingPartTypeTarget>();
                po.Id = (int)item;

                if (IsParamValid((NormeLin.Plm.Enums.AutoProcessing)item))
                {
                    this.availableProcessingObjects.Add(po);
                }
            }
        }

        /// <summary>
        /// Lists only available objects whose Id is not already in processingConfig.List, so a
        /// processing never shows in both lists; it needs List to be non-null, which
        /// PopulateBradavanProcessing ensures.
        /// </summary>
        private void PopulateListAvailableProcessing()
        {
            this.form.bradavanAvailableProcessing.Items.Clear();
            foreach (var processingObject in this.availableProcessingObjects)
            {
                if (this.processingConfig.List.Find(x => x.Id == processingObject.Id) == null)
                {
                    var item = new ListViewItem();
                    String libelle = ((NormeLin.Plm.Enums.AutoProcessing)processingObject.Id).GetTrad();

                    item.Text = libelle;
                    item.Name = libelle;
                    item.Tag = processingObject.Id;

                    this.form.bradavanAvailableProcessing.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Moves the given items from the list opposite the destination into the destination list;
        /// any other enum value leaves both lists unchanged.
        /// </summary>
        private void MoveItems(List<ListViewItem> items, BradavanSelectionEmplacement destination)
        {
            List<ListViewItem> newItems = new List<ListViewItem>();

            ListViewEx from;
            ListViewEx to;
            if (destination == BradavanSelectionEmplacement.Right)
            {
                from = this.Form.bradavanAvailableProcessing;
                to = this.Form.bradavanActiveProcessing;
            }
            else if (destination == BradavanSelectionEmplacement.Left)
            {
                from = this.Form.bradavanActiveProcessing;
                to = this.Form.bradavanAvailableProcessing;
            }
            else
            {
                return;
            }

            // Each item is removed from its source and a clone is added instead, with the clone
            // marked selected so the moved set stays selected in the destination; all clones are
            // added in one AddRange and the destination gets focus.
            foreach (var item in items)
            {
                from.Items.Remove(item);
                var newItem = (ListViewItem)item.Clone();
                newItem.Selected = true;
                newItems.Add(newItem);
            }
            to.Items.AddRange(newItems.ToArray());
            to.Select();

        }

        /// <summary>
        /// Only toggles the part selection panel's visibility; binding the panel's data is done by
        /// DisplayOptionsPanel.
        /// </summary>
        private void DisplayConfigParams(bool enabled)
        {
            this.Form.pnlPartSelection.Visible = enabled;
        }

        private void ResetCheckBox()
        {
            this.form.chbFinished.Checked = false; ;
            this.form.chbMaster.Checked = false; ;
            this.form.chbOthers.Checked = false; ;
        }

        /// <summary>
        /// When no checkbox is checked the result is an empty list.
        /// </summary>
        private List<ProcessingPartTypeTarget> GetPartTypeCheckBoxValues()
        {
            var partTypes = new List<ProcessingPartTypeTarget>();

            // The master checkbox maps to Master, and the finished checkbox maps to FinishedPieces.
            // The order of the resulting list follows the order of these checks.
            if (this.form.chbMaster.Checked == true)
            {
                partTypes.Add(ProcessingPartTypeTarget.Master);
            }

            if (this.form.chbFinished.Checked == true)
            {
                partTypes.Add(ProcessingPartTypeTarget.FinishedPieces);
            }

            if (this.form.chbOthers.Checked == true)
            {
                partTypes.Add(ProcessingPartTypeTarget.Others);
            }

            return partTypes;

        }

        /// <summary>
        /// Add and remove buttons are always enabled or disabled together.
        /// </summary>
        private void SetEnabledButtons(bool b)
        {
            this.form.btnAddValues.Enabled = b;
            this.form.btnRemoveValues.Enabled = b;
        }
        #region Overriden methods

        /// <summary>
        /// The first key control is limited to the companies available to the current user;
        /// EcCle1_Enter then narrows the second key control to that company.
        /// </summary>
        public override void Load()
        {
            base.Load();
            this.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        #endregion

        #region Events management
        /// <summary>
        /// key1 gives the company and key2 the record id, with 0 as the fallback; a blank PRC_OPT
        /// leaves the new configuration's List unset, and PopulateBradavanProcessing later replaces
        /// a null List with an empty one.
        /// </summary>
        protected override void Open(string key1, string key2)
        {
            base.Open(key1, key2);

            cpyNamePage = key1.ToInt32(-1);
            this.dtDossier = PartProcesses_Factory.GetById(key2.ToInt32(0));

            if (this.dtDossier != null)
            {
                this.drDossier = this.dtDossier.GetFirst();
            }

            this.processingConfig = new AutoProcessingConfiguration();

            if (this.drDossier != null)
            {
                if (!string.IsNullOrWhiteSpace(this.drDossier.PRC_OPT.ToString()))
                {
                    // Only the deserialized List is kept; it is placed in a fresh configuration
                    // and passed through Validate(false).
                    var conf = AutoProcessingConfiguration.Deserialize(this.drDossier.PRC_OPT.ToString());
                    this.processingConfig.List = conf.List;
                    this.processingConfig.Validate(false);

                }
            }          

            this.SpDatabase.Add(this.dtDossier);

            if (this.drDossier != null)
            {
                this.LockStandard.Key = LockKey.Key(this.drDossier.PRC_ID.ToString());
            }
        }

        /// <summary>
        /// Starts an unsaved record with an empty configuration; no lock key is set here because
        /// AfterSave sets it once the row has been saved.
        /// </summary>
        protected override void New(string key1, string nom)
        {
            this.processingConfig = new AutoProcessingConfiguration();

            this.processingConfig.List = new List<ProcessingObject>();

            this.cpyNamePage = key1.ToInt32(-1);

            // The name is cut to at most 15 characters before base.New sees it, e.g. a
            // 17-character name keeps its first 15 and a 5-character name is unchanged.
            nom = nom.Substring(0, Math.Min(nom.Length, 15));

            base.New(key1, nom);

            // The table is fetched with id -1 so that it only serves as the container for the new
            // row added below.
            this.dtDossier = PartProcesses_Factory.GetById(-1);

            this.drDossier = new PartProcesses_Row(this.dtDossier.GetTable());

            this.drDossier.PRC_NAM = nom;

            this.drDossier.CPY_ID = this.cpyNamePage;

            this.drDossier.PRC_OPT = "";

            this.dtDossier.NewRow(this.drDossier);

            this.SpDatabase.Add(this.dtDossier);

        }

        /// <summary>
        /// Order matters: the available objects must be rebuilt first so PopulateBradavanProcessing
        /// can copy saved part types into them, and the active list must be filled before the
        /// available list, which filters out Ids already in the configuration.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            this.form.bsConf.DataSource = this.drDossier;

            GetAvailableProcessing();
            PopulateBradavanProcessing();
            PopulateListAvailableProcessing();
            SetEnabledButtons(true);

            DisplayConfigParams(false);
            this.ResetCheckBox();

        }

        /// <summary>
        /// Discards the unsaved row's values and drops the configuration object.
        /// </summary>
        protected override void BeforeCancelNew()
        {
            base.BeforeCancelNew();
            this.drDossier.RejectChanges();
            this.processingConfig = null;
            this.ResetCheckBox();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);
        }

        /// <summary>
        /// For a newly created record the lock key is taken from PRC_ID after the save, and it is
        /// set before base.AfterSave runs.
        /// </summary>
        protected override void AfterSave()
        {
            if (this.bEnCreation)
            {
                LockStandard.Key = LockKey.Key(this.drDossier.PRC_ID.ToString());
            }
            base.AfterSave();
        }

        /// <summary>
        /// RejectChanges restores PRC_OPT to its last accepted text, which is then deserialized
        /// again so the configuration and both lists show the saved state.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();
            this.ResetCheckBox();
            DisplayConfigParams(false);
            this.drDossier.RejectChanges();

            var copyOfProcessingConfig = AutoProcessingConfiguration.Deserialize(this.drDossier.PRC_OPT.ToString());

            this.processingConfig.List = copyOfProcessingConfig.List;
            this.processingConfig.Validate(false);
            this.GetAvailableProcessing();
            this.PopulateBradavanProcessing();
            this.PopulateListAvailableProcessing();
            
        }

        /// <summary>
        /// Removes the row from its table only when the delete has not been cancelled.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                this.dtDossier.Remove(this.drDossier);
            }
        }

        /// <summary>
        /// With processingConfig null, SelectedObject_PropertyChanged ignores any later property
        /// changes; the table is then unregistered from SpDatabase.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();
            this.processingConfig = null;
            this.SpDatabase.Remove(this.dtDossier);
        }






        /// <summary>
        /// When the sender list has no selection the options panel is hidden; otherwise the other
        /// list's selection is cleared so only one list has selected items. The &amp;&amp; tests
        /// bind tighter than ||, so each pair is checked as a unit.
        /// </summary>
        private void BradavanProcessing_ItemSelectionChanged(object sender, EventArgs e)
        {
            var selectedListView = sender as ListViewEx;

            if (selectedListView.Name == this.Form.bradavanActiveProcessing.Name &&
               this.Form.bradavanActiveProcessing.SelectedItems.Count == 0
               || selectedListView.Name == this.Form.bradavanAvailableProcessing.Name &&
               this.Form.bradavanAvailableProcessing.SelectedItems.Count == 0)
            {
                this.DisplayConfigParams(false);
                return;
            }

            if (selectedListView.Name == this.Form.bradavanActiveProcessing.Name &&
               this.Form.bradavanActiveProcessing.SelectedItems.Count > 0)
            {
                this.Form.bradavanAvailableProcessing.SelectedItems.Clear();
            }

            if (selectedListView.Name == this.Form.bradavanAvailableProcessing.Name &&
               this.Form.bradavanAvailableProcessing.SelectedItems.Count > 0)
            {
                this.Form.bradavanActiveProcessing.SelectedItems.Clear();
            }

        }



        /// <summary>
        /// Rebuilds the second key control's query from the company chosen in the first, falling
        /// back to 0 when none is set.
        /// </summary>
        private void EcCle1_Enter(object sender, EventArgs e)
        {
            this.Form.ecCle1.Requete = PartProcesses_Factory.GetPartProcessesByCpyIdQuery(this.Form.ecCle0.ValeurCleInt.ToInt32(0));
        }

        /// <summary>
        /// Exactly one selected active item shows its options. Several selected active items, or
        /// any change in the available list, clear selectedObject and hide the panel; an active
        /// list with no selection is handled by BradavanProcessing_ItemSelectionChanged.
        /// </summary>
        private void ConfigParamsSelectionChanged(object sender, EventArgs e)
        {
            if (((ListViewEx)sender).Name == this.Form.bradavanActiveProcessing.Name &&
              this.Form.bradavanActiveProcessing.SelectedItems.Count == 1)
            {
                // Ids are matched as strings because Tag holds a boxed value; the object found
                // comes from availableProcessingObjects, not from the configuration list.
                var po = this.availableProcessingObjects.Find(ft =>
                ft.Id.ToString() == this.Form.bradavanActiveProcessing.SelectedItems[0].Tag.ToString());

                this.DisplayOptionsPanel(po);
                this.DisplayConfigParams(true);

            }
            else if (((ListViewEx)sender).Name == this.Form.bradavanActiveProcessing.Name &&
                     this.Form.bradavanActiveProcessing.SelectedItems.Count > 1)
            {
                this.selectedObject = null;
                this.DisplayConfigParams(false);
            }
            else if (((ListViewEx)sender).Name == this.Form.bradavanAvailableProcessing.Name)
            {
                this.selectedObject = null;
                this.DisplayConfigParams(false);
            }
        }

        /// <summary>
        /// Detaches the property handler from the object currently held in selectedObject, hooks it
        /// to the new one (null is allowed) and binds the new one to the binding source.
        /// </summary>
        private void DisplayOptionsPanel(ProcessingObject po)
        {
            if (this.selectedObject != null)
            {
                this.selectedObject.PropertyChanged -= this.SelectedObject_PropertyChanged;
            }

            this.selectedObject = po;

            if (this.selectedObject != null)
            {
                this.selectedObject.PropertyChanged += this.SelectedObject_PropertyChanged;
            }

            this.Form.bsProcessingObject.DataSource = po;

        }

        /// <summary>
        /// Puts the edited object back into the configuration at the entry with the same Id and
        /// re-serializes the whole configuration into PRC_OPT; an object no longer in the
        /// configuration changes nothing.
        /// </summary>
        private void SelectedObject_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            ProcessingObject po = sender as ProcessingObject;

            if (this.processingConfig != null)
            {
                int index = this.processingConfig.List.FindIndex(ft => ft.Id == po.Id);

                if (index != -1)
                {
                    this.processingConfig.List[index] = po;
                    this.drDossier.PRC_OPT = AutoProcessingConfiguration.Serialize(processingConfig);
                }
            }
        }

        /// <summary>
        /// The drag data is the source ListViewEx itself, as passed by BradavanProcessing_ItemDrag,
        /// so a drop is accepted only from the other list and a drop onto the same list is refused.
        /// </summary>
        private void BradavanProcessing_DragOver(object sender, DragEventArgs e)
        {
            if (((ListViewEx)sender).Name == this.Form.bradavanActiveProcessing.Name)
            {
                if ((ListViewEx)e.Data.GetData(typeof(ListViewEx)) == this.Form.bradavanAvailableProcessing)
                {
                    e.Effect = DragDropEffects.All;

                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if (((ListViewEx)sender).Name == this.Form.bradavanAvailableProcessing.Name)
            {
                if ((ListViewEx)e.Data.GetData(typeof(ListViewEx)) == this.Form.bradavanActiveProcessing)
                {
                    e.Effect = DragDropEffects.All;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Dropping on the active list acts like the add button and dropping on the available list
        /// acts like the remove button; those paths move the source list's selected items, which
        /// are the dragged ones.
        /// </summary>
        private void BradavanProcessing_DragDrop(object sender, DragEventArgs e)
        {
            if (((ListViewEx)sender).Name == this.Form.bradavanActiveProcessing.Name)
            {
                this.HandleListViewDoubleClick(this.Form.btnAddValues, new System.EventArgs());
            }
            else if (((ListViewEx)sender).Name == this.Form.bradavanAvailableProcessing.Name)
            {
                this.HandleListViewDoubleClick(this.Form.btnRemoveValues, new System.EventArgs());
            }

        }

        /// <summary>
        /// Starts the drag with the list view itself as data, not the dragged item, so the drop
        /// handlers work on the current selection.
        /// </summary>
        private void BradavanProcessing_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (((ListViewEx)sender).Name == this.Form.bradavanActiveProcessing.Name)
            {
                this.Form.bradavanActiveProcessing.DoDragDrop(this.Form.bradavanActiveProcessing, DragDropEffects.Move);
            }
            else if (((ListViewEx)sender).Name == this.Form.bradavanAvailableProcessing.Name)
            {
                this.Form.bradavanAvailableProcessing.DoDragDrop(this.Form.bradavanAvailableProcessing, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Shared handler for double-clicks, both buttons and drops. Double-clicking the available
        /// list moves right and the active list moves left. A button acts only when its source list
        /// has a selection, and any other sender is ignored.
        /// </summary>
        private void HandleListViewDoubleClick(object sender, EventArgs e)
        {

            BradavanSelectionEmplacement destination = default(BradavanSelectionEmplacement);

            ListViewEx source = null;

            if (sender is ListViewEx)
            {
                source = sender as ListViewEx;
                destination = (source.Name == this.Form.bradavanAvailableProcessing.Name) ? BradavanSelectionEmplacement.Right : BradavanSelectionEmplacement.Left;
            }
            else if (sender is ButtonX)
            {
                if (((ButtonX)sender).Name == this.Form.btnAddValues.Name && this.Form.bradavanAvailableProcessing.SelectedItems.Count > 0)
                {
                    source = this.Form.bradavanAvailableProcessing;
                    destination = BradavanSelectionEmplacement.Right;
                }
                else if (((ButtonX)sender).Name == this.Form.btnRemoveValues.Name && this.Form.bradavanActiveProcessing.SelectedItems.Count > 0)
                {
                    source = this.Form.bradavanActiveProcessing;
                    destination = BradavanSelectionEmplacement.Left;
                }
                else
                {
                    return;
                }
            }
            else return;


            List<ListViewItem> items = new List<ListViewItem>();

            foreach (ListViewItem li in source.SelectedItems)
            {
                var item = li;

                items.Add(item);

                // Removing matches the configuration entry by the Tag's integer Id, with -1 as the
                // fallback, which matches no entry.
                if (destination == BradavanSelectionEmplacement.Left)
                {
                    var index = this.processingConfig.List.FindIndex(po => po.Id == item.Tag.ToInt32(-1));

                    if (index != -1)
                    {
                        this.processingConfig.List.RemoveAt(index);
                    }

                    if (index != -1)
                    {
                        this.form.bradavanActiveProcessing.SelectedItems.Clear();
                    }
                }

                if (destination == BradavanSelectionEmplacement.Right)
                {
                    // Adding puts the available instance itself into the configuration, so later
                    // edits through the options panel change the same object that gets serialized.
                    var po = this.availableProcessingObjects.Find(x => x.Id.ToString() == item.Tag.ToString());

                    if (po != null)
                    {
                        this.processingConfig.List.Add(po);
                    }
                }


            }

            this.MoveItems(items, destination);

            // The panel is shown only when the active list has exactly one selected item; for
            // example, adding two items leaves both clones selected, so the count is 2 and the
            // panel stays hidden.
            DisplayConfigParams(this.form.bradavanActiveProcessing.Items.Count > 0
                                && this.form.bradavanActiveProcessing.SelectedItems.Count == 1);

            var assemblyConfig = AutoProcessingConfiguration.Serialize(this.processingConfig);

            // The new serialized text is written to PRC_OPT only when it differs from what the
            // record already holds; otherwise PRC_OPT keeps the same text.
            if(assemblyConfig != this.drDossier.PRC_OPT.ToString())
            {
                this.drDossier.PRC_OPT = assemblyConfig;
            }

           

        }

        #endregion

    }
}
