/*
 * Edits one CAD import nomenclature record at a time. The binding source bsNomenc supplies the
 * current CadImportNomenclature. When its current item changes, the control loads shared lookup
 * tables once, refreshes the form from the record and runs the record's own value checks.
 * ValidationControl marks single input boxes through the error provider: it flags empty text or
 * non-positive numbers and, when contracts are enabled, contract and project problems, which it
 * also records on the record's CadPart. Callers read a checkbox tree of fixed-position nodes to
 * learn which fields are selected, while Unit and LockQty push their values into child controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Painting;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Treatment;
using NormeLin.Base.Unit;
using NormeLin.Base.Contract;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Geometry;
using ValvoNia.UI;
using ValvoNia.Base.Enums;
using DevComponents.AdvTree;
using Traduction = ValvoNia.Base.Traduction;
using Core = ValvoNia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ElnoRa.Data.Alridex.Cad
{
    public partial class CadNomenclatureControl : SpUserControl, ICustomTradItem
    {
        /// <summary>
        /// Display scaling helper, used by the constructor to resize the tree's column widths for
        /// the current DPI.
        /// </summary>
        private DpiManager _manager;
        /// <summary>
        /// Contract and project rows for the current company, loaded only when Param.Contract is
        /// on; otherwise it stays null.
        /// </summary>
        private DataTable _contractTable;

        #region Delegate
        public event NomenclatureCopyEventHandler NomenclatureCopied;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        internal ElnoRa.SpIntegerInput spIntegerInputQuantity;
        internal DBSearchTextBox dbtbTreatment;
        internal DBSearchTextBox dbtbMaterialGrade;
        internal DBSearchTextBox dbtbProfile;
        internal AutoCompleteDataTextBox acdtbDrawing;
        internal AutoCompleteDataTextBox acdtbAssembly;
        internal AutoCompleteDataTextBox acdtbPart;
        internal ElnoRa.SpDoubleInput dblInputScale;
        internal DBSearchTextBox dbtbPainting;
        internal DevComponents.DotNetBar.PanelEx pnlPrinc;
        internal ElnoRa.SPTextBox spTxtBoxComment1;
        internal ElnoRa.SPTextBox spTxtBoxComment2;
        internal ElnoRa.SPTextBox spTxtBoxComment3;
        internal ElnoRa.SPTextBox spTxtBoxDescription;
        internal AutoCompleteDataTextBox acdtbProject;
        internal ElnoRa.SPTextBox spTxtBoxComment4;
        internal ElnoRa.ErrorProvider errorProvider;
        private DevComponents.AdvTree.AdvTree advTree;
        internal AutoCompleteDataTextBox acdtbContract;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.Cell cell1;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.AdvTree.Cell cell2;
        private DevComponents.AdvTree.Node node4;
        private DevComponents.AdvTree.Cell cell3;
        private DevComponents.AdvTree.Node node7;
        private DevComponents.AdvTree.Cell cell4;
        private DevComponents.AdvTree.Node node5;
        private DevComponents.AdvTree.Cell cell5;
        private DevComponents.AdvTree.Node node6;
        private DevComponents.AdvTree.Cell cell6;
        private DevComponents.AdvTree.Node node8;
        private DevComponents.AdvTree.Cell cell7;
        private DevComponents.AdvTree.Node node9;
        private DevComponents.AdvTree.Cell cell8;
        private DevComponents.AdvTree.Node node10;
        private DevComponents.AdvTree.Cell cell9;
        private DevComponents.AdvTree.Node node11;
        private DevComponents.AdvTree.Cell cell10;
        private DevComponents.AdvTree.Node node12;
        private DevComponents.AdvTree.Cell cell11;
        private DevComponents.AdvTree.Node node13;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.Cell cell12;
        private DevComponents.AdvTree.Node node14;
        private DevComponents.AdvTree.Cell cell13;
        private DevComponents.AdvTree.Node node15;
        private DevComponents.AdvTree.Cell cell14;
        private DevComponents.AdvTree.Cell cell15;
        private DevComponents.AdvTree.Node node16;
        private DevComponents.AdvTree.Cell cell16;
        private DevComponents.AdvTree.ColumnHeader colWidth;
        private DevComponents.AdvTree.ColumnHeader colValue;
        internal ElnoRa.TexteBoxMesure tbmCalculatedLength;
        internal ElnoRa.TexteBoxMesure tbmCalculatedWidth;
        private DevComponents.AdvTree.Node node17;
        private DevComponents.AdvTree.Cell cell17;
        private DevComponents.AdvTree.Node node18;
        private DevComponents.AdvTree.Cell cell18;
        private DevComponents.AdvTree.Cell cell19;
        internal DevComponents.DotNetBar.ButtonX btnAllPartVisible;
        internal DevComponents.DotNetBar.ButtonX btnAllAssVisible;
        private DevComponents.AdvTree.Cell cell20;
        public System.Windows.Forms.BindingSource bsNomenc;
        private DevComponents.DotNetBar.Bar bar1;
        internal DevComponents.DotNetBar.ButtonItem btnCpyNomenclatureImport;
        private DevComponents.AdvTree.Node node19;
        private DevComponents.AdvTree.Cell cell21;
        internal DBSearchTextBox dbtbPartType;
        internal DevComponents.DotNetBar.ButtonItem btnCpyNomencFile;
        private DevComponents.DotNetBar.Bar barStatus;
        private DevComponents.DotNetBar.LabelItem lblStatus;
        #endregion

        #region Properties
        #region Data Members
        /// <summary>
        /// Record shown in the form, taken from bsNomenc.Current; it is reset to null whenever the
        /// binding source has no usable current item.
        /// </summary>
        private CadImportNomenclature _currentCadImportNomenclature;
        /// <summary>
        /// Record that was current before the latest selection change; the status label is built
        /// from it.
        /// </summary>
        private CadImportNomenclature _lastCadImportNomenclature;
        private string _lastInputAttribute;

        /// <summary>
        /// Lookup tables filled lazily on the first selection that has a current record, then kept
        /// for the life of the control.
        /// </summary>
        private Profile_Table _profiles;
        private Material_Table _materials;
        private Treatment_Table _treatments;
        private Painting_Table _paintings;
        private Part_Type_Table _partTypes;
        private bool _lockQty = false;
        #endregion

        public Unite Unit
        {
            set
            {
                // Pushes the unit to both calculated-measure boxes only when it actually changes,
                // so assigning the same unit again does nothing.
                if (_unit != value)
                {
                    _unit = value;
                    tbmCalculatedLength.SP_Unite = _unit;
                    tbmCalculatedWidth.SP_Unite = _unit;
                }
            }
            get { return _unit; }
        }

        /// <summary>
        /// This starting value is not pushed to the measure boxes here; they receive a unit only
        /// when the setter sees a different value.
        /// </summary>
        private Unite _unit = Param.Unite;

        public string LastInputAttribute
        {
            set
            {
                _lastInputAttribute = value;
            }
            get
            {
                return _lastInputAttribute;
            }
        }

        private bool _showDimensions = true;
        public bool ShowDimensions
        {
            set { _showDimensions = value; }
            get { return _showDimensions; }
        }

        private bool _showProfile = true;
        public bool ShowProfile
        {
            set
            {
                _showProfile = value;
            }
            get { return _showProfile; }
        }


        private bool _showScale = true;
        public bool ShowScale
        {
            set { _showScale = value; }
            get { return _showScale; }
        }

        /// <summary>
        /// Locking disables both the quantity input and its tree node (node7), so the quantity can
        /// be neither edited nor toggled; unlocking re-enables both.
        /// </summary>
        public bool LockQty
        {
            set
            {
                _lockQty = value;
                spIntegerInputQuantity.Enabled = !_lockQty;
                node7.Enabled = !_lockQty;
            }
            get
            {
                return _lockQty;
            }
        }

        #region UI Properties
        /// <summary>
        /// Each Is...Checked property reads the tree node at a fixed index, from 0 (contract) to 16
        /// (scale), so reordering, inserting or removing nodes in the tree shifts every mapping
        /// after that point.
        /// </summary>
        public Boolean IsContractChecked
        {
            get { return advTree.Nodes[0].Checked; }
        }
        public Boolean IsProjectChecked
        {
            get { return advTree.Nodes[1].Checked; }
        }
        public Boolean IsDrawingChecked
        {
            get { return advTree.Nodes[2].Checked; }
        }
        public Boolean IsAssemblyChecked
        {
            get { return advTree.Nodes[3].Checked; }
        }
        public Boolean IsPartChecked
        {
            get { return advTree.Nodes[4].Checked; }
        }
        public Boolean IsQuantityChecked
        {
            get { return advTree.Nodes[5].Checked; }
        }
        public Boolean IsProfileChecked
        {
            get { return advTree.Nodes[6].Checked; }
        }
        public Boolean IsMaterialChecked
        {
            get { return advTree.Nodes[7].Checked; }
        }
        public Boolean IsTreatmentChecked
        {
            get { return advTree.Nodes[8].Checked; }
        }
        public Boolean IsFinishChecked
        {
            get { return advTree.Nodes[9].Checked; }
        }
        public Boolean IsPartTypeChecked
        {
            get { return advTree.Nodes[10].Checked; }
        }
        public Boolean IsDescriptionChecked
        {
            get { return advTree.Nodes[11].Checked; }
        }
        public Boolean IsComment1Checked
        {
            get { return advTree.Nodes[12].Checked; }
        }
        public Boolean IsComment2Checked
        {
            get { return advTree.Nodes[13].Checked; }
        }
        public Boolean IsComment3Checked
        {
            get { return advTree.Nodes[14].Checked; }
        }
        public Boolean IsComment4Checked
        {
            get { return advTree.Nodes[15].Checked; }
        }
        public Boolean IsScaleChecked
        {
            get { return advTree.Nodes[16].Checked; }
        }
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the designer controls, starts with the status UI turned off, loads contract data
        /// when the contract feature is on and scales the two tree columns for the screen DPI.
        /// </summary>
        public CadNomenclatureControl()
        {
            InitializeComponent();
            _manager = DpiManager.GetDefault();
            ChangeStatusUIControl(false);
            if (Param.Contract)
            {
                // Loaded only when contracts are enabled, so code that reads _contractTable must
                // expect null when Param.Contract is false.
                _contractTable = Contract_Factory.GetDataTableContractProjectForCompany(CurrentCompany.ID);
            }
            // The contract node is hidden entirely when the contract feature is off.
            node1.Visible = Param.Contract;
            lblStatus.Text = string.Empty;
            // Both column widths go through GetY, which converts their designer widths to the
            // current DPI scale.
            this.colWidth.Width.Absolute = _manager.GetY(colWidth.Width.Absolute);
            this.colValue.Width.Absolute = _manager.GetY(colValue.Width.Absolute);
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs whenever bsNomenc moves to another item. It returns early after loading the new
        /// record; in every other case it falls through to the reset block at the end.
        /// </summary>
        private void bsNomenc_CurrentChanged(object sender, EventArgs e)
        {
            if (bsNomenc != null)
            {
                if (bsNomenc.DataSource != null)
                {
                    if (bsNomenc.Current != null)
                    {
                        // Each table is fetched only while it is still null, so only the first
                        // selection pays for the loads.
                        if (_profiles == null)
                            _profiles = Profile_Factory.GetAll();
                        if (_materials == null)
                            _materials = Material_Factory.GetAll();
                        if (_treatments == null)
                            _treatments = Treatment_Factory.GetAll();
                        if (_paintings == null)
                            _paintings = Painting_Factory.GetAll();
                        if (_partTypes == null)
                            _partTypes = Part_Type_Factory.GetAll();

                        // The label is built before _lastCadImportNomenclature is replaced, so it
                        // shows the project, drawing, assembly and part of the record selected
                        // before this one, separated by Keywords.MID_LINE.
                        if (_lastCadImportNomenclature != null)
                            lblStatus.Text = Traduction.TradWord(ControlsTraduction._ModelStatus) + Keywords.DOUBLEDOT_TAB + _lastCadImportNomenclature.Project + Keywords.MID_LINE + _lastCadImportNomenclature.Drawing + Keywords.MID_LINE + _lastCadImportNomenclature.Assembly + Keywords.MID_LINE + _lastCadImportNomenclature.Part;
                        // The order matters: the form is filled from the new record, then the
                        // record checks its own values, and only then does it become the "last"
                        // record for the next status line.
                        _currentCadImportNomenclature = bsNomenc.Current as CadImportNomenclature;
                        UpdateUserControl();
                        _currentCadImportNomenclature.CheckValues();
                        _lastCadImportNomenclature = _currentCadImportNomenclature;
                        return;
                    }

                }

            }
            // Reached when the binding source, its data source or its current item is null: the
            // form drops the record, clears all error marks, turns the status UI off and repaints.
            _currentCadImportNomenclature = null;
            errorProvider.ClearError();
            ChangeStatusUIControl(false);
            this.Refresh();
            return;
        }

        /// <summary>
        /// Validates one input box. isText chooses an emptiness check for text or a positive-number
        /// check for numeric boxes. It clears the box's own mark first, so each call sets a fresh
        /// mark. With no current record it only clears.
        /// </summary>
        private void ValidationControl(Control ctrl, bool isText)
        {
            errorProvider.SetError(ctrl, null);
            CadImportPart part = null;
            if (_currentCadImportNomenclature != null)
            {
                part = _currentCadImportNomenclature.CadPart;
                if ((isText && ctrl.Text.Length <= 0) || (!isText && ctrl.Text.ToDouble() <= 0))
                {
                    errorProvider.SetError(ctrl, Traduction.TradWord(ControlsTraduction._ShouldNotBeCompleted));
                    return;
                }

                if (errorProvider.GetError(ctrl) == Traduction.TradWord(ControlsTraduction._ShouldNotBeCompleted))
                    errorProvider.SetError(ctrl, null);

                if (Param.Contract)
                {
                    // The contract lookup runs only when the edited box is the project or the
                    // contract box, and only with the contract feature on.
                    if (ReferenceEquals(ctrl, acdtbProject) || ReferenceEquals(ctrl, acdtbContract))
                    {
                        // When ChecIfContractExist returns true, both boxes get the
                        // unknown-contract mark and an UnknownContract error is added to the part.
                        // Returning here skips the ContractProject check below.
                        if (ChecIfContractExist())
                        {
                            errorProvider.SetError(acdtbContract, Traduction.TradWord(ControlsTraduction._UnknownContract));
                            errorProvider.SetError(acdtbProject, Traduction.TradWord(ControlsTraduction._UnknownContract));
                            part.Errors.Add(new Core.Cad.Import.CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.UnknownContract));
                            return;
                        }
                        else
                        {
                            // Each mark is cleared only if it still holds the unknown-contract
                            // text, so a different message set by another check stays on the box.
                            if (errorProvider.GetError(acdtbContract) == Traduction.TradWord(ControlsTraduction._UnknownContract))
                                errorProvider.SetError(acdtbContract, null);
                            if (errorProvider.GetError(acdtbProject) == Traduction.TradWord(ControlsTraduction._UnknownContract))
                                errorProvider.SetError(acdtbProject, null);
                            // The error is removed by passing a new CadImportError with the same
                            // level and message; the part's list must treat such an instance as
                            // equal to the one added earlier.
                            part.Errors.Remove(new Core.Cad.Import.CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.UnknownContract));
                        }
                    }
                }
                // The ContractProject error comes from the part's own error list, not from this
                // control. When present, it marks both the project and the part boxes with the
                // wrong-contract text.
                if (part.HasError(CadImportErrorLevel.Error, CadImportErrorMessage.ContractProject))
                {
                    errorProvider.SetError(acdtbProject, Traduction.TradWord(ControlsTraduction._WrongContract));
                    errorProvider.SetError(acdtbPart, Traduction.TradWord(ControlsTraduction._WrongContract));
                }
                else
                {
                    // As above, a box is cleared only when its current message is the
                    // wrong-contract text; other messages are left in place.
                    if (errorProvider.GetError(acdtbProject) == Traduction.TradWord(ControlsTraduction._WrongContract))
                        errorProvider.SetError(acdtbProject, null);
                    if (errorProvider.GetError(acdtbPart) == Traduction.TradWord(ControlsTraduction._WrongContract))
                        errorProvider.SetError(acdtbPart, null);
                }
            }
        }
        #endregion
    }
}
