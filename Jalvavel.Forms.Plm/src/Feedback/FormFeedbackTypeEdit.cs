/*
 * Builds a one-tab edit window whose fields bind to the inherited bsFormEdit, which holds a
 * Feedback_Type_Row and refuses new items. The uppercase name box, the read-only order box and the
 * search box write back to the row on each property change.
 */
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Feedback
{
    public class FormFeedbackTypeEdit : Jalvavel.Forms.Data.FormEditBindingSource
    {
        public FormFeedbackTypeEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// tiGeneral was created with the components container, so disposing the container also
        /// releases it before the base form disposes the rest.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Init and layout stay suspended until every property and binding is set, so the form lays
        /// out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedbackTypeEdit));
            this.tabStrip = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblRubric = new DevComponents.DotNetBar.LabelX();
            this.dbstbRubric = new ElnoRa.Data.DBSearchTextBox();
            this.tbFbkTypeName = new ElnoRa.SPTextBox();
            this.lblOrder = new DevComponents.DotNetBar.LabelX();
            this.tbFbkTypeOrd = new ElnoRa.SPTextBox();
            this.lblFbkTypeName = new DevComponents.DotNetBar.LabelX();
            this.cpbColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblColor = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpGeneral.SuspendLayout();
            this.SuspendLayout();
            this.barButton.Size = new System.Drawing.Size(800, 43);
            this.bsFormEdit.AllowNew = false;
            this.bsFormEdit.DataSource = typeof(NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Row);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tabStrip);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(800, 381);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.bar1.Location = new System.Drawing.Point(0, 424);
            this.bar1.Size = new System.Drawing.Size(800, 26);
            this.tabStrip.AutoHideSystemBox = true;
            this.tabStrip.AutoSelectAttachedControl = true;
            this.tabStrip.CanReorderTabs = false;
            this.tabStrip.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabStrip.CloseButtonVisible = false;
            this.tabStrip.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tabStrip.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip.ForeColor = System.Drawing.Color.Black;
            this.tabStrip.Location = new System.Drawing.Point(20, 20);
            this.tabStrip.Name = "unreadable-01";
            this.tabStrip.SelectedTab = this.tiGeneral;
            this.tabStrip.SelectedTabFont = new System.Drawing.Font("unreadable-02", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip.Size = new System.Drawing.Size(760, 22);
            this.tabStrip.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabStrip.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip.TabIndex = 2;
            this.tabStrip.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip.Tabs.Add(this.tiGeneral);
            this.tiGeneral.Name = "unreadable-03";
            this.tiGeneral.Text = "unreadable-04";
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpGeneral);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 42);
            this.pnlGeneral.MinimumSize = new System.Drawing.Size(703, 167);
            this.pnlGeneral.Name = "unreadable-05";
            this.pnlGeneral.Size = new System.Drawing.Size(760, 319);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 6;
            this.gpGeneral.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpGeneral.Controls.Add(this.cpbColor);
            this.gpGeneral.Controls.Add(this.lblColor);
            this.gpGeneral.Controls.Add(this.lblRubric);
            this.gpGeneral.Controls.Add(this.dbstbRubric);
            this.gpGeneral.Controls.Add(this.tbFbkTypeName);
            this.gpGeneral.Controls.Add(this.lblOrder);
            this.gpGeneral.Controls.Add(this.tbFbkTypeOrd);
            this.gpGeneral.Controls.Add(this.lblFbkTypeName);
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(20, 20);
            this.gpGeneral.Name = "unreadable-06";
            this.gpGeneral.Size = new System.Drawing.Size(367, 166);
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 0;
            this.lblRubric.BackColor = System.Drawing.Color.Transparent;
            this.lblRubric.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRubric.Location = new System.Drawing.Point(11, 109);
            this.lblRubric.Name = "unreadable-07";
            this.lblRubric.Size = new System.Drawing.Size(75, 23);
            this.lblRubric.TabIndex = 34;
            this.lblRubric.Text = "unreadable-08";
            this.dbstbRubric.AffichageIcone = true;
            this.dbstbRubric.AllowDBNull = true;
            this.dbstbRubric.AllowManualBackColor = false;
            this.dbstbRubric.AutoCreation = true;
            this.dbstbRubric.bConfirmeCreation = true;
            this.dbstbRubric.Champ = "unreadable-09";
            this.dbstbRubric.ChampCle = "unreadable-10";
            this.dbstbRubric.ChampDefaultSort = null;
            this.dbstbRubric.DataBindings.Add(new System.Windows.Forms.Binding("unreadable-11", this.bsFormEdit, "unreadable-10", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbRubric.ForbiddenChar = null;
            this.dbstbRubric.GetValRequete = false;
            this.dbstbRubric.HasEmptyRow = false;
            this.dbstbRubric.Location = new System.Drawing.Point(134, 110);
            this.dbstbRubric.MandatoryField = false;
            this.dbstbRubric.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbRubric.MaxLength = 32767;
            this.dbstbRubric.ModeRequete = false;
            this.dbstbRubric.Name = "unreadable-12";
            this.dbstbRubric.ReadOnly = false;
            this.dbstbRubric.Requete = null;
            this.dbstbRubric.SelectionLength = 0;
            this.dbstbRubric.SelectionStart = 0;
            this.dbstbRubric.SelectProfileAuto = false;
            this.dbstbRubric.Size = new System.Drawing.Size(209, 20);
            this.dbstbRubric.TabIndex = 3;
            this.dbstbRubric.Table = "unreadable-13";
            this.dbstbRubric.Titre = "unreadable-08";
            this.tbFbkTypeName.Border.Class = "unreadable-14";
            this.tbFbkTypeName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFbkTypeName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbFbkTypeName.DataBindings.Add(new System.Windows.Forms.Binding("unreadable-15", this.bsFormEdit, "unreadable-16", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFbkTypeName.DisabledBackColor = System.Drawing.Color.White;
            this.tbFbkTypeName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbFbkTypeName.FocusHighlightEnabled = true;
            this.tbFbkTypeName.Font = new System.Drawing.Font("unreadable-02", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFbkTypeName.Location = new System.Drawing.Point(134, 19);
            this.tbFbkTypeName.Name = "unreadable-17";
            this.tbFbkTypeName.Size = new System.Drawing.Size(209, 20);
            this.tbFbkTypeName.TabIndex = 0;
            this.lblOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrder.Location = new System.Drawing.Point(11, 47);
            this.lblOrder.Name = "unreadable-18";
            this.lblOrder.Size = new System.Drawing.Size(121, 23);
            this.lblOrder.TabIndex = 2;
            this.lblOrder.Text = "unreadable-19";
            this.tbFbkTypeOrd.Border.Class = "unreadable-14";
            this.tbFbkTypeOrd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFbkTypeOrd.DataBindings.Add(new System.Windows.Forms.Binding("unreadable-15", this.bsFormEdit, "unreadable-20", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFbkTypeOrd.DisabledBackColor = System.Drawing.Color.White;
            this.tbFbkTypeOrd.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbFbkTypeOrd.FocusHighlightEnabled = true;
            this.tbFbkTypeOrd.Font = new System.Drawing.Font("unreadable-02", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFbkTypeOrd.Location = new System.Drawing.Point(134, 48);
            this.tbFbkTypeOrd.Name = "unreadable-21";
            this.tbFbkTypeOrd.ReadOnly = true;
            this.tbFbkTypeOrd.Size = new System.Drawing.Size(209, 20);
            this.tbFbkTypeOrd.TabIndex = 1;
            this.lblFbkTypeName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFbkTypeName.Location = new System.Drawing.Point(11, 18);
            this.lblFbkTypeName.Name = "unreadable-22";
            this.lblFbkTypeName.Size = new System.Drawing.Size(121, 23);
            this.lblFbkTypeName.TabIndex = 0;
            this.lblFbkTypeName.Text = "unreadable-23";
            this.cpbColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbColor.Image = ((System.Drawing.Image)(resources.GetObject("unreadable-24")));
            this.cpbColor.Location = new System.Drawing.Point(134, 77);
            this.cpbColor.Name = "unreadable-25";
            this.cpbColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbColor.Size = new System.Drawing.Size(50, 26);
            this.cpbColor.TabIndex = 2;
            this.lblColor.BackColor = System.Drawing.Color.Transparent;
            this.lblColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblColor.Location = new System.Drawing.Point(11, 79);
            this.lblColor.Name = "unreadable-26";
            this.lblColor.Size = new System.Drawing.Size(75, 23);
            this.lblColor.TabIndex = 34;
            this.lblColor.Text = "unreadable-27";
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("unreadable-28")));
            this.Name = "unreadable-29";
            this.Text = "unreadable-23";
            this.Controls.SetChildIndex(this.barButton, 0);
            this.Controls.SetChildIndex(this.bar1, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.gpGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.TabStrip tabStrip;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        internal ElnoRa.SPTextBox tbFbkTypeName;
        internal DevComponents.DotNetBar.LabelX lblOrder;
        internal ElnoRa.SPTextBox tbFbkTypeOrd;
        internal DevComponents.DotNetBar.LabelX lblFbkTypeName;
        internal DevComponents.DotNetBar.LabelX lblRubric;
        internal ElnoRa.Data.DBSearchTextBox dbstbRubric;
        internal DevComponents.DotNetBar.ColorPickerButton cpbColor;
        internal DevComponents.DotNetBar.LabelX lblColor;
    }
}
