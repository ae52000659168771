/*
 * Shows a tree with one row per feedback type of the current company, each with a time input, so
 * the user can enter time spent per type. The constructor loads the types and builds the rows.
 * Setting Value clears every input, fills them from the value's entries and can hide rows not in
 * its type list. Each input edit rebuilds Value from all the inputs and raises
 * PropertyChanged("Value"). The Validate button closes the owning drop-down and raises
 * SelectionValidated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Plm.Feedback.Feedback_Type;
using ValvoNia.UI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Extensions;
using System.Drawing;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;

namespace ElnoRa.Data.Alridex.FbkEmployee
{
    /// <summary>
    /// Représente un contrôle de saisie du temps passé par type de retour.
    /// </summary>
    public class FbkTypEmployeePanelEditor : SpUserControl, ICustomTradItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the company is read once, when
        /// the control is created; later company changes don't reload the types.
        /// </summary>
        private int conameStringentId = CurrentCompany.ID;

        #region Properties
        /// <summary>
        /// Rows loaded in the constructor; SetTreeView makes one tree node per row in this order
        /// and stores the row in the node's Tag.
        /// </summary>
        private Feedback_Type_Table feedback_Type_Table;
        /// <summary>
        /// Replaced in the Value setter and again after every input edit, so callers should read
        /// Value after PropertyChanged rather than keep an old reference.
        /// </summary>
        private FbkTypeEmployeeValue fbkTypeEmployeeValue;
        /// <summary>
        /// Its drop-down is closed on validation through a cast to TextBoxDropDown, so the passed
        /// object must be one.
        /// </summary>
        private FbkTypEmployeeEditor fbkTypEmployeeEditor;

        /// <summary>
        /// Only shows or hides the Clear button; clearing is still possible from code through
        /// Value.
        /// </summary>
        public bool CanClear
        {
            get { return btClear.Visible; }
            set { btClear.Visible = value; }
        }

        /// <summary>
        /// Obtient ou définit la valeur.
        /// </summary>
        public FbkTypeEmployeeValue Value
        {
            get { return fbkTypeEmployeeValue; }
            set
            {
                // Zeroing all inputs first means a type left out of the new value shows zero
                // rather than its previous time.
                if (fbkTypeEmployeeValue != value)
                {
                    CancelUserInputs();
                    // Time is in seconds. Each IdFbt must match a loaded row, because GetNode
                    // returns null otherwise and the cast of its cell then throws.
                    foreach (var item in value.Values)
                    {
                        ((EditTimeSpanInput)(GetNode(item.IdFbt).Cells[1].HostedControl)).TimeSpanValue = TimeSpan.FromSeconds(item.Time);
                    }
                    // Assigned after the inputs are filled: if the inputs raise TimeSpanValue
                    // changes meanwhile, the handler replaces this field with a rebuilt value, and
                    // this line puts back the object that was passed in.
                    fbkTypeEmployeeValue = value;
                    // An empty type list leaves row visibility as it was, so the first row stays
                    // hidden from SetTreeView.
                    if (fbkTypeEmployeeValue.FbkTypIds.Count > 0)
                        ShowLocalChoise();
                }
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Représente l’événement qui est déclenché lorsque la valeur change.
        /// </summary>
        [Category("Orbis-Ateliers"), Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur
        /// </summary>
        public FbkTypEmployeePanelEditor(FbkTypEmployeeEditor fbkTypEmployeeEditor = null)
        {
            // The parameter's default is null, but null is rejected here.
            if (fbkTypEmployeeEditor == null)
                throw new ArgumentNullException();
            this.fbkTypEmployeeEditor = fbkTypEmployeeEditor;

            InitializeComponent();
            // Must come before SetTreeView, which walks this table.
            feedback_Type_Table = Feedback_Type_Factory.GetByCpyId(conameStringentId);
            SetTreeView();

            fbkTypeEmployeeValue = new FbkTypeEmployeeValue();
        }
        #endregion
        #region Events
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        private void SetTreeView()
        {
            for (int i = 0; i < feedback_Type_Table.Count; i++)
            {
                Node node = new Node();
                node.Text = node.Name = feedback_Type_Table[i].FDB_TYP_NAM.ToString().Trim();
                node.StyleSelected = Variables.PropertyElementStyle.Copy();
                node.Tag = feedback_Type_Table[i];
                DevComponents.AdvTree.Cell cell = new DevComponents.AdvTree.Cell();
                cell.EditorType = DevComponents.AdvTree.eCellEditorType.TextBox;
                cell.Editable = true;
                // The cell added here becomes Cells[1], the column every other method reads the
                // time input from.
                cell.Name = "c" + feedback_Type_Table[i].FDB_TYP_ORD.ToInt32(0).ToString();
                node.Cells.Add(cell);

                EditTimeSpanInput tsi = new EditTimeSpanInput();
                tsi.Border.Class = "";
                tsi.EditSecond = true;
                tsi.ErrorInvalid = false;
                tsi.InputChar = '_';
                tsi.Size = tsi.MaximumSize = new Size(60, 20);
                // Whatever the format of the input, at most nine characters can be typed.
                tsi.MaxLength = 9;
                tsi.PreventEnterBeep = true;
                tsi.TabIndex = 2;
                tsi.Font = new System.Drawing.Font("Tahoma", 8.25F);
                
                tsi.FocusHighlightColor = System.Drawing.SystemColors.Window;
                tsi.FocusHighlightEnabled = true;
                tsi.ValueType = ValueType.Time;
                tsi.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                tsi.DisabledBackColor = Color.White;

                node.Cells[1].HostedControl = tsi;
                // The first row of the table is hidden; ShowLocalChoise can make it visible again
                // if its id is in Value.FbkTypIds.
                if (i == 0)
                    node.Visible = false;
                spTreeView1.Nodes.Add(node);
                // Subscribed after the node is added, so any edit from here on rebuilds Value.
                tsi.PropertyChanged += new PropertyChangedEventHandler(tsfi_PropertyChanged);
            }
        }

        private void tsfi_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyName == "TimeSpanValue")
            {
                // The rebuilt value copies only IdFbtDefault from the old one; FbkTypIds is not
                // carried over.
                FbkTypeEmployeeValue v = new FbkTypeEmployeeValue();
                v.IdFbtDefault = fbkTypeEmployeeValue.IdFbtDefault;
                foreach (Node node in spTreeView1.Nodes)
                {
                    TimeSpan ts = ((EditTimeSpanInput)(node.Cells[1].HostedControl)).TimeSpanValue;
                    // Hidden rows are read too, and only times above zero are kept. For example,
                    // inputs of 0, 00:01:30 and 0 give a single entry with Time 90.
                    if (ts.TotalSeconds > 0)
                        v.Values.Add(new FTEValue
                        {
                            NameFbt = node.Name,
                            IdFbt = ((Feedback_Type_Row)(node.Tag)).FDB_TYP_ID.ToInt32(0),
                            Time = ((EditTimeSpanInput)(node.Cells[1].HostedControl)).TimeSpanValue.TotalSeconds
                        });
                }

                if (Value != v)
                {
                    fbkTypeEmployeeValue = v;
                    OnPropertyChanged("Value");
                }
            }
        }

        private void CancelUserInputs()
        {
            foreach (Node node in spTreeView1.Nodes)
            {
                ((EditTimeSpanInput)(node.Cells[1].HostedControl)).TimeSpanValue = TimeSpan.Parse("00:00:00");
            }
        }

        /// <summary>
        /// Linear search by type id. Nodes whose Tag isn't a Feedback_Type_Row are skipped, and an
        /// id with no match gives null.
        /// </summary>
        private Node GetNode(int id)
        {
            foreach (Node node in spTreeView1.Nodes)
            {
                Feedback_Type_Row row = node.Tag as Feedback_Type_Row;
                if (row != null)
                {
                    if (row.FDB_TYP_ID.ToInt32(0) == id) { return node; }
                }
            }
            return null;
        }

        private void ShowLocalChoise()
        {
            foreach (Node node in spTreeView1.Nodes)
            {
                Feedback_Type_Row row = node.Tag as Feedback_Type_Row;
                if (row != null)
                {
                    // Shows exactly the types listed in Value.FbkTypIds and hides all others.
                    node.Visible = Value.FbkTypIds.Contains(row.FDB_TYP_ID.ToInt32(0));
                }
            }
        }

        #region Event handlers
        private void btShowList_Click(object sender, EventArgs e)
        {
            ((TextBoxDropDown)fbkTypEmployeeEditor).CloseDropDown();
            if (SelectionValidated != null)
                SelectionValidated(sender, e);
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Zeroes every input, hidden rows included.
            CancelUserInputs();
        }
        public event EventHandler SelectionValidated;
        #endregion
        #region Traduction
        /// <summary>
        /// Only the texts listed in DoTrad are translated; child controls are not walked.
        /// </summary>
        public bool TradSubItems { get { return false; } }

        public void DoTrad()
        {
            // Each text is replaced by its translation, so calling DoTrad twice translates the
            // already translated text.
            labelX1.Text = Traduction.TradWord(labelX1.Text);
            btClear.Text = Traduction.TradWord(btClear.Text);
            btValidateSelection.Text = Traduction.TradWord(btValidateSelection.Text);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
     
        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btValidateSelection = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.spTreeView1 = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.chValue = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btClear = new DevComponents.DotNetBar.ButtonX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTreeView1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.labelX2);
            this.panel1.Controls.Add(this.spTreeView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panel1.Size = new System.Drawing.Size(250, 251);
            this.panel1.TabIndex = 3;
            // 
            // btValidateSelection
            // 
            this.btValidateSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btValidateSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btValidateSelection.Dock = System.Windows.Forms.DockStyle.Right;
            this.btValidateSelection.Location = new System.Drawing.Point(193, 0);
            this.btValidateSelection.Name = "btValidateSelection";
            this.btValidateSelection.Size = new System.Drawing.Size(47, 25);
            this.btValidateSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btValidateSelection.TabIndex = 1;
            this.btValidateSelection.Text = "Valider";
            this.btValidateSelection.Click += new System.EventHandler(this.btShowList_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Location = new System.Drawing.Point(10, 0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(230, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Temps passé au statut :";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(10, 5);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(61, 10);
            this.labelX2.TabIndex = 2;
            // 
            // spTreeView1
            // 
            this.spTreeView1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            // 
            // 
            // 
            this.spTreeView1.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.spTreeView1.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.spTreeView1.BackgroundStyle.Class = "TreeBorderKey";
            this.spTreeView1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spTreeView1.Columns.Add(this.columnHeader1);
            this.spTreeView1.Columns.Add(this.chValue);
            this.spTreeView1.DragDropEnabled = false;
            this.spTreeView1.DragDropNodeCopyEnabled = false;
            this.spTreeView1.EnableMassageOverlay = false;
            this.spTreeView1.EnableWaitAnim = false;
            this.spTreeView1.ExpandLineColor = System.Drawing.Color.Black;
            this.spTreeView1.ExpandNodeOnDoubleClick = true;
            this.spTreeView1.ExpandWidth = 0;
            this.spTreeView1.GridColumnLines = false;
            this.spTreeView1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE39B6C4A5F";
            this.spTreeView1.Location = new System.Drawing.Point(10, 20);
            this.spTreeView1.Menu = null;
            this.spTreeView1.MessageOverlay = "";
            this.spTreeView1.Name = "spTreeView1";
            this.spTreeView1.NodesConnector = this.nodeConnector1;
            this.spTreeView1.NodeStyle = this.elementStyle1;
            this.spTreeView1.PathSeparator = ";";
            this.spTreeView1.SelectionBox = false;
            this.spTreeView1.Size = new System.Drawing.Size(230, 215);
            this.spTreeView1.Styles.Add(this.elementStyle1);
            this.spTreeView1.SuspendExpandChanging = false;
            this.spTreeView1.TabIndex = 1;
            this.spTreeView1.TabStop = false;
            this.spTreeView1.Text = "spTreeView1";
            this.spTreeView1.UnfocusedSelectedNodeTextcolor = null;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "Column";
            this.columnHeader1.Text = "Colonne";
            this.columnHeader1.Width.Absolute = 158;
            // 
            // chValue
            // 
            this.chValue.Name = "Value";
            this.chValue.Text = "Valeur";
            this.chValue.Width.Absolute = 64;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btClear);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.btValidateSelection);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 251);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.panel3.Size = new System.Drawing.Size(250, 35);
            this.panel3.TabIndex = 4;
            // 
            // btClear
            // 
            this.btClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btClear.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClear.Location = new System.Drawing.Point(115, 0);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(68, 25);
            this.btClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btClear.TabIndex = 0;
            this.btClear.Text = "Effacer";
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(183, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(10, 25);
            this.panel2.TabIndex = 1;
            // 
            // DurationFbkTypEmployeePanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "DurationFbkTypEmployeePanel";
            this.Size = new System.Drawing.Size(250, 286);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spTreeView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        /// <summary>
        /// Holds one node per feedback type; the second column hosts the time input that Value is
        /// read from and written to.
        /// </summary>
        private ElnoRa.SpTreeView spTreeView1;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader chValue;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.Panel panel3;
        private DevComponents.DotNetBar.ButtonX btClear;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.ButtonX btValidateSelection;
    }
}
