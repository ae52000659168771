/*
 * Shows the parameters of a notch tool as up to four label/value rows in a tree, each row hosting
 * a measurement box. Assigning the Tool property runs FillParameters, which reads the shared tool
 * field. It fills the rows in the order of the tool's parameter list, names each row and binds its
 * box to that parameter's Value. It then hides and unbinds the rows left over. Edits typed into a
 * box are written straight back to the bound parameter through data binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Processes.Plm.NotchTool;
using NormeLin.Base;
using ElnoRa;


namespace Jalvavel.Forms.Plm.ProjectManager.NotchTool
{
    /// <summary>
    /// Classe définissant le control permettant l'affiche des paramètres et de leur valeur.
    /// </summary>
    public class NotchToolParameterControl : SpUserControl
    {
        /// <summary>
        /// Objet de type <see cref="Processes.Plm.NotchTool.Tool"/> correspond à l'outillage sélectionné dans le chantier
        /// </summary>
        private Processes.Plm.NotchTool.Tool tool;
        /// <summary>
        /// Variable de type <see cref="List{TexteBoxMesure}"/> est la liste des contrôles des paramètres de l'outillage
        /// </summary>
        private List<TexteBoxMesure> parameterControls = new List<TexteBoxMesure>();
        /// <summary>
        /// Conteneur des composants du control
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its four nodes are the only rows; FillParameters reaches each value box through
        /// Nodes[i].Cells[1].HostedControl rather than through the box fields below.
        /// </summary>
        private AdvTree parameterTree;
        private Node diameterNode;
        private Cell diameterCell;
        private NodeConnector nodeConnector;
        private ElementStyle elementStyle1;
        private GroupPanel groupPanel;
        private DevComponents.AdvTree.ColumnHeader labelColumn;
        private DevComponents.AdvTree.ColumnHeader valueColumn;
        /// <summary>
        /// Each box is hosted by the cell added to its node, which is why FillParameters reads
        /// Cells[1].
        /// </summary>
        private TexteBoxMesure diameterTextBox;
        private TexteBoxMesure thicknessTextBox;
        private TexteBoxMesure spaceTextBox;
        private TexteBoxMesure distanceTextBox;
        private Node thicknessNode;
        private Cell thicknessCell;
        private Node spaceNode;
        private Cell spaceCell;
        private Node distanceNode;
        private Cell distanceCell;

        /// <summary>
        /// Obtient ou définit l'outil que validera le remplissage des valeurs
        /// </summary>
        public Processes.Plm.NotchTool.Tool Tool
        {
            get
            {
                return this.tool;
            }
            set
            {
                // Assigning the same tool again does not rebind; a null tool hides and clears all
                // rows.
                if (this.tool != value)
                {
                    // On a new control the field starts null, so assigning null is not a change:
                    // the designer rows stay visible with their fixed labels and no binding.
                    this.tool = value;
                    // Reads the property, so the new tool is filled; the argument itself is not
                    // used by FillParameters, which reads the field.
                    this.FillParameters(this.Tool);
                }
            }
        }

        public NotchToolParameterControl()
        {
            // Builds the four fixed rows in the order diameter, thickness, space, distance; none
            // is bound until a tool is assigned.
            this.InitializeComponent();
        }

        /// <summary>
        /// Méthode du control définissant l'assignation des valeurs à chaque textbox
        /// </summary>
        /// <param name="selectedTool">Objet de type <see cref="Tool"/> correspond a l'outillage voulant remplir les valeurs</param>
        private void FillParameters(Processes.Plm.NotchTool.Tool selectedTool)
        {
            // Starts at -1 so that the increment before the clearing loop gives 0 when no tool is
            // set, hiding every row.
            int index = -1;
            if(tool != null)
            {
                //On rajoute les paramètres de l'outillage dans l'arbre.
                string[] names = tool.GetParameterList();
                foreach(string name in names)
                {
                    index++;
                    // Only as many names as the tree has rows get shown; with 4 nodes, a fifth
                    // name and beyond are skipped without error.
                    if (index >= parameterTree.Nodes.Count)
                    {
                        continue;
                    }
                    // Rows hidden by an earlier tool with fewer parameters are shown again here.
                    parameterTree.Nodes[index].Visible = true;
                    // The parameter is looked up by the same name that becomes the row label, so
                    // label and binding always match.
                    IToolParameter parameter = tool[name];
                    // Each fill wraps the parameter in a new BindingSource, so a row never keeps a
                    // source from an earlier tool.
                    BindingSource source = new BindingSource();
                    source.DataSource = parameter;
                    // This replaces the designer label, such as "Diamètre", with the parameter
                    // name. A row's meaning therefore comes from its position in GetParameterList,
                    // not from the node field that holds it.
                    parameterTree.Nodes[index].Text = name;
                    // Clearing first keeps one binding per hosted box; adding a second binding on
                    // "Value" to the same control would throw.
                    parameterTree.Nodes[index].Cells[1].HostedControl.DataBindings.Clear();
                    // OnPropertyChanged writes each edit back to the parameter at once; formatting
                    // is enabled so the measurement box converts the value type.
                    parameterTree.Nodes[index].Cells[1].HostedControl.DataBindings.Add(new Binding("SP_Val", source, "Value", true, DataSourceUpdateMode.OnPropertyChanged));
                }
            }
            //On cleare les assignations de valeurs aux nodes restants
            index++;
            // index now equals the number of rows filled: 0 when the tool is null (from -1), or
            // min(names, Nodes.Count), e.g. 2 names fill rows 0-1 and the loop clears from row 2
            // on.
            for(int c = index; c < parameterTree.Nodes.Count; c++)
            {
                parameterTree.Nodes[c].Text = string.Empty;
                parameterTree.Nodes[c].Visible = false;
                // Unbinding hidden rows keeps their boxes from writing into a parameter of the
                // previously shown tool.
                parameterTree.Nodes[c].Cells[1].HostedControl.DataBindings.Clear();
            }

        }

        /// <summary>
        /// Libère les ressources utilisées par le control
        /// </summary>
        /// <param name="disposing">Valeur indiquant si on cleare l'objet</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only components is disposed here; the tree, panel and boxes are child controls
                // and are disposed by the base call through the control hierarchy.
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode initialisant le contenu du Control
        /// </summary>
        private void InitializeComponent()
        {
            this.parameterTree = new AdvTree();
            this.elementStyle1 = new ElementStyle();
            this.labelColumn = new DevComponents.AdvTree.ColumnHeader();
            this.valueColumn = new DevComponents.AdvTree.ColumnHeader();
            this.diameterTextBox = new TexteBoxMesure();
            this.thicknessTextBox = new TexteBoxMesure();
            this.spaceTextBox = new TexteBoxMesure();
            this.distanceTextBox = new TexteBoxMesure();
            this.diameterNode = new Node();
            this.diameterCell = new Cell();
            this.thicknessNode = new Node();
            this.thicknessCell = new Cell();
            this.spaceNode = new Node();
            this.spaceCell = new Cell();
            this.distanceNode = new Node();
            this.distanceCell = new Cell();
            this.nodeConnector = new NodeConnector();
            this.groupPanel = new GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.parameterTree)).BeginInit();
            this.parameterTree.SuspendLayout();
            this.groupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterTree
            // 
            this.parameterTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.parameterTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.parameterTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.parameterTree.CellStyleSelected = this.elementStyle1;
            this.parameterTree.Columns.Add(this.labelColumn);
            this.parameterTree.Columns.Add(this.valueColumn);
            this.parameterTree.ColumnsVisible = false;
            this.parameterTree.Controls.Add(this.diameterTextBox);
            this.parameterTree.Controls.Add(this.thicknessTextBox);
            this.parameterTree.Controls.Add(this.spaceTextBox);
            this.parameterTree.Controls.Add(this.distanceTextBox);
            this.parameterTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameterTree.DoubleClickTogglesNode = false;
            this.parameterTree.DragDropEnabled = false;
            this.parameterTree.DragDropNodeCopyEnabled = false;
            this.parameterTree.ExpandWidth = 0;
            this.parameterTree.GridColumnLines = false;
            this.parameterTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.parameterTree.Location = new System.Drawing.Point(10, 10);
            this.parameterTree.Name = "advTree1";
            this.parameterTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.diameterNode,
            this.thicknessNode,
            this.spaceNode,
            this.distanceNode});
            this.parameterTree.NodesConnector = this.nodeConnector;
            this.parameterTree.NodeStyle = this.elementStyle1;
            this.parameterTree.PathSeparator = ";";
            this.parameterTree.SelectionBox = false;
            this.parameterTree.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.parameterTree.Size = new System.Drawing.Size(136, 104);
            this.parameterTree.Styles.Add(this.elementStyle1);
            this.parameterTree.TabIndex = 0;
            this.parameterTree.Text = "advTree1";
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // labelColumn
            // 
            this.labelColumn.Name = "labelColumn";
            this.labelColumn.Width.Absolute = 30;
            // 
            // valueColumn
            // 
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.Width.Absolute = 100;
            // 
            // diameterTextBox
            // 
            this.diameterTextBox.BackColor = System.Drawing.Color.Transparent;
            this.diameterTextBox.Location = new System.Drawing.Point(35, 2);
            this.diameterTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.diameterTextBox.MaximumSize = new System.Drawing.Size(1000, 20);
            this.diameterTextBox.MinimumSize = new System.Drawing.Size(60, 20);
            this.diameterTextBox.Name = "texteBoxMesure2";
            this.diameterTextBox.Size = new System.Drawing.Size(98, 20);
            this.diameterTextBox.TabIndex = 1;
            this.diameterTextBox.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.diameterTextBox.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // thicknessTextBox
            // 
            this.thicknessTextBox.BackColor = System.Drawing.Color.Transparent;
            this.thicknessTextBox.Location = new System.Drawing.Point(35, 25);
            this.thicknessTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.thicknessTextBox.MaximumSize = new System.Drawing.Size(1000, 20);
            this.thicknessTextBox.MinimumSize = new System.Drawing.Size(60, 20);
            this.thicknessTextBox.Name = "texteBoxMesure3";
            this.thicknessTextBox.Size = new System.Drawing.Size(98, 20);
            this.thicknessTextBox.TabIndex = 2;
            this.thicknessTextBox.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.thicknessTextBox.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // spaceTextBox
            // 
            this.spaceTextBox.BackColor = System.Drawing.Color.Transparent;
            this.spaceTextBox.Location = new System.Drawing.Point(35, 48);
            this.spaceTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.spaceTextBox.MaximumSize = new System.Drawing.Size(1000, 20);
            this.spaceTextBox.MinimumSize = new System.Drawing.Size(60, 20);
            this.spaceTextBox.Name = "texteBoxMesure4";
            this.spaceTextBox.Size = new System.Drawing.Size(98, 20);
            this.spaceTextBox.TabIndex = 3;
            this.spaceTextBox.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.spaceTextBox.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // distanceTextBox
            // 
            this.distanceTextBox.BackColor = System.Drawing.Color.Transparent;
            this.distanceTextBox.Location = new System.Drawing.Point(35, 71);
            this.distanceTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.distanceTextBox.MaximumSize = new System.Drawing.Size(1000, 20);
            this.distanceTextBox.MinimumSize = new System.Drawing.Size(60, 20);
            this.distanceTextBox.Name = "texteBoxMesure5";
            this.distanceTextBox.Size = new System.Drawing.Size(98, 20);
            this.distanceTextBox.TabIndex = 4;
            this.distanceTextBox.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.distanceTextBox.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // diameterNode
            // 
            this.diameterNode.Cells.Add(this.diameterCell);
            this.diameterNode.Expanded = true;
            this.diameterNode.Name = "Node1";
            this.diameterNode.Text = "Diamètre ";
            // 
            // diameterCell
            // 
            this.diameterCell.HostedControl = this.diameterTextBox;
            this.diameterCell.Name = "Cell1";
            this.diameterCell.StyleMouseOver = null;
            // 
            // thicknessNode
            // 
            this.thicknessNode.Cells.Add(this.thicknessCell);
            this.thicknessNode.Name = "Node5";
            this.thicknessNode.Text = "Épaisseur";
            // 
            // thicknessCell
            // 
            this.thicknessCell.HostedControl = this.thicknessTextBox;
            this.thicknessCell.Name = "Cell2";
            this.thicknessCell.StyleMouseOver = null;
            // 
            // spaceNode
            // 
            this.spaceNode.Cells.Add(this.spaceCell);
            this.spaceNode.Name = "Node7";
            this.spaceNode.Text = "Espace";
            // 
            // spaceCell
            // 
            this.spaceCell.HostedControl = this.spaceTextBox;
            this.spaceCell.Name = "Cell3";
            this.spaceCell.StyleMouseOver = null;
            // 
            // distanceNode
            // 
            this.distanceNode.Cells.Add(this.distanceCell);
            this.distanceNode.Expanded = true;
            this.distanceNode.Name = "Node3";
            this.distanceNode.Style = this.elementStyle1;
            this.distanceNode.StyleSelected = this.elementStyle1;
            this.distanceNode.Text = "Distance";
            // 
            // distanceCell
            // 
            this.distanceCell.HostedControl = this.distanceTextBox;
            this.distanceCell.Name = "Cell4";
            this.distanceCell.StyleMouseOver = null;
            // 
            // nodeConnector
            // 
            this.nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // groupPanel
            // 
            this.groupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel.Controls.Add(this.parameterTree);
            this.groupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel.Location = new System.Drawing.Point(0, 0);
            this.groupPanel.Name = "groupPanel9";
            this.groupPanel.Padding = new System.Windows.Forms.Padding(10);
            this.groupPanel.Size = new System.Drawing.Size(162, 130);
            // 
            // 
            // 
            this.groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel.Style.BackColorGradientAngle = 90;
            this.groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderBottomWidth = 1;
            this.groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderLeftWidth = 1;
            this.groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderRightWidth = 1;
            this.groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderTopWidth = 1;
            this.groupPanel.Style.CornerDiameter = 4;
            this.groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel.TabIndex = 1;
            // 
            // NotchToolParameterControl
            // 
            this.Controls.Add(this.groupPanel);
            this.Name = "NotchToolParameterControl";
            this.Size = new System.Drawing.Size(162, 130);
            ((System.ComponentModel.ISupportInitialize)(this.parameterTree)).EndInit();
            this.parameterTree.ResumeLayout(false);
            this.groupPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
