/*
 * Lists the problem rows of one nested bar as nodes of a two-column tree, with a label panel below
 * meant for the selected error's message. SetTable stores the cutting plan and sets the money
 * converter's unit from its stock row. LoadTree then rebuilds the tree from a view of the
 * problem-tracking table filtered on that plan's bar, wrapping each row in a NestbarErrorNode that
 * keeps a reference back to this list. Tree selection changes and UpdateState both end in
 * UpdateLabelError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.Nesting;
using ElnoRa.Data.Alridex.PartChecking;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.OptimizeCuttingView;
using ZalneBex;
using ZalneBex.Enums;


namespace ElnoRa.Data.Alridex.NestbarChecking
{
    /// <summary>
    /// Affiche les différents messages d'erreur dans une bloc de contrôle typé arbre
    /// L'arbre possède deux colonnes : sévérité + message
    /// </summary>
    public class NestbarErrorList : SpUserControl, IErrorList
    {
        /// <summary>
        /// Set by SetTable; LoadTree reads its bar row and problem table on each call, so a reload
        /// follows whatever bar the plan holds at that moment.
        /// </summary>
        private OptimizeCutting _optimizeCutting;
        /// <summary>
        /// Created in the constructor, which sets its decimals and measurement type; SetTable
        /// supplies the unit.
        /// </summary>
        private UnitConverter _unitConverter;


         /// <summary>
         /// View filtered on the current bar; replaced on each LoadTree call.
         /// </summary>
         private NormeLin.View<NestBar_Pb_Suivi_Row> _nestbarPbSuiviRowsView;

        /// <summary>
        /// Constructeur
        /// </summary>
        public NestbarErrorList()
        {
            // Designer setup runs first so tvError and lblError exist before SetTable attaches its
            // handler.
            InitializeComponent();
            _unitConverter = new UnitConverter();
            // Amounts are shown with two decimals as a cost measurement; the unit comes from the
            // stock row in SetTable.
            this._unitConverter.SP_Nb_Decimale = 2;
            this._unitConverter.SP_Type = MeasurementType.Money;
        }

        #region IErrorList Membres

        /// <summary>
        /// Must run before LoadTree, which shows nothing while no cutting plan is set. Each call
        /// adds another SelectedIndexChanged handler, so selection updates run once per call made.
        /// </summary>
        public void SetTable(OptimizeCutting optimizeCutting)
        {
            this._optimizeCutting = optimizeCutting;
            // NST_UNI is converted to an int and cast to Unite; a value that cannot be converted
            // throws here.
            this._unitConverter.SP_Unite = (Unite)System.Convert.ToInt32(this._optimizeCutting.NestDorrevikRow.NST_UNI);
            // The handler is attached to tvError, created by InitializeComponent in the
            // constructor.
            this.tvError.SelectedIndexChanged += new EventHandler(tvError_SelectedIndexChanged);
        }

        public void LoadTree()
        {
            // BeginUpdate and EndUpdate surround the rebuild so the tree repaints once, including
            // when it is left empty.
            this.tvError.BeginUpdate();
            // Clearing also removes the placeholder node1 that InitializeComponent adds to the
            // tree.
            this.tvError.Nodes.Clear();
            if (this._optimizeCutting != null)
            {
                // Problem rows are matched by NST_ID against the bar's BAR_ID, giving one node per
                // problem of that bar.
                this._nestbarPbSuiviRowsView = this._optimizeCutting.OptimizeCuttingViewTable.NestBarPbSuiviTable.GetView(string.Format("NST_ID={0}", this._optimizeCutting.NestBarRow.BAR_ID));
                // A new view and a new handler are attached on every reload; the handler does
                // nothing.
                this._nestbarPbSuiviRowsView.ListChanged += new ListChangedEventHandler(_litemErreurListView_ListChanged);


                // Each row of the view gives one top-level node, in view order; for example, three
                // rows whose NST_ID matches the bar give three nodes.
                foreach (NestBar_Pb_Suivi_Row NestBarPbSuiviRow in this._nestbarPbSuiviRowsView)
                {
                    // The node gets this list as its owner and the row whose BPS_CTRL, BPS_TYP,
                    // BPS_DAT and USR_NAM columns supply its values.
                    var NestbarError = new NestbarErrorNode(this, NestBarPbSuiviRow);
                    this.tvError.Nodes.Add(NestbarError);
                }
            }
            this.tvError.EndUpdate();

        }

        void _litemErreurListView_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

      

        /// <summary>
        /// Attached in SetTable, so it fires once for each SetTable call made.
        /// </summary>
        void tvError_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateLabelError();
        }

        /// <summary>
        /// Mets à jour le message dans le label au bas de la page
        /// </summary>
        private void UpdateLabelError()
        {
            // Only PartErrorNode selections update the label; any other node leaves the previous
            // text in place.
            PartErrorNode node = this.tvError.SelectedNode as PartErrorNode;
            if (node != null)
            this.lblError.Text = this.BuildMessageForPanel(node);
        }

        /// <summary>
        /// Construit le message de l'erreur passé en paramètre
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private String BuildMessageForPanel(PartErrorNode node)
        {
            return string.Empty;
        }

        /// <summary>
        /// Mets à jour l'affichage de l'erreur sélectionnée
        /// </summary>
        public void UpdateState()
        {
            // Runs the same refresh as a selection change.
            this.UpdateLabelError();
        }

        #endregion
        
      /// <summary>
        /// Libère les ressources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components is object)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A Fill-docked tree sits above a bottom splitter and a bottom scrolling panel that holds
        /// the auto-sized error label, all inside panelEx1; layout is suspended until every control
        /// is configured.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(NestbarErrorList));
            components = new global::System.ComponentModel.Container();
            imageList1 = new global::System.Windows.Forms.ImageList(components);
            tvError = new global::ElnoRa.SpTreeView();
            columnHeader1 = new global::DevComponents.AdvTree.ColumnHeader();
            columnHeader2 = new global::DevComponents.AdvTree.ColumnHeader();
            node1 = new global::DevComponents.AdvTree.Node();
            nodeConnector1 = new global::DevComponents.AdvTree.NodeConnector();
            nodeStyle1 = new global::DevComponents.DotNetBar.ElementStyle();
            panelEx1 = new global::DevComponents.DotNetBar.PanelEx();
            expandableSplitter1 = new global::DevComponents.DotNetBar.ExpandableSplitter();
            panelEx2 = new global::DevComponents.DotNetBar.PanelEx();
            lblError = new global::DevComponents.DotNetBar.LabelX();
            requiredFieldValidator1 = new global::DevComponents.DotNetBar.Validator.RequiredFieldValidator("");
            ((global::System.ComponentModel.ISupportInitialize)tvError).BeginInit();
            panelEx1.SuspendLayout();
            panelEx2.SuspendLayout();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = global::System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "templatecon.ico");
            imageList1.Images.SetKeyName(1, "TagLabelsHS.png");
            imageList1.Images.SetKeyName(2, "templateview.png");
            // 
            // advTree1
            // 
            tvError.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Outline;
            tvError.BackColor = global::System.Drawing.SystemColors.Window;
            tvError.BackgroundStyle.Class = "TreeBorderKey";
            tvError.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            tvError.Columns.Add(columnHeader1);
            tvError.Columns.Add(columnHeader2);
            tvError.Dock = global::System.Windows.Forms.DockStyle.Fill;
            tvError.DragDropEnabled = false;
            tvError.DragDropNodeCopyEnabled = false;
            tvError.ExpandWidth = 0;
            tvError.ImageList = imageList1;
            tvError.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            tvError.Location = new global::System.Drawing.Point(1, 1);
            tvError.Name = "advTree1";
            tvError.Nodes.AddRange(new global::DevComponents.AdvTree.Node[] { node1 });
            tvError.NodeStyle = nodeStyle1;
            tvError.PathSeparator = ";";
            tvError.Styles.Add(nodeStyle1);
            tvError.TabIndex = 25;
            tvError.NodesConnector = nodeConnector1;
            tvError.Size = new global::System.Drawing.Size(408, 133);
            // 
            // columnHeader1
            // 
            columnHeader1.Name = "columnHeader1";
            columnHeader1.Text = "Sévérité";
            columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            columnHeader2.Name = "columnHeader2";
            columnHeader2.Text = "Message";
            columnHeader2.Width.Absolute = 250;
            // 
            // node1
            // 
            node1.Expanded = true;
            node1.ImageIndex = 0;
            node1.Name = "node1";
            node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = global::System.Drawing.SystemColors.ControlText;
            // 
            // nodeStyle1
            // 
            nodeStyle1.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            nodeStyle1.Name = "nodeStyle1";
            nodeStyle1.TextColor = global::System.Drawing.SystemColors.ControlText;
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = global::System.Drawing.SystemColors.Control;
            panelEx1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(tvError);
            panelEx1.Controls.Add(expandableSplitter1);
            panelEx1.Controls.Add(panelEx2);
            panelEx1.DisabledBackColor = global::System.Drawing.Color.Empty;
            panelEx1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            panelEx1.Location = new global::System.Drawing.Point(0, 0);
            panelEx1.Name = "panelEx1";
            panelEx1.Padding = new global::System.Windows.Forms.Padding(1);
            panelEx1.Size = new global::System.Drawing.Size(410, 244);
            panelEx1.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            panelEx1.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 27;
            // 
            // expandableSplitter1
            // 
            expandableSplitter1.BackColor2 = global::System.Drawing.Color.FromArgb(101, 147, 207);
            expandableSplitter1.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            expandableSplitter1.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            expandableSplitter1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            expandableSplitter1.ExpandFillColor = global::System.Drawing.Color.FromArgb(101, 147, 207);
            expandableSplitter1.ExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            expandableSplitter1.ExpandLineColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            expandableSplitter1.ExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            expandableSplitter1.GripDarkColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            expandableSplitter1.GripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            expandableSplitter1.GripLightColor = global::System.Drawing.Color.FromArgb(227, 239, 255);
            expandableSplitter1.GripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            expandableSplitter1.HotBackColor = global::System.Drawing.Color.FromArgb(252, 151, 61);
            expandableSplitter1.HotBackColor2 = global::System.Drawing.Color.FromArgb(255, 184, 94);
            expandableSplitter1.HotBackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            expandableSplitter1.HotBackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            expandableSplitter1.HotExpandFillColor = global::System.Drawing.Color.FromArgb(101, 147, 207);
            expandableSplitter1.HotExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            expandableSplitter1.HotExpandLineColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            expandableSplitter1.HotExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            expandableSplitter1.HotGripDarkColor = global::System.Drawing.Color.FromArgb(101, 147, 207);
            expandableSplitter1.HotGripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            expandableSplitter1.HotGripLightColor = global::System.Drawing.Color.FromArgb(227, 239, 255);
            expandableSplitter1.HotGripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            expandableSplitter1.Location = new global::System.Drawing.Point(1, 134);
            expandableSplitter1.Name = "expandableSplitter1";
            expandableSplitter1.Size = new global::System.Drawing.Size(408, 6);
            expandableSplitter1.Style = global::DevComponents.DotNetBar.eSplitterStyle.Office2007;
            expandableSplitter1.TabIndex = 27;
            expandableSplitter1.TabStop = false;
            // 
            // panelEx2
            // 
            panelEx2.AutoScroll = true;
            panelEx2.CanvasColor = global::System.Drawing.SystemColors.Control;
            panelEx2.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx2.Controls.Add(lblError);
            panelEx2.DisabledBackColor = global::System.Drawing.Color.Empty;
            panelEx2.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            panelEx2.Location = new global::System.Drawing.Point(1, 140);
            panelEx2.Name = "panelEx2";
            panelEx2.Padding = new global::System.Windows.Forms.Padding(5);
            panelEx2.Size = new global::System.Drawing.Size(408, 103);
            panelEx2.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            panelEx2.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx2.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx2.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx2.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx2.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx2.Style.GradientAngle = 90;
            panelEx2.TabIndex = 26;
            // 
            // lblError
            // 
            lblError.AutoSize = true;
            lblError.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            lblError.Location = new global::System.Drawing.Point(5, 5);
            lblError.Name = "lblError";
            lblError.Size = new global::System.Drawing.Size(0, 0);
            lblError.TabIndex = 0;
            lblError.TextLineAlignment = global::System.Drawing.StringAlignment.Near;
            // 
            // requiredFieldValidator1
            // 
            requiredFieldValidator1.ErrorMessage = "";
            requiredFieldValidator1.HighlightColor = global::DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            // 
            // NestbarErrorList
            // 
            Controls.Add(panelEx1);
            Name = "NestbarErrorList";
            Size = new global::System.Drawing.Size(410, 244);
            ((global::System.ComponentModel.ISupportInitialize)tvError).EndInit();
            panelEx1.ResumeLayout(false);
            panelEx2.ResumeLayout(false);
            panelEx2.PerformLayout();
            ResumeLayout(false);
        }
        private global::DevComponents.AdvTree.ColumnHeader columnHeader1;
        private global::DevComponents.AdvTree.ColumnHeader columnHeader2;
        /// <summary>
        /// Placeholder node; LoadTree's Clear removes it before real nodes are added.
        /// </summary>
        private global::DevComponents.AdvTree.Node node1;
        private global::DevComponents.AdvTree.NodeConnector nodeConnector1;
        private global::DevComponents.DotNetBar.ElementStyle nodeStyle1;
        private global::DevComponents.DotNetBar.PanelEx panelEx1;
        private global::DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private global::DevComponents.DotNetBar.PanelEx panelEx2;
        private global::DevComponents.DotNetBar.Validator.RequiredFieldValidator requiredFieldValidator1;
        private global::DevComponents.DotNetBar.LabelX lblError;
        /// <summary>
        /// Container that owns imageList1; Dispose releases it.
        /// </summary>
        private global::System.ComponentModel.IContainer components = default;
        private global::System.Windows.Forms.ImageList imageList1 = default;
        /// <summary>
        /// Internal, so other code in the assembly can reach the tree; LoadTree fills it and
        /// UpdateLabelError reads its selection.
        /// </summary>
        internal global::ElnoRa.SpTreeView tvError;


    }

}
