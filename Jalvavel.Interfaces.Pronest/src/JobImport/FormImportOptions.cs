/*
 * Builds the layout of an import-options dialog with no logic of its own: a binding source typed
 * to ImportOptions, and a one-tab strip docked at the top whose tab shows a fill-docked settings
 * panel. Both sit inside the inherited main panel, which sits above the inherited state bar. The
 * constructor runs InitializeForm, which suspends layout, sets every property and then resumes
 * layout. Dispose releases the components container, which owns the binding source and the tab
 * item.
 */
#region Imports

using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms;

using System;
using SWFC = System.Windows.Forms;
using SD = System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

#endregion

namespace Jalvavel.Interfaces.Pronest.JobImport
{
    public class FormImportOptions : FormBaseImportOptions
    {
        #region Instance Constructors/Destructors

        /// <summary>
        /// All setup happens in InitializeForm, so bsOptions, OptionTabs and tiOptions exist as
        /// soon as construction returns and callers can use them right away.
        /// </summary>
        public FormImportOptions()
        {
            InitializeForm();
        }

        #endregion

        #region Protected Methods

        #region IDisposable Implementations

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is only assigned inside InitializeForm, so the null check keeps
                // Dispose from failing when the container was never created.
                if (components != null)
                    components.Dispose();
            }

            // The base cleanup runs whether disposing is true or false, so only the container
            // release depends on the flag.
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Component Designer Specific Implementations

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeForm()
        {
            // The container must exist before bsOptions and tiOptions, because both register with
            // it in their constructors and are then disposed along with it in Dispose.
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSettings = new DevComponents.DotNetBar.PanelEx();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.OptionTabs = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            // BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end of
            // this method, so layout is not recalculated after each property assignment.
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // The state bar takes the bottom 42 pixels of the 418-pixel client height, starting at
            // y = 376, which is exactly the height given to pnlPrincipal, since 376 + 42 = 418.
            this.stateBar.Location = new System.Drawing.Point(0, 376);
            this.stateBar.Size = new System.Drawing.Size(497, 42);
            // pnlSettings (Fill) is added before OptionTabs (Top). WinForms docks the later-added
            // control first, so the strip claims the top 27 pixels and the panel fills only the
            // remaining 349 (27 + 349 = 376). Reversing the two Add calls would change which
            // control claims space first.
            this.pnlPrincipal.Controls.Add(this.pnlSettings);
            this.pnlPrincipal.Controls.Add(this.OptionTabs);
            this.pnlPrincipal.Size = new System.Drawing.Size(497, 376);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            // The flags combine left, right and top borders, so no border is drawn along the
            // bottom edge, where the panel meets the state bar.
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // pnlSettings
            // 
            this.pnlSettings.CanvasColor = System.Drawing.SystemColors.Control;
            // Colours follow the application-wide style manager rather than a style fixed here.
            this.pnlSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSettings.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(0, 27);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(497, 349);
            this.pnlSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSettings.Style.GradientAngle = 90;
            this.pnlSettings.TabIndex = 0;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // OptionTabs
            // 
            this.OptionTabs.AutoSelectAttachedControl = true;
            // Tabs cannot be reordered or closed, so the single options tab always stays in place.
            this.OptionTabs.CanReorderTabs = false;
            this.OptionTabs.CloseButtonVisible = false;
            this.OptionTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.OptionTabs.ForeColor = SD.Color.Black;
            this.OptionTabs.Location = new System.Drawing.Point(0, 0);
            this.OptionTabs.Name = "ts";
            this.OptionTabs.SelectedTab = this.tiOptions;
            this.OptionTabs.Size = new System.Drawing.Size(497, 27);
            this.OptionTabs.Style = DevComponents.DotNetBar.eTabStripStyle.VS2010;
            this.OptionTabs.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.OptionTabs.TabIndex = 4;
            // Tabs wrap onto extra rows instead of showing scroll arrows.
            this.OptionTabs.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.OptionTabs.Tabs.Add(this.tiOptions);
            this.OptionTabs.Text = "tabStrip1";
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlSettings;
            this.tiOptions.Name = "tiOptions";
            // This is the caption the user sees on the tab.
            this.tiOptions.Text = "Configuração";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new SD.Size(497, 418);
            this.HelpId = 201;
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            // Both calls move a control to index 0, so the second call wins: pnlPrincipal ends at
            // index 0 and stateBar at index 1.
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These internal members are read and set by the options manager in the same assembly to
        /// bind data and pick the tab.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        private PanelEx pnlSettings;
        private ElementStyle elementStyle2;
        private NodeConnector nodeConnector1;
        internal TabStrip OptionTabs;
        internal TabItem tiOptions;

        #endregion
    }
}
