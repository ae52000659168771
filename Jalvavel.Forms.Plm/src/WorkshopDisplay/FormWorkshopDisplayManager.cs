/*
 * Edits one workshop display record: an ordered list of workshop objects (a 3D project view, a
 * document, balance analyses and dashboard gadgets) that is serialized into the record's WKD_OPT
 * column. Open or New loads or creates the row and a Param, and AfterOpenAndNew builds the catalog
 * of possible objects and fills both list views. The user moves items between the catalog
 * (lvValues) and the current selection (lvCurrentValues) with buttons, double-clicks or drag and
 * drop, reorders them, and edits the selected one in sdValues. After every such change
 * FillObject3D rebuilds _oParam from the current list view and writes it back to the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Analysis.Dashboard;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Analysis.Gadget;
using NormeLin.Plm.Enums;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.WorkshopDisplay.Options;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Param = NormeLin.Plm.WorkshopDisplay.Options.Param;
using Project = NormeLin.Plm.WorkshopDisplay.Options.Project;

namespace Jalvavel.Forms.Plm.WorkshopDisplay
{
    /// <summary>
    /// Shared state: _oParam.List mirrors lvCurrentValues in display order, and the Tag of each row
    /// in either list view is the WorkshopObject that row shows. Load must run before
    /// AfterOpenAndNew, because the catalog and the gadget names are built from the tables Load
    /// fetches.
    /// </summary>
    public class FormWorkshopDisplayManager : FormStandardManager<FormWorkshopDisplay>
    {
        #region Member
        /// <summary>
        /// Display names already given out during the current DisplayValues pass; AddValueElement
        /// checks it to keep generated gadget names distinct, and DisplayValues clears it before
        /// each rebuild.
        /// </summary>
        private List<String> UnusedNames { get; set; }

        private Dashboard_Table _tDashboard { get; set; }
        private DashboardGadget_Table _tDashboardGadget { get; set; }
        private Gadget_Table _tGadget { get; set; }

        private WorkshopDisplay_Table _tWorkshopDisplay;
        private WorkshopDisplay_Row _dWorkshopDisplay;

        /// <summary>
        /// Project ids and names for the open company, read through the PrjId and PrjName columns;
        /// UpgradeParameter relies on it, so it must be loaded by Open first.
        /// </summary>
        private DataTable _dtProjectNames;

        /// <summary>
        /// Company id parsed from Key1 in Open or New; it selects the project names and is stamped
        /// on a new row.
        /// </summary>
        private Int32 _iCpyId;

        /// <summary>
        /// Working copy of the record's options; its List is the ordered content of
        /// lvCurrentValues.
        /// </summary>
        private Param _oParam;

        /// <summary>
        /// Catalog shown in lvValues: one 3D project, one document, one balance per BalanceAnalysis
        /// value and one gadget per dashboard-gadget row.
        /// </summary>
        private List<WorkshopObject> _lPossiblesObjects;

        private Boolean _bDrawingStatus;
        #endregion

        #region Constructor
        public FormWorkshopDisplayManager()
            : base()
        {
            this.LockStandard = new LockStandard(this.Name, "PriroBex.WorkshopDisplayForm:");

            UnusedNames = new List<string>();

            _lPossiblesObjects = new List<WorkshopObject>();
        }
        #endregion

        #region Overrides
        #region Events
        /// <summary>
        /// Each handler attached here is detached in UnhandleEvents, so the two lists must be kept
        /// in step when a handler is added or removed. Double-clicking either list moves the
        /// selection across; dropping on a list performs the reverse list's button action.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.lvCurrentValues.DoubleClick += this.OnBtnRemoveClick;
            this.Form.lvCurrentValues.SelectedIndexChanged += OnlvCurrentValuesSelectedIndexChanged;
            this.Form.ecCle1.Enter += OnecCle1Enter;
            this.Form.btnDown.Click += OnbtnDownClick;
            this.Form.btnRemoveValues.Click += this.OnBtnRemoveClick;
            this.Form.btnUp.Click += OnbtnUpClick;
            this.Form.btnAddValues.Click += this.OnBtnAddClick;
            this.Form.lvValues.ItemDrag += OnlvValuesItemDrag;
            this.Form.lvCurrentValues.ItemDrag += OnlvCurrentValuesItemDrag;
            this.Form.lvValues.DragDrop += Form_DragDrop;
            this.Form.lvCurrentValues.DragDrop += Form_DragDrop_1;
            this.Form.lvValues.DragOver += Form_DragOver;
            this.Form.lvCurrentValues.DragOver += OnlvCurrentValuesDragOver;
            this.Form.lvValues.DoubleClick += this.OnBtnAddClick;
            this.Form.sdValues.ValuesChanged += this.OnsdValuesValuesChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.lvCurrentValues.DoubleClick -= this.OnBtnRemoveClick;
            this.Form.lvCurrentValues.SelectedIndexChanged -= OnlvCurrentValuesSelectedIndexChanged;
            this.Form.ecCle1.Enter -= OnecCle1Enter;
            this.Form.btnDown.Click -= OnbtnDownClick;
            this.Form.btnRemoveValues.Click -= this.OnBtnRemoveClick;
            this.Form.btnUp.Click -= OnbtnUpClick;
            this.Form.btnAddValues.Click -= this.OnBtnAddClick;
            this.Form.lvValues.ItemDrag -= OnlvValuesItemDrag;
            this.Form.lvCurrentValues.ItemDrag -= OnlvCurrentValuesItemDrag;
            this.Form.lvValues.DragDrop -= Form_DragDrop;
            this.Form.lvCurrentValues.DragDrop -= Form_DragDrop_1;
            this.Form.lvValues.DragOver -= Form_DragOver;
            this.Form.lvCurrentValues.DragOver -= OnlvCurrentValuesDragOver;
            this.Form.lvValues.DoubleClick -= this.OnBtnAddClick;
            this.Form.sdValues.ValuesChanged -= this.OnsdValuesValuesChanged;
        }
        #endregion
        #region File
        /// <summary>
        /// Dashboard-gadget, dashboard and gadget tables are read once here; FillPossibleObjects
        /// enumerates the first, and AddValueElement joins all three to name gadgets.
        /// </summary>
        public override void Load()
        {
            base.Load();

            _tDashboardGadget = DashboardGadget_Factory.GetAll();
            _tDashboard = Dashboard_Factory.GetAll();
            _tGadget = Gadget_Factory.GetAll();

            this.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        /// <summary>
        /// Key1 is the company id and Key2 the display record id. The project names are loaded
        /// before the options are deserialized because UpgradeParameter looks saved project filters
        /// up in them.
        /// </summary>
        protected override void Open(String Key1, String Key2)
        {
            base.Open(Key1, Key2);

            //Table
            _iCpyId = Convert.ToInt32(Key1);
            _dtProjectNames = Project_Factory.GetAllProjectNames(_iCpyId);
            this.Form.sdValues.Projects = _dtProjectNames;
            _tWorkshopDisplay = WorkshopDisplay_Factory.GetById(Key2.ToInt32());
            if(_tWorkshopDisplay != null)
                _dWorkshopDisplay = _tWorkshopDisplay.GetFirst();

            //Object
            _oParam = new Param();
            _oParam.List = new List<WorkshopObject>();
            // A blank WKD_OPT, or one that deserializes to null, leaves _oParam as the empty list
            // created above.
            if(_dWorkshopDisplay != null)
                if(!String.IsNullOrWhiteSpace(_dWorkshopDisplay.WKD_OPT.ToString()))
                {
                    Param tempParam = Param.Deserialize(_dWorkshopDisplay.WKD_OPT.ToString());

                    if(tempParam != null)
                        _oParam = UpgradeParameter(tempParam);
                }

            // The table is registered with SpDatabase here and removed again in BeforeClose.
            SpDatabase.Add(_tWorkshopDisplay);

            //LockStandard
            this.LockStandard.Key = LockKey.Key(_dWorkshopDisplay.WKD_ID.ToString());
        }

        /// <summary>
        /// _oParam and the company id are set before base.New runs, and the row is created
        /// afterwards from the empty table that id -1 returns, carrying the given name and the
        /// company.
        /// </summary>
        protected override void New(string Key1, string Nom)
        {
            _oParam = new Param();
            _oParam.List = new List<WorkshopObject>();

            _iCpyId = Convert.ToInt32(Key1);

            base.New(Key1, Nom);

            _tWorkshopDisplay = WorkshopDisplay_Factory.GetById(-1);

            _dWorkshopDisplay = new WorkshopDisplay_Row(_tWorkshopDisplay.GetTable());

            _dWorkshopDisplay.WKD_NAM = Nom;
            _dWorkshopDisplay.CPY_ID = _iCpyId;

            _tWorkshopDisplay.NewRow(_dWorkshopDisplay);

            SpDatabase.Add(_tWorkshopDisplay);
        }

        /// <summary>
        /// Runs after both Open and New and ends by rebuilding the catalog and both list views
        /// through FillPossibleObjects.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            this.Form.sdValues.CpyId = _iCpyId;

            // With several companies the drawing-status flag comes from the company parameter
            // "Plm.DrawingStatus", where the value 1 means on; otherwise the global setting is
            // used.
            if(CurrentCompany.Multi)
                this._bDrawingStatus = Convert.ToInt32(NormeLin.Base.Param.Param_Factory.ValeurParam(CurrentCompany.ID, "Plm.DrawingStatus", 0)) == 1;
            else
                this._bDrawingStatus = ValvoNia.Base.Param.DrawingStatus;

            this.Form.sdValues.DrawingStatus = _bDrawingStatus;

            // Binding the row makes the form's bound controls show and edit this record.
            this.Form.bsConf.DataSource = _dWorkshopDisplay;

            this.Form.lvCurrentValues.SelectedItems.Clear();

            FillPossibleObjects();
        }

        protected override void AfterSave()
        {
            // A created record only gets its id on save, so the lock key is set here for it; Open
            // sets it for an existing one.
            if(bEnCreation)
                this.LockStandard.Key = LockKey.Key(_dWorkshopDisplay.WKD_ID.ToString());

            base.AfterSave(); ;
        }

        /// <summary>
        /// Rebuilds _oParam from whatever WKD_OPT the row holds now, redraws both lists and then
        /// tries to keep the user's place.
        /// </summary>
        protected override void Cancel()
        {
            // The single selected row is remembered by index only, because DisplayValues replaces
            // every ListViewItem.
            Int32 iSelectedIndex = -1;
            if(this.Form.lvCurrentValues.SelectedItems.Count == 1)
                iSelectedIndex = this.Form.lvCurrentValues.SelectedItems[0].Index;

            if(!String.IsNullOrWhiteSpace(_dWorkshopDisplay.WKD_OPT.ToString()))
            {
                Param tempParam = Param.Deserialize(_dWorkshopDisplay.WKD_OPT.ToString());
                if(tempParam != null)
                    _oParam = UpgradeParameter(tempParam);
            }
            else
                _oParam.List.Clear();

            DisplayValues();

            // The index is reapplied only if the rebuilt list is still long enough, e.g. a
            // remembered index 3 is dropped when only 2 rows remain.
            if(iSelectedIndex > -1)
                if(iSelectedIndex < this.Form.lvCurrentValues.Items.Count)

                    this.Form.lvCurrentValues.Items[iSelectedIndex].Selected = true;
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            // The row is removed only when the delete was not cancelled.
            if(!e.Cancel)
                _tWorkshopDisplay.Remove(_dWorkshopDisplay);
        }

        protected override void BeforeClose()
        {
            base.BeforeClose();
            _oParam = null;
            SpDatabase.Remove(_tWorkshopDisplay);
        }
        #endregion
        #endregion
        #region Methods
        /// <summary>
        /// Rebuilds the catalog from scratch on each call, so it reflects the dashboard-gadget
        /// table fetched in Load.
        /// </summary>
        private void FillPossibleObjects()
        {
            _lPossiblesObjects.Clear();

            _lPossiblesObjects.Add(new WorkshopProject3D());
            _lPossiblesObjects.Add(new WorkshopDocument());

            // One balance entry is created for every value of the BalanceAnalysis enum.
            foreach(BalanceAnalysis eBalance in Enum.GetValues(typeof(BalanceAnalysis)))
                _lPossiblesObjects.Add(new WorkshopBalance() { TypeBalance = eBalance });

            //Fill lvPossible
            DashboardGadget_Row tList = _tDashboardGadget.GetFirst();

            // The table is walked with GetFirst and GetNext until GetNext returns null.
            while(tList != null)
            {
                _lPossiblesObjects.Add(new WorkshopGadget()
                {
                    DGA_ID = tList.DGA_ID.ToInt32()
                });

                tList = _tDashboardGadget.GetNext();
            }

            DisplayValues();
        }

        /// <summary>
        /// Rebuilds both list views: the whole catalog first, then the saved elements in _oParam
        /// order. Building lvValues first matters, since it gives catalog gadgets their generated
        /// names and fills UnusedNames before the saved elements are added.
        /// </summary>
        private void DisplayValues()
        {
            this.Form.lvCurrentValues.Items.Clear();

            this.Form.lvValues.Items.Clear();
            this.UnusedNames.Clear();
            this.Form.lvValues.Groups.Clear();
            foreach(WorkshopObject oElement in _lPossiblesObjects)
                AddValueElement(oElement, this.Form.lvValues);

            if(this._oParam != null)
                foreach(WorkshopObject oElement in this._oParam.List)
                {
                    // Each saved element is added once for every catalog entry it Equals, so a
                    // saved element that matches no catalog entry is not shown and is dropped the
                    // next time FillObject3D runs.
                    for(Int32 iElement = 0; (iElement < this._lPossiblesObjects.Count); iElement++)
                    {
                        if(!oElement.Equals(_lPossiblesObjects[iElement]))
                            continue;

                        // A saved gadget takes the catalog entry's generated name and then
                        // replaces that entry in the catalog, so the catalog from then on holds
                        // the saved object, with its settings.
                        if(oElement.GetType() == typeof(WorkshopGadget))
                        {
                            ((WorkshopGadget)oElement).Name = ((WorkshopGadget)_lPossiblesObjects[iElement]).Name;
                            _lPossiblesObjects[iElement] = oElement;
                        }

                        AddValueElement(oElement, this.Form.lvCurrentValues);
                    }
                }
        }

        /// <summary>
        /// Builds one ListViewItem whose Tag is oItem and whose columns are always: text, time, a
        /// type-specific detail, comment. OnsdValuesValuesChanged relies on that order when it
        /// writes SubItems 1 to 3. A null item throws ArgumentNullException.
        /// </summary>
        private void AddValueElement(WorkshopObject oItem, ListView oLv)
        {
            String sGroup = String.Empty;
            ListViewGroup oGroup;
            ListViewItem oView;

            if(oItem == null)
                throw new ArgumentNullException();

            // Only the catalog is grouped: gadgets and balances get a translated upper-case group,
            // while 3D and document items keep sGroup as String.Empty and so share one group,
            // created the first time it is looked up and missing.
            if(oLv == this.Form.lvValues)
            {
                if(oItem.GetType() == typeof(WorkshopGadget))
                    sGroup = Traduction.TradWord("Gadget").ToUpper();
                if(oItem.GetType() == typeof(WorkshopBalance))
                    sGroup = Traduction.TradWord("Balance").ToUpper();

                oGroup = oLv.Groups[sGroup];

                if(oGroup == null)
                {
                    oGroup = new ListViewGroup(sGroup, sGroup);
                    oLv.Groups.Add(oGroup);
                }

                oView = new ListViewItem(oGroup);
            }
            else
                oView = new ListViewItem();

            oView.Tag = oItem;

            // Time is read as seconds, e.g. 90 is shown as 00:01:30.
            oView.SubItems.Add(TimeSpan.FromSeconds(((WorkshopObject)oView.Tag).Time.ToDouble(0)).ToString());

            if(oItem.GetType() == typeof(WorkshopGadget))
            {
                WorkshopGadget oGadget = (WorkshopGadget)oItem;
                DashboardGadget_Row oGadgetRow = this._tDashboardGadget.SelectFirst("DGA_ID=" + oGadget.DGA_ID.ToString());

                if(oGadgetRow != null)
                {
                    // A gadget with no name gets "Dashboard name - Gadget name" from the joined
                    // rows. If that text is already in UnusedNames a counter is appended, e.g. a
                    // second gadget on the same dashboard and gadget becomes "A - B - (1)" and a
                    // third "A - B - (2)". The result is stored on the gadget, so later calls
                    // reuse it.
                    if(oGadget.Name == null)
                    {
                        string sToAdd = this._tDashboard.SelectFirst("DSH_ID=" + (oGadgetRow.DSH_ID ?? null)).DSH_NAM.ToString() + " - " + this._tGadget.SelectFirst("GAD_ID=" + (oGadgetRow.GAD_ID ?? null)).GAD_NAM.ToString();
                        int iIndex = 1;

                        oView.Text = sToAdd;

                        while(this.UnusedNames.Contains(oView.Text))
                        {
                            oView.Text = sToAdd + " - (" + iIndex + ")";
                            iIndex++;
                        }
                        oGadget.Name = oView.Text;
                    }
                    else
                        oView.Text = oGadget.Name;
                }

                // Gadgets have no detail, so an empty detail column keeps the comment at
                // SubItems[3].
                oView.SubItems.Add("");
            }

            if(oItem.GetType() == typeof(WorkshopProject3D))
            {
                oView.Text = Traduction.TradWord("3d display");

                string sValues = GetElementStatus(oView);

                String sFilterStatus = Traduction.TradWord("3dFilter") + " - " + ((WorkshopProject3D)oView.Tag).Filter;

                oView.SubItems.Add(sFilterStatus + sValues);
            }

            if(oItem.GetType() == typeof(WorkshopDocument))
            {
                oView.Text = Traduction.TradWord("Document");
                oView.SubItems.Add(Traduction.TradWord("Path") + " - " + ((WorkshopDocument)oView.Tag).Path);
            }

            if(oItem.GetType() == typeof(WorkshopBalance))
            {
                WorkshopBalance oBalance = (WorkshopBalance)oItem;
                oView.Text = oBalance.TypeBalance.GetTrad();

                string sFilterStatus = Traduction.TradWord("3dFilter") + " - " + ((WorkshopBalance)oView.Tag).Filter;
                string sValues = GetElementStatus(oView);

                oView.SubItems.Add(sFilterStatus + sValues);
            }

            // The bare name is registered before the catalog prefix below is added, so uniqueness
            // is checked without the "GADGET - " or "BALANCE - " part.
            if(!this.UnusedNames.Contains(oView.Text))
                this.UnusedNames.Add(oView.Text);

            if(oLv.Name == "lvValues")
            {
                if(oItem.GetType() == typeof(WorkshopGadget))
                {
                    oView.Text = Traduction.TradWord("Gadget").ToUpper() + " - " + oView.Text;
                }

                if(oItem.GetType() == typeof(WorkshopBalance))
                {
                    oView.Text = Traduction.TradWord("Balance").ToUpper() + " - " + oView.Text;
                }
            }

            oView.SubItems.Add(((WorkshopObject)oView.Tag).Comment);

            oLv.Items.Add(oView);
        }

        /// <summary>
        /// Builds the suffix appended to the filter text of a 3D project or balance row; it returns
        /// an empty string for other types and for items without a status or project filter.
        /// </summary>
        private String GetElementStatus(ListViewItem oListViewItemSelected)
        {
            List<String> lStatus = new List<String>();
            String sValues = string.Empty;

            if((oListViewItemSelected.Tag is WorkshopProject3D))
                if(((WorkshopProject3D)oListViewItemSelected.Tag).FilterParam is WorkshopStatusFilter)
                {
                    // Statuses are sorted by enum value and joined, e.g. two statuses give " - A,
                    // B. ".
                    List<DrawingStatus> drawingStatusList = ((WorkshopStatusFilter)((WorkshopProject3D)oListViewItemSelected.Tag).FilterParam).List.OrderBy(x => x).ToList();
                    if(drawingStatusList.Count > 0)
                    {
                        foreach(DrawingStatus drawingStatus in drawingStatusList)
                            lStatus.Add(drawingStatus.GetTrad());

                        sValues = " - " + string.Join(", ", lStatus.ToArray()) + ". ";
                    }
                }

            if(oListViewItemSelected.Tag is WorkshopProject3D)
                if(((WorkshopProject3D)oListViewItemSelected.Tag).FilterParam is WorkshopProjectFilter)
                {
                    // Project names are sorted, and at most five are listed: with 2 projects the
                    // result is " - A, B." and with 7 it is " - A, B, C, D, E ...", the loop
                    // stopping after the fifth name.
                    List<Project> projectList = ((WorkshopProjectFilter)((WorkshopProject3D)oListViewItemSelected.Tag).FilterParam).ProjectList.OrderBy(x => x.Name).ToList();
                    if(projectList != null)
                        if(projectList.Count > 0)
                        {
                            sValues = " - ";

                            for(Int32 i = 0; i < projectList.Count; i++)
                            {
                                if(i < projectList.Count - 1 && i < 4)
                                    sValues += projectList[i].Name.Trim() + ", ";
                                else
                                {
                                    sValues += projectList[i].Name.Trim();
                                    if(i < projectList.Count - 1)
                                        sValues += " ...";
                                    else
                                        sValues += ".";
                                    break;
                                }
                            }
                        }
                }

            // Balances repeat the 3D project logic above on their own filter.
            if(oListViewItemSelected.Tag is WorkshopBalance)
                if(((WorkshopBalance)oListViewItemSelected.Tag).FilterParam is WorkshopStatusFilter)
                {
                    List<DrawingStatus> drawingStatusList = ((WorkshopStatusFilter)((WorkshopBalance)oListViewItemSelected.Tag).FilterParam).List.OrderBy(x => x).ToList();
                    if(drawingStatusList.Count > 0)
                    {
                        foreach(DrawingStatus drawingStatus in drawingStatusList)
                            lStatus.Add(drawingStatus.GetTrad());

                        sValues = " - " + string.Join(", ", lStatus.ToArray()) + ". ";
                    }
                }

            if(oListViewItemSelected.Tag is WorkshopBalance)
                if(((WorkshopBalance)oListViewItemSelected.Tag).FilterParam is WorkshopProjectFilter)
                {
                    List<Project> projectList = ((WorkshopProjectFilter)((WorkshopBalance)oListViewItemSelected.Tag).FilterParam).ProjectList.OrderBy(x => x.Name).ToList();
                    if(projectList != null)
                        if(projectList.Count > 0)
                        {
                            sValues = " - ";

                            for(Int32 i = 0; i < projectList.Count; i++)
                            {
                                if(i < projectList.Count - 1 && i < 4)
                                    sValues += projectList[i].Name.Trim() + ", ";
                                else
                                {
                                    sValues += projectList[i].Name.Trim();
                                    if(i < projectList.Count - 1)
                                        sValues += " ...";
                                    else
                                        sValues += ".";
                                    break;
                                }
                            }
                        }
                }
            return sValues;
        }

        /// <summary>
        /// Copies the Tag of every row of lvCurrentValues into _oParam.List in display order, so
        /// the row order is the saved order, then serializes the Param into the bound row. An empty
        /// serialization leaves the previous WKD_OPT in place.
        /// </summary>
        private void FillObject3D()
        {
            if(this.Form.lvCurrentValues.Items.Count > 0)
            {
                _oParam.List.Clear();

                for(Int32 iItem = 0; iItem < this.Form.lvCurrentValues.Items.Count; iItem++)
                {
                    ListViewItem lvCurrent = this.Form.lvCurrentValues.Items[iItem];

                    if(lvCurrent != null)
                        _oParam.List.Add(lvCurrent.Tag as WorkshopObject);
                }
            }
            else
            {
                _oParam.List.Clear();
            }

            String sValue = Param.Serialize(_oParam);
            if(!String.IsNullOrWhiteSpace(sValue))
                _dWorkshopDisplay.WKD_OPT = sValue;
        }

        /// <summary>
        /// Refreshes, in place, the name of every project held in a project filter of a 3D project
        /// or balance from _dtProjectNames, so renamed projects show current names; it returns the
        /// same Param. It expects every saved project id to be present in that table.
        /// </summary>
        private Param UpgradeParameter(Param oActualParameter)
        {
            foreach(WorkshopObject oElement in oActualParameter.List)
            {
                if(oElement is WorkshopProject3D)
                    if(((WorkshopObjectWithFilter)((WorkshopProject3D)oElement)).FilterParam is WorkshopProjectFilter)
                        if(((WorkshopProjectFilter)((WorkshopObjectWithFilter)((WorkshopProject3D)oElement)).FilterParam).ProjectList.Count > 0)
                            foreach(Project p in ((WorkshopProjectFilter)((WorkshopObjectWithFilter)((WorkshopProject3D)oElement)).FilterParam).ProjectList)
                            {
                                DataRow[] lToReplace = _dtProjectNames.Select("PrjId=" + p.Id.ToString()); ;

                                p.Name = lToReplace[0]["PrjName"].ToString();
                            }

                if(oElement is WorkshopBalance)
                    if(((WorkshopObjectWithFilter)((WorkshopBalance)oElement)).FilterParam is WorkshopProjectFilter)
                        if(((WorkshopProjectFilter)((WorkshopObjectWithFilter)((WorkshopBalance)oElement)).FilterParam).ProjectList.Count > 0)
                            foreach(Project p in ((WorkshopProjectFilter)((WorkshopObjectWithFilter)((WorkshopBalance)oElement)).FilterParam).ProjectList)
                            {
                                DataRow[] lToReplace = _dtProjectNames.Select("PrjId=" + p.Id.ToString()); ;

                                p.Name = lToReplace[0]["PrjName"].ToString();
                            }
            }

            return oActualParameter;
        }
        #endregion
        #region EventHandler

        /// <summary>
        /// The second key's query is rebuilt on entry so it lists only the displays of the company
        /// currently chosen in ecCle0.
        /// </summary>
        private void OnecCle1Enter(object sender, EventArgs e)
        {
            this.Form.ecCle1.Requete = WorkshopDisplay_Factory.QueryGetByCpyId(this.Form.ecCle0.ValeurCleInt.ToInt32());
        }


        /// <summary>
        /// Each selected catalog entry becomes a new object of the same type, copying only the
        /// balance type or the gadget name and id. The current row therefore starts from the type's
        /// defaults for time, filter and comment rather than sharing the catalog object.
        /// AddValueElement builds the displayed row from the Tag alone.
        /// </summary>
        private void OnBtnAddClick(object sender, EventArgs e)
        {
            foreach(ListViewItem lvCurrent in this.Form.lvValues.SelectedItems)
            {
                if(lvCurrent != null)
                {
                    ListViewItem oItem = new ListViewItem();
                    oItem.Text = lvCurrent.Text;
                    if(lvCurrent.Tag.GetType() == typeof(WorkshopProject3D))
                        oItem.Tag = new WorkshopProject3D();

                    if(lvCurrent.Tag.GetType() == typeof(WorkshopDocument))
                        oItem.Tag = new WorkshopDocument();

                    if(lvCurrent.Tag.GetType() == typeof(WorkshopBalance))
                    {
                        WorkshopBalance oBalance = new WorkshopBalance();
                        oBalance.TypeBalance = ((WorkshopBalance)lvCurrent.Tag).TypeBalance;
                        oItem.Tag = oBalance;
                    }

                    if(lvCurrent.Tag.GetType() == typeof(WorkshopGadget))
                    {
                        WorkshopGadget oGadget = new WorkshopGadget();
                        oGadget.Name = ((WorkshopGadget)lvCurrent.Tag).Name;
                        oGadget.DGA_ID = ((WorkshopGadget)lvCurrent.Tag).DGA_ID;

                        oItem.Tag = oGadget;
                    }

                    AddValueElement((WorkshopObject)oItem.Tag, this.Form.lvCurrentValues);

                    oItem.Selected = false;
                }
            }

            FillObject3D();
        }

        /// <summary>
        /// Removes the selected rows and re-serializes; the catalog is untouched, so removed items
        /// can be added again.
        /// </summary>
        private void OnBtnRemoveClick(object sender, EventArgs e)
        {
            foreach(ListViewItem lvItem in this.Form.lvCurrentValues.SelectedItems)
            {
                if(lvItem != null)
                    this.Form.lvCurrentValues.Items.Remove(lvItem);
            }
            FillObject3D();
        }

        /// <summary>
        /// Moves the single selected row one place down, re-serializes so the new order is saved,
        /// and reselects and focuses the moved row. Nothing happens with zero or several rows
        /// selected, or when the row is already last.
        /// </summary>
        private void OnbtnDownClick(object sender, EventArgs e)
        {
            if(this.Form.lvCurrentValues.SelectedItems.Count == 1)
            {
                ListViewItem oToMove = this.Form.lvCurrentValues.SelectedItems[0];

                if(oToMove != null)
                    if(oToMove.Index != this.Form.lvCurrentValues.Items.Count - 1)
                    {
                        Int32 iFromIndex = oToMove.Index;

                        this.Form.lvCurrentValues.Items.RemoveAt(iFromIndex);
                        this.Form.lvCurrentValues.Items.Insert(iFromIndex + 1, oToMove);
                        this.FillObject3D();
                        this.Form.lvCurrentValues.SelectedItems.Clear();
                        oToMove.Selected = true;
                        this.Form.lvCurrentValues.FocusedItem = oToMove;
                        this.Form.lvCurrentValues.Refresh();
                    }
            }
        }

        /// <summary>
        /// Mirror of OnbtnDownClick: moves the single selected row one place up unless it is
        /// already first.
        /// </summary>
        private void OnbtnUpClick(object sender, EventArgs e)
        {
            if(this.Form.lvCurrentValues.SelectedItems.Count == 1)
            {
                ListViewItem oToMove = this.Form.lvCurrentValues.SelectedItems[0];

                if(oToMove != null)
                    if(oToMove.Index != 0)
                    {
                        Int32 iFromIndex = oToMove.Index;

                        this.Form.lvCurrentValues.Items.RemoveAt(iFromIndex);
                        this.Form.lvCurrentValues.Items.Insert(iFromIndex - 1, oToMove);
                        this.FillObject3D();
                        this.Form.lvCurrentValues.SelectedItems.Clear();
                        oToMove.Selected = true;
                        this.Form.lvCurrentValues.FocusedItem = oToMove;
                        this.Form.lvCurrentValues.Refresh();
                    }
            }
        }

        /// <summary>
        /// The drag data is the source list view itself, not its items; the drop then acts on that
        /// list's current selection.
        /// </summary>
        private void OnlvValuesItemDrag(object sender, ItemDragEventArgs e)
        {
            this.Form.lvValues.DoDragDrop(this.Form.lvValues, DragDropEffects.Copy);
        }

        private void OnlvCurrentValuesItemDrag(object sender, ItemDragEventArgs e)
        {
            this.Form.lvCurrentValues.DoDragDrop(this.Form.lvCurrentValues, DragDropEffects.Copy);
        }

        /// <summary>
        /// Dropping on the catalog removes the selected current rows.
        /// </summary>
        private void Form_DragDrop(object sender, DragEventArgs e)
        {
            OnBtnRemoveClick(this.Form.btnRemoveValues, new EventArgs());
        }

        /// <summary>
        /// Dropping on the current list adds the selected catalog rows.
        /// </summary>
        private void Form_DragDrop_1(object sender, DragEventArgs e)
        {
            OnBtnAddClick(this.Form.btnAddValues, new EventArgs());
        }

        /// <summary>
        /// The catalog accepts only drags that come from lvCurrentValues, so dragging within one
        /// list does nothing.
        /// </summary>
        private void Form_DragOver(object sender, DragEventArgs e)
        {
            if((ListViewEx)e.Data.GetData(typeof(ListViewEx)) == this.Form.lvCurrentValues)
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The current list accepts only drags that come from the catalog.
        /// </summary>
        private void OnlvCurrentValuesDragOver(object sender, DragEventArgs e)
        {
            if((ListViewEx)e.Data.GetData(typeof(ListViewEx)) == this.Form.lvValues)
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Up and Down are enabled only for a single selected row that can move that way; the same
        /// single row is handed to sdValues for editing, and any other selection clears the editor.
        /// </summary>
        private void OnlvCurrentValuesSelectedIndexChanged(object sender, EventArgs e)
        {
            this.Form.btnUp.Enabled = this.Form.lvCurrentValues.SelectedItems.Count == 1 && !(this.Form.lvCurrentValues.SelectedItems[0].Index == 0);

            this.Form.btnDown.Enabled = this.Form.lvCurrentValues.SelectedItems.Count == 1 && !(this.Form.lvCurrentValues.SelectedItems[0].Index == this.Form.lvCurrentValues.Items.Count - 1);

            if(this.Form.lvCurrentValues.SelectedItems.Count == 1)
                this.Form.sdValues.Item = (WorkshopObject)this.Form.lvCurrentValues.SelectedItems[0].Tag;
            else
                this.Form.sdValues.Item = null;
        }

        /// <summary>
        /// Copies the editor's values into the selected row's columns (time, detail, comment) and
        /// then re-serializes. The saved options come from the Tag objects, so edits reach WKD_OPT
        /// only as far as sdValues stores them on those objects.
        /// </summary>
        private void OnsdValuesValuesChanged(object sender, EventArgs e)
        {
            ListViewItem lviSelected = null;

            if(this.Form.lvCurrentValues.SelectedItems.Count == 1)
            {
                lviSelected = this.Form.lvCurrentValues.SelectedItems[0];
                lviSelected.SubItems[1].Text = this.Form.sdValues.tbTime.TimeSpanValue.ToString();

                if(lviSelected.Tag is WorkshopDocument)
                    lviSelected.SubItems[2].Text = Traduction.TradWord("Path") + " - " + this.Form.sdValues.tbDoc.Text;

                if(lviSelected.Tag is WorkshopProject3D)
                    lviSelected.SubItems[2].Text = Traduction.TradWord("3dFilter") + " - " + ((WorkshopProject3D)lviSelected.Tag).Filter.ToString() + GetElementStatus(lviSelected);

                if(lviSelected.Tag is WorkshopBalance)
                    lviSelected.SubItems[2].Text = Traduction.TradWord("3dFilter") + " - " + ((WorkshopBalance)lviSelected.Tag).Filter.ToString() + GetElementStatus(lviSelected);

                lviSelected.SubItems[3].Text = this.Form.sdValues.tbComment.Text;
            }
            FillObject3D();
        }

        #endregion
    }
}
