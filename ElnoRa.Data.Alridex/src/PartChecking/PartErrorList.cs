/*
 * A WinForms user control that lists a part's tracked problems in a tree and shows a message for
 * the selected one in a label below it. SetTable stores the part row and its tracked-problem
 * table, and LoadTree must come after it: LoadTree fetches the tool, geometry and process problem
 * tables for the part, sorts each by its sequence column, and adds one PartErrorNode per tracked
 * problem. Selecting a node fills the label through GetMessageError, which hands those three
 * tables to PartPbSuivi_Factory.GetProblemText. UpdateState raises the part's status flags when no
 * tracked problem below type 1000 is unchecked, then refreshes the label.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using ElnoRa.Data.Alridex.NestbarChecking;
using ElnoRa.Data.Alridex.PartChecking;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartPbGeometry;
using NormeLin.Plm.PartPbProcess;
using NormeLin.Plm.PartPbSuivi;
using NormeLin.Plm.PartPbTool;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.PartChecking
{
    public class PartErrorList : SpUserControl, IErrorList
    {

        private PartPbSuivi_Table partPbSuivi;
        private PartPbTool_Table partPbTool;
        private PartPbProcess_Table partPbProcess;
        private PartPbGeometry_Table partPbGeometry;
        private Part_Row partRow;
        private UnitConverter uniConvert;
        private IContainer components;
        private ImageList imageList;
        internal SpTreeView tvError;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        private Node nodeErrors;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private PanelEx panelEx2;
        private ExpandableSplitter expandableSplitter1;
        private RequiredFieldValidator requiredFieldValidator1;
        private ItemPanel itemPanel1;
        private LabelItem labelItem1;



        /// <summary>
        /// The converter formats lengths with 2 decimals; its unit stays unset until SetTable reads
        /// it from the part row.
        /// </summary>
        public PartErrorList()
        {
            this.InitializeComponent();
            this.uniConvert = new UnitConverter();
            this.uniConvert.SP_Type = MeasurementType.MT_LENGTH;
            this.uniConvert.SP_Nb_Decimale = 2;
        }

        /// <summary>
        /// The selection handler is subscribed each time this method is called.
        /// </summary>
        public void SetTable(Part_Row partRow, PartPbSuivi_Table partPbSuivi)
        {
            this.partRow = partRow;
            this.partPbSuivi = partPbSuivi;
            this.tvError.SelectedIndexChanged += SelectedIndexChanged;
            // PCE_UNI is converted to an int and cast to Unite, so the part's stored unit decides
            // how lengths appear in problem messages.
            this.uniConvert.SP_Unite = (Unite)Convert.ToInt32(partRow.PCE_UNI);
        }

        /// <summary>
        /// Rebuilds the whole tree between BeginUpdate and EndUpdate; Clear also removes the
        /// designer's placeholder node, so with no part or no tracked problems the tree ends up
        /// empty.
        /// </summary>
        public void LoadTree()
        {
            this.tvError.BeginUpdate();
            this.tvError.Nodes.Clear();
            if ((this.partRow != null) && (this.partPbSuivi != null) && (this.partPbSuivi.Count > 0))
            {
                // ToInt32(-1) yields -1 when PCE_ID cannot be converted, and that value is what
                // the factory receives.
                this.partPbTool = NormeLin.Plm.PartPbTool.PartPbTool_Factory.GetByPceId(this.partRow.PCE_ID.ToInt32(-1));
                if (((this.partPbTool != null) && (this.partPbTool.Count > 0)))
                {
                    // Sorting ascending by PBT_SEQ through its property descriptor puts the tool
                    // rows in sequence order before they are turned into the array passed to
                    // GetProblemText.
                    PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(typeof(PartPbTool_Row))[("PBT_SEQ")];
                    this.partPbTool.Sort(propertyDescriptor, ListSortDirection.Ascending);
                }

                this.partPbGeometry = PartPbGeometry_Factory.GetById(this.partRow.PCE_ID.ToInt32(-1));
                if (((this.partPbGeometry != null) && (this.partPbGeometry.Count > 0)))
                {
                    PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(typeof(PartPbGeometry_Row))[("PBG_SEQ")];
                    this.partPbGeometry.Sort(propertyDescriptor, ListSortDirection.Ascending);
                }

                this.partPbProcess = PartPbProcess_Factory.GetByPceId(this.partRow.PCE_ID.ToInt32(-1));
                if (((this.partPbProcess != null) && (this.partPbProcess.Count > 0)))
                {
                    PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(typeof(PartPbProcess_Row))[("PBP_SEQ")];
                    this.partPbProcess.Sort(propertyDescriptor, ListSortDirection.Ascending);
                }

                // One node per tracked-problem row, in table order; each node gets this control
                // and its row.
                for (int i = 0; (i < this.partPbSuivi.Count); i = (i + 1))
                {
                    PartErrorNode node1;
                    node1 = new PartErrorNode(this, this.partPbSuivi[i]);
                    this.tvError.Nodes.Add(node1);
                }

            }

            else
            {
                this.partPbTool = null;
                this.partPbGeometry = null;
            }

            this.tvError.EndUpdate();
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateStatusBar();
        }

        private void UpdateStatusBar()
        {
            // The as-cast gives null when the selection is not a PartErrorNode, and the label then
            // keeps its previous text.
            PartErrorNode node1 = (this.tvError.SelectedNode as PartErrorNode);
            if ((node1 != null))
            {
                this.labelItem1.Text = this.GetMessageError(node1);
            }
        }

        private string GetMessageError(PartErrorNode node)
        {
            // The three tables are the ones LoadTree fetched, so LoadTree must run before a node
            // can be selected; PBS_TYP falls back to 0 when it cannot be converted.
            return PartPbSuivi_Factory.GetProblemText(this.uniConvert, node.Text, node.Row.PBS_TYP.ToInt32(0), this.partPbTool.ToArray<PartPbTool_Row>(), this.partPbProcess.ToArray<PartPbProcess_Row>(), this.partPbGeometry.ToArray<PartPbGeometry_Row>(), this.partRow.Cam3D);
        }

        /// <summary>
        /// Both passes skip problems of type 1000 or above and stop at the first remaining one
        /// whose PBS_CTRL reads "False". For example, with rows of type 5 (checked) and type 1200
        /// (unchecked), the 1200 row is skipped and the flag is promoted. An empty table promotes
        /// nothing, because of the Count checks.
        /// </summary>
        public void UpdateState()
        {
            if (this.partRow.PCE_ERR_IMP.ToInt32(0) == 1)
            {
                bool validate = true;

                if (this.partPbSuivi.Count > 0)
                {
                    for (int i = 0; (i < this.partPbSuivi.Count); i = (i + 1))
                    {
                        if (this.partPbSuivi[i].PBS_TYP.ToInt32(0) >= 1000)
                        {
                            continue;
                        }

                        if ((this.partPbSuivi[i].PBS_CTRL.ToString() == "False"))
                        {
                            validate = false;
                            break;
                        }
                    }

                    if (validate)
                    {
                        // PCE_ERR_IMP moves from 1 to 2 and is written through GetPartRow().
                        this.partRow.GetPartRow().PCE_ERR_IMP = 2;
                    }
                }

            }

            // The check compares strings, so any value other than "False" lets this pass run.
            if ((this.partRow.PCE_CHK.ToString() != "False"))
            {
                if ((this.partPbSuivi.Count > 0))
                {
                    bool mest = true;
                    for (int i = 0; (i < this.partPbSuivi.Count); i = (i + 1))
                    {
                        if ((this.partPbSuivi[i].PBS_TYP.ToInt32(0) >= 1000))
                        {
                            continue;
                        }

                        if ((this.partPbSuivi[i].PBS_CTRL.ToString() == "False"))
                        {
                            mest = false;
                            break;
                        }
                    }

                    if (mest)
                    {
                        // PCE_CHK is set to 3 under the same condition that promoted PCE_ERR_IMP
                        // above.
                        this.partRow.GetPartRow().PCE_CHK = 3;
                    }

                }

            }

            // The label is refreshed for the node that is currently selected.
            this.UpdateStatusBar();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the image list, so disposing it releases those images.
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }

            }

            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartErrorList));
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tvError = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeErrors = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.requiredFieldValidator1 = new DevComponents.DotNetBar.Validator.RequiredFieldValidator("Valeur Obligatoire");
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.tvError)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "error-info.png");
            this.imageList.Images.SetKeyName(1, "error-off.png");
            this.imageList.Images.SetKeyName(2, "error-off-warning.png");
            // 
            // tvError
            // 
            // 
            // 
            // 
            this.tvError.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvError.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvError.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvError.BackgroundStyle.Class = "TreeBorderKey";
            this.tvError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvError.Columns.Add(this.columnHeader1);
            this.tvError.Columns.Add(this.columnHeader2);
            this.tvError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvError.DragDropEnabled = false;
            this.tvError.DragDropNodeCopyEnabled = false;
            this.tvError.EnableMassageOverlay = false;
            this.tvError.EnableWaitAnim = false;
            this.tvError.ExpandLineColor = System.Drawing.Color.Black;
            this.tvError.ExpandNodeOnDoubleClick = true;
            this.tvError.ExpandWidth = 0;
            this.tvError.ImageList = this.imageList;
            this.tvError.LicenseKey = "YOUR-LICENSE-KEY";
            this.tvError.Location = new System.Drawing.Point(1, 1);
            this.tvError.Menu = null;
            this.tvError.MessageOverlay = "";
            this.tvError.Name = "tvError";
            this.tvError.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeErrors});
            this.tvError.NodeStyle = this.elementStyle1;
            this.tvError.NodesConnector = this.nodeConnector1;
            this.tvError.PathSeparator = ";";
            this.tvError.Size = new System.Drawing.Size(408, 181);
            this.tvError.Styles.Add(this.elementStyle1);
            this.tvError.SuspendExpandChanging = false;
            this.tvError.TabIndex = 25;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "clmName";
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "clmSize";
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width.Absolute = 250;
            // 
            // nodeErrors
            // 
            this.nodeErrors.Expanded = true;
            this.nodeErrors.ImageIndex = 0;
            this.nodeErrors.Name = "nodeErrors";
            this.nodeErrors.Text = "nodeErrors";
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
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Controls.Add(this.tvError);
            this.panelEx2.Controls.Add(this.expandableSplitter1);
            this.panelEx2.Controls.Add(this.itemPanel1);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelEx2.Size = new System.Drawing.Size(410, 287);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 27;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemDesignTimeBorder;
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemDisabledText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemDisabledText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.Empty;
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemDisabledText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(1, 182);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(408, 5);
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2010;
            this.expandableSplitter1.TabIndex = 27;
            this.expandableSplitter1.TabStop = false;
            // 
            // requiredFieldValidator1
            // 
            this.requiredFieldValidator1.ErrorMessage = "Valeur Obligatoire";
            this.requiredFieldValidator1.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            // 
            // itemPanel1
            // 
            this.itemPanel1.AutoScroll = true;
            this.itemPanel1.BackgroundStyle.Class = "QatOverflowButton";
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.itemPanel1.DragDropSupport = true;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1});
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.ReserveLeftSpace = false;
            this.itemPanel1.LicenseKey = "YOUR-LICENSE-KEY";
            this.itemPanel1.Location = new System.Drawing.Point(1, 187);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(408, 99);
            this.itemPanel1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.itemPanel1.TabIndex = 31;
            this.itemPanel1.Text = "";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            // 
            // PartErrorList
            // 
            this.Controls.Add(this.panelEx2);
            this.Name = "PartErrorList";
            this.Size = new System.Drawing.Size(410, 287);
            ((System.ComponentModel.ISupportInitialize)(this.tvError)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
