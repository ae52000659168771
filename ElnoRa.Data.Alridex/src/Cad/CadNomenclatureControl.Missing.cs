using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.Cad
{
    /// <summary>
    /// The pieces of CadNomenclatureControl that no piece holds (its designer part and five small
    /// routines), written from their callers. The tree's top-level rows follow the indices the
    /// Is...Checked properties read (contract, project, drawing, assembly, part, quantity, profile,
    /// material, treatment, finish, part type, description, comments 1 to 4, scale), then the two
    /// computed dimensions; each row hosts its input in its value cell. Which node is which row is
    /// taken from the pieces: node1 is the contract row (constructor), node7 the quantity row
    /// (LockQty), node5 the profile row, node15 the scale row and node16/node17 the dimension rows
    /// (SetVisibility), and LockReport hides every row but project, part, profile, part type,
    /// comment 4, scale and the dimensions.
    /// </summary>
    public partial class CadNomenclatureControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsNomenc = new BindingSource(this.components);
            this.errorProvider = new ElnoRa.ErrorProvider();
            this.pnlPrinc = new PanelEx();
            this.advTree = new DevComponents.AdvTree.AdvTree();
            this.colWidth = new DevComponents.AdvTree.ColumnHeader();
            this.colValue = new DevComponents.AdvTree.ColumnHeader();
            this.elementStyle1 = new ElementStyle();
            this.bar1 = new Bar();
            this.btnCpyNomenclatureImport = new ButtonItem();
            this.btnCpyNomencFile = new ButtonItem();
            this.barStatus = new Bar();
            this.lblStatus = new LabelItem();
            this.acdtbContract = new AutoCompleteDataTextBox();
            this.acdtbProject = new AutoCompleteDataTextBox();
            this.acdtbDrawing = new AutoCompleteDataTextBox();
            this.acdtbAssembly = new AutoCompleteDataTextBox();
            this.acdtbPart = new AutoCompleteDataTextBox();
            this.spIntegerInputQuantity = new ElnoRa.SpIntegerInput();
            this.dbtbProfile = new DBSearchTextBox();
            this.dbtbMaterialGrade = new DBSearchTextBox();
            this.dbtbTreatment = new DBSearchTextBox();
            this.dbtbPainting = new DBSearchTextBox();
            this.dbtbPartType = new DBSearchTextBox();
            this.spTxtBoxDescription = new ElnoRa.SPTextBox();
            this.spTxtBoxComment1 = new ElnoRa.SPTextBox();
            this.spTxtBoxComment2 = new ElnoRa.SPTextBox();
            this.spTxtBoxComment3 = new ElnoRa.SPTextBox();
            this.spTxtBoxComment4 = new ElnoRa.SPTextBox();
            this.dblInputScale = new ElnoRa.SpDoubleInput();
            this.tbmCalculatedLength = new ElnoRa.TexteBoxMesure();
            this.tbmCalculatedWidth = new ElnoRa.TexteBoxMesure();
            this.btnAllPartVisible = new ButtonX();
            this.btnAllAssVisible = new ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.bsNomenc)).BeginInit();
            this.pnlPrinc.SuspendLayout();
            this.SuspendLayout();

            this.bsNomenc.DataSource = typeof(ValvoNia.Cad.Import.CadImportNomenclature);
            this.bsNomenc.CurrentChanged += new EventHandler(this.bsNomenc_CurrentChanged);
            this.errorProvider.ContainerControl = this;

            this.colWidth.Name = "colWidth";
            this.colWidth.Width.Absolute = 120;
            this.colValue.Name = "colValue";
            this.colValue.Width.Absolute = 200;
            this.advTree.Columns.Add(this.colWidth);
            this.advTree.Columns.Add(this.colValue);
            this.advTree.Name = "advTree";
            this.advTree.Dock = DockStyle.Fill;

            this.node1 = NewRow("Contract", out this.cell1, this.acdtbContract);
            this.node4 = NewRow("Project", out this.cell2, this.acdtbProject);
            this.node2 = NewRow("Drawing", out this.cell3, this.acdtbDrawing);
            this.node3 = NewRow("Assembly", out this.cell4, this.acdtbAssembly);
            this.node6 = NewRow("Part", out this.cell5, this.acdtbPart);
            this.node7 = NewRow("Quantity", out this.cell6, this.spIntegerInputQuantity);
            this.node5 = NewRow("Profile", out this.cell7, this.dbtbProfile);
            this.node8 = NewRow("Material", out this.cell8, this.dbtbMaterialGrade);
            this.node9 = NewRow("Treatment", out this.cell9, this.dbtbTreatment);
            this.node10 = NewRow("Finish", out this.cell10, this.dbtbPainting);
            this.node19 = NewRow("Part type", out this.cell21, this.dbtbPartType);
            this.node11 = NewRow("Description", out this.cell11, this.spTxtBoxDescription);
            this.node12 = NewRow("Comment 1", out this.cell12, this.spTxtBoxComment1);
            this.node13 = NewRow("Comment 2", out this.cell13, this.spTxtBoxComment2);
            this.node14 = NewRow("Comment 3", out this.cell14, this.spTxtBoxComment3);
            this.node18 = NewRow("Comment 4", out this.cell15, this.spTxtBoxComment4);
            this.node15 = NewRow("Scale", out this.cell16, this.dblInputScale);
            this.node16 = NewRow("Length", out this.cell17, this.tbmCalculatedLength);
            this.node17 = NewRow("Width", out this.cell18, this.tbmCalculatedWidth);
            this.advTree.Nodes.AddRange(new Node[] { node1, node4, node2, node3, node6, node7, node5, node8, node9, node10, node19, node11, node12, node13, node14, node18, node15, node16, node17 });
            this.cell19 = new Cell();
            this.cell19.HostedControl = this.btnAllPartVisible;
            this.node6.Cells.Add(this.cell19);
            this.cell20 = new Cell();
            this.cell20.HostedControl = this.btnAllAssVisible;
            this.node3.Cells.Add(this.cell20);
            this.btnAllPartVisible.Name = "btnAllPartVisible";
            this.btnAllAssVisible.Name = "btnAllAssVisible";

            this.acdtbContract.QueryRequired += new QueryRequiredEventHandler(this.AccContract_BeforeQuery);
            this.acdtbContract.SelectedIndexChanged += new EventHandler(this.AccContract_SelectedItemChanged);
            this.acdtbContract.Leave += new EventHandler(this.AccContract_SelectedItemChanged);
            this.acdtbProject.QueryRequired += new QueryRequiredEventHandler(this.AccProject_BeforeQuery);
            this.acdtbProject.SelectedIndexChanged += new EventHandler(this.AccProject_SelectedItemChanged);
            this.acdtbProject.Leave += new EventHandler(this.AccProject_SelectedItemChanged);
            this.acdtbDrawing.QueryRequired += new QueryRequiredEventHandler(this.AccDRAWING_BeforeQuery);
            this.acdtbDrawing.SelectedIndexChanged += new EventHandler(this.AccDRAWING_SelectedItemChanged);
            this.acdtbDrawing.Leave += new EventHandler(this.AccDRAWING_SelectedItemChanged);
            this.acdtbAssembly.QueryRequired += new QueryRequiredEventHandler(this.AccASS_BeforeQuery);
            this.acdtbAssembly.SelectedIndexChanged += new EventHandler(this.AccASS_SelectedItemChanged);
            this.acdtbAssembly.Leave += new EventHandler(this.AccASS_SelectedItemChanged);
            this.acdtbPart.QueryRequired += new QueryRequiredEventHandler(this.AccPiece_BeforeQuery);
            this.acdtbPart.SelectedIndexChanged += new EventHandler(this.AccPiece_SelectedItemChanged);
            this.acdtbPart.Leave += new EventHandler(this.AccPiece_SelectedItemChanged);

            this.dbtbProfile.PropertyChanged += (s, e) => this.DBTBProfile_SpButtonClick(s, e);
            this.dbtbProfile.FrmSelectionBeforeOpen += new EventHandler(this.DBTBProfile_SpBeforeSearch);
            this.dbtbMaterialGrade.PropertyChanged += this.TbMaterial_PropertyChanged;
            this.dbtbMaterialGrade.FrmSelectionBeforeOpen += new EventHandler(this.TbMaterial_UserControlPreCreation);
            this.dbtbTreatment.PropertyChanged += this.TbTreatment_PropertyChanged;
            this.dbtbTreatment.FrmSelectionBeforeOpen += new EventHandler(this.TbTreatment_UserControlPreCreation);
            this.dbtbPainting.PropertyChanged += this.TbPainting_PropertyChanged;
            this.dbtbPainting.FrmSelectionBeforeOpen += new EventHandler(this.TbPainting_UserControlPreCreation);
            this.dbtbPartType.PropertyChanged += this.TbPartType_PropertyChanged;
            this.dbtbPartType.FrmSelectionBeforeOpen += new EventHandler(this.TbPartType_UserControlPreCreation);

            this.spIntegerInputQuantity.DataBindings.Add(new Binding("Value", this.bsNomenc, "Quantity", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dblInputScale.DataBindings.Add(new Binding("Value", this.bsNomenc, "Scale", true, DataSourceUpdateMode.OnPropertyChanged));
            this.spTxtBoxDescription.DataBindings.Add(new Binding("Text", this.bsNomenc, "Description", true, DataSourceUpdateMode.OnPropertyChanged));
            this.spTxtBoxComment1.DataBindings.Add(new Binding("Text", this.bsNomenc, "Comment1", true, DataSourceUpdateMode.OnPropertyChanged));
            this.spTxtBoxComment2.DataBindings.Add(new Binding("Text", this.bsNomenc, "Comment2", true, DataSourceUpdateMode.OnPropertyChanged));
            this.spTxtBoxComment3.DataBindings.Add(new Binding("Text", this.bsNomenc, "Comment3", true, DataSourceUpdateMode.OnPropertyChanged));
            this.spTxtBoxComment4.DataBindings.Add(new Binding("Text", this.bsNomenc, "Comment4", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCalculatedLength.DataBindings.Add(new Binding("SP_Val", this.bsNomenc, "Length", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCalculatedWidth.DataBindings.Add(new Binding("SP_Val", this.bsNomenc, "Width", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmCalculatedLength.ReadOnly = true;
            this.tbmCalculatedWidth.ReadOnly = true;

            this.btnCpyNomenclatureImport.Name = "btnCpyNomenclatureImport";
            this.btnCpyNomenclatureImport.Text = "Copy to all files";
            this.btnCpyNomenclatureImport.Click += new EventHandler(this.copyToAllFiles_Click);
            this.btnCpyNomencFile.Name = "btnCpyNomencFile";
            this.btnCpyNomencFile.Text = "Copy to the current file";
            this.btnCpyNomencFile.Click += new EventHandler(this.copyToCurrentFile_Click);
            this.bar1.Name = "bar1";
            this.bar1.Dock = DockStyle.Top;
            this.bar1.Items.AddRange(new BaseItem[] { this.btnCpyNomenclatureImport, this.btnCpyNomencFile });
            this.lblStatus.Name = "lblStatus";
            this.barStatus.Name = "barStatus";
            this.barStatus.Dock = DockStyle.Bottom;
            this.barStatus.Items.AddRange(new BaseItem[] { this.lblStatus });

            this.pnlPrinc.Name = "pnlPrinc";
            this.pnlPrinc.Dock = DockStyle.Fill;
            this.pnlPrinc.Controls.Add(this.advTree);
            this.Controls.Add(this.pnlPrinc);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.barStatus);
            this.Name = "CadNomenclatureControl";
            this.Size = new System.Drawing.Size(330, 520);
            ((System.ComponentModel.ISupportInitialize)(this.bsNomenc)).EndInit();
            this.pnlPrinc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static Node NewRow(string text, out Cell valueCell, Control input)
        {
            Node node = new Node(text);
            node.CheckBoxVisible = true;
            valueCell = new Cell();
            valueCell.HostedControl = input;
            node.Cells.Add(valueCell);
            return node;
        }

        /// <summary>
        /// Enables or disables every input of the panel and the copy buttons together.
        /// </summary>
        private void ChangeStatusUIControl(bool status)
        {
            advTree.Enabled = status;
            btnCpyNomenclatureImport.Enabled = status;
            btnCpyNomencFile.Enabled = status;
        }

        /// <summary>
        /// Brings the inputs in line after a row is shown: enabled state, then the rows the Show
        /// flags and LockQty allow.
        /// </summary>
        private void UpdateControlsState(bool status)
        {
            ChangeStatusUIControl(status);
            SetVisibility(status);
        }

        /// <summary>
        /// True when a contract is entered that the company's contract table does not hold (the
        /// unknown-contract case of ValidationControl).
        /// </summary>
        private bool ChecIfContractExist()
        {
            if (_contractTable == null || string.IsNullOrEmpty(acdtbContract.Text))
                return false;
            foreach (DataRow row in _contractTable.Rows)
            {
                if (row["CNT_NAM"].ToString().Trim() == acdtbContract.Text.Trim())
                    return false;
            }
            return true;
        }

        // The selections of the reference inputs, by name, as their value-changed handlers make them.
        private void UpdateProfileSelection(string name) => TbProfil_ValueChanged(name);

        private void UpdateMaterialSelection(string name) => TbMaterial_ValueChanged(name);

        private void UpdateTreatmentSelection(string name) => TbTreatment_ValueChanged(name);

        private void UpdatePaintingSelection(string name) => TbPainting_ValueChanged(name);

        private void UpdatePartTypeSelection(string name) => TbPartType_ValueChanged(name);
    }

    /// <summary>
    /// The texts of the panel's status line and error marks, as keywords that Traduction.TradWord
    /// translates; no part holds them, the keywords are chosen from their names.
    /// </summary>
    internal static class ControlsTraduction
    {
        internal const string _ModelStatus = "Model status";
        internal const string _ShouldNotBeCompleted = "Mandatory field";
        internal const string _UnknownContract = "UnknownContract";
        internal const string _WrongContract = "Contract does not match the project";
    }

    /// <summary>
    /// The separators of the status line (chosen from their names).
    /// </summary>
    internal static class Keywords
    {
        internal const string DOUBLEDOT_TAB = " :\t";
        internal const string MID_LINE = " - ";
    }
}

namespace Jalvavel.UI
{
    /// <summary>
    /// The column of the company's contract table that VerifyIsManagedContract compares with the
    /// entered contract: the contract name (chosen; the table holds CNT_ABR, CNT_NAM, CNT_DES, CNT_FIX).
    /// </summary>
    internal static class CadStringRef
    {
        internal const string strContractType = "CNT_NAM";
    }
}
