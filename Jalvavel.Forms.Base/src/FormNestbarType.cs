/*
 * Builds a sealed edit form, derived from FormStandard, for one Nestbar_Type_Row record.
 * InitializeComponent lays out one tab holding two text boxes bound through a BindingSource to
 * TYP_ID and NBT_DESCRIPTION. It then points the ecCle0 and ecCle1 controls at the NESTBAR_TYPE
 * table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Nestbar_Type;
using Jalvavel.Forms.Base.Properties;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public sealed class FormNestbarType : Jalvavel.Forms.Data.FormStandard
    {
        private global::System.ComponentModel.IContainer components;
        internal global::DevComponents.DotNetBar.TabStrip tsPrincipal;
        internal global::DevComponents.DotNetBar.TabItem tiGeneral;
        internal global::DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal global::DevComponents.DotNetBar.Controls.GroupPanel groupPanelGeneral;
        /// <summary>
        /// Set to upper-case input, so any TYP_ID typed here is written back in capitals.
        /// </summary>
        internal global::ElnoRa.SPTextBox tbTypeBar;
        internal global::DevComponents.DotNetBar.LabelX lblDescription;
        internal global::ElnoRa.SPTextBox tbDescription;
        internal global::DevComponents.DotNetBar.LabelX lblTypeAffaire;
        /// <summary>
        /// Its DataSource is typeof(Nestbar_Type_Row), so it supplies only the row schema until a
        /// record is attached.
        /// </summary>
        internal global::System.Windows.Forms.BindingSource nestbarTypeRowBindingSource;

        public FormNestbarType()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes tiGeneral and the binding source, which were
            // created with it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.tsPrincipal = new global::DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new global::DevComponents.DotNetBar.PanelEx();
            this.groupPanelGeneral = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbTypeBar = new global::ElnoRa.SPTextBox();
            this.nestbarTypeRowBindingSource = new global::System.Windows.Forms.BindingSource(this.components);
            this.lblDescription = new global::DevComponents.DotNetBar.LabelX();
            this.tbDescription = new global::ElnoRa.SPTextBox();
            this.lblTypeAffaire = new global::DevComponents.DotNetBar.LabelX();
            this.tsButtonBar.BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.errorProviderForm).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.groupPanelGeneral.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.nestbarTypeRowBindingSource)).BeginInit();
            base.SuspendLayout();

            // 
            // tsPrincipal
            // 
            this.tsPrincipal.AutoSelectAttachedControl = true;
            this.tsPrincipal.CanReorderTabs = false;
            this.tsPrincipal.CloseButtonVisible = false;
            this.tsPrincipal.ColorScheme.TabBackground = global::System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabBackground2 = global::System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] { new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 230, 249), 0f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(199, 220, 248), 0.45f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(179, 208, 245), 0.45f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 229, 247), 1f) });
            this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] { new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 253, 235), 0f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 236, 168), 0.45f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 218, 89), 0.45f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 230, 141), 1f) });
            this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] { new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.White, 0f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45f), new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 1f) });
            this.tsPrincipal.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.tsPrincipal.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.tsPrincipal.ForeColor = global::System.Drawing.Color.Black;
            this.tsPrincipal.Location = new global::System.Drawing.Point(20, 20);
            this.tsPrincipal.Name = "tsPrincipal";
            this.tsPrincipal.SelectedTab = this.tiGeneral;
            this.tsPrincipal.SelectedTabFont = new global::System.Drawing.Font("Nirmala UI", 8.25f, global::System.Drawing.FontStyle.Bold);
            this.tsPrincipal.Size = new global::System.Drawing.Size(702, 27);
            this.tsPrincipal.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsPrincipal.TabIndex = 21;
            this.tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsPrincipal.Tabs.Add(this.tiGeneral);

            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "GÉNÉRAL";

            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlGeneral.Controls.Add(this.groupPanelGeneral);
            this.pnlGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new global::System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new global::System.Windows.Forms.Padding(15);
            this.pnlGeneral.Size = new global::System.Drawing.Size(702, 251);
            this.pnlGeneral.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 25;

            // 
            // groupPanelGeneral
            // 
            this.groupPanelGeneral.BackColor = global::System.Drawing.Color.Transparent;
            this.groupPanelGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.groupPanelGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelGeneral.Controls.Add(this.tbTypeBar);
            this.groupPanelGeneral.Controls.Add(this.lblDescription);
            this.groupPanelGeneral.Controls.Add(this.tbDescription);
            this.groupPanelGeneral.Controls.Add(this.lblTypeAffaire);
            this.groupPanelGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.groupPanelGeneral.Location = new global::System.Drawing.Point(15, 15);
            this.groupPanelGeneral.MinimumSize = new global::System.Drawing.Size(669, 222);
            this.groupPanelGeneral.Name = "groupPanelGeneral";
            this.groupPanelGeneral.Size = new global::System.Drawing.Size(669, 222);
            this.groupPanelGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelGeneral.Style.BackColorGradientAngle = 90;
            this.groupPanelGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderBottomWidth = 1;
            this.groupPanelGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.groupPanelGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderLeftWidth = 1;
            this.groupPanelGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderRightWidth = 1;
            this.groupPanelGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelGeneral.Style.BorderTopWidth = 1;
            this.groupPanelGeneral.Style.CornerDiameter = 4;
            this.groupPanelGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelGeneral.TabIndex = 1;

            // 
            // tbTypeBar
            // 
            this.tbTypeBar.BackColor = global::System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbTypeBar.Border.Class = "TextBoxBorder";
            this.tbTypeBar.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTypeBar.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.tbTypeBar.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.nestbarTypeRowBindingSource, "TYP_ID", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbTypeBar.DisabledBackColor = global::System.Drawing.Color.White;
            this.tbTypeBar.ForeColor = global::System.Drawing.Color.Black;
            this.tbTypeBar.Location = new global::System.Drawing.Point(140, 10);
            this.tbTypeBar.Name = "tbTypeBar";
            this.tbTypeBar.Size = new global::System.Drawing.Size(413, 20);
            this.tbTypeBar.TabIndex = 0;
            this.nestbarTypeRowBindingSource.DataSource = typeof(Nestbar_Type_Row);

            // 
            // lblDescription
            // 
            // 
            // 
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new global::System.Drawing.Point(6, 40);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new global::System.Drawing.Size(114, 23);
            this.lblDescription.TabIndex = 14;
            this.lblDescription.Text = "Description :";

            // 
            // tbDescription
            // 
            this.tbDescription.BackColor = global::System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.nestbarTypeRowBindingSource, "NBT_DESCRIPTION", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = global::System.Drawing.Color.White;
            this.tbDescription.ForeColor = global::System.Drawing.Color.Black;
            this.tbDescription.Location = new global::System.Drawing.Point(140, 40);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new global::System.Drawing.Size(413, 20);
            this.tbDescription.TabIndex = 1;

            // 
            // lblTypeAffaire
            // 
            // 
            // 
            // 
            this.lblTypeAffaire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTypeAffaire.Location = new global::System.Drawing.Point(6, 10);
            this.lblTypeAffaire.Name = "lblTypeAffaire";
            this.lblTypeAffaire.Size = new global::System.Drawing.Size(114, 23);
            this.lblTypeAffaire.TabIndex = 12;
            this.lblTypeAffaire.Text = "Type de Nestbar :";
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new global::System.Drawing.Size(742, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new global::System.Drawing.Size(742, 30);
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsPrincipal);
            this.pnlPrincipal.Padding = new global::System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(742, 318);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new global::System.Drawing.Size(742, 0);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new global::System.Drawing.Point(742, 0);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 391);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 391);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(742, 0);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 391);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 391);
            this.dockSiteBottom.Size = new global::System.Drawing.Size(742, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 391);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 391);
            this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(742, 0);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(742, 0);
            // 
            // FormNestbarType
            // 
            this.HelpId = 248;
            this.LabelKey1 = "Type de Nestbar";
            this.LabelKey2 = "Type de Nestbar :";
            this.Name = "FormNestbarType";
            this.Size = new global::System.Drawing.Size(742, 391);
            base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteRight, 0);
            base.Controls.SetChildIndex(this.dockSiteLeft, 0);
            base.Controls.SetChildIndex(this.dockSiteBottom, 0);
            base.Controls.SetChildIndex(this.dockSiteTop, 0);
            base.Controls.SetChildIndex(this.tsButtonBar, 0);
            base.Controls.SetChildIndex(this.pnlRecherche, 0);
            base.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.tsButtonBar.EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.errorProviderForm).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.groupPanelGeneral.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.nestbarTypeRowBindingSource)).EndInit();
            base.ResumeLayout(false);
            this.ecCle0.Champ = "TYP_DESCRIPTION";
            this.ecCle0.ChampCle = "TYP_ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "NESTBAR_TYPE";
            this.ecCle0.Titre = "Type de Nestbar";
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Type de Nestbar";
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "TYP_ID";
            this.ecCle1.ChampCle = "NBT_ID";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "NESTBAR_TYP"
                + "E";
            this.ecCle1.Titre = "Type de Nestbar :";
            this.lblCle1.Text = "Type de Nestbar :";
        }

    }
}
