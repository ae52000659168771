/*
 * Lays out a fixed-size dialog with the scribing editor docked into the inherited main panel and
 * the OK and Annuler buttons in the inherited state bar below it. The heights add up to the client
 * area: 621 for the panel plus 42 for the bar gives 663. Only InitializeComponent runs at
 * construction, so the editor shows no options until they are assigned from outside.
 */
using Jalvavel.Forms;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using ZalneBex.Enums;

using ValvoNia.Services;
using ValvoNia.Cn;
using ValvoNia.Single;
using ValvoNia.Cad;

using Jalvavel.Edition;

using NormeLin.Base;
using NormeLin.Plm;

using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;

using Jalvavel.Solrozo.Base;

using ZalneBex;

using TeldaRia;

using ValvoNia.UI;
using ValvoNia.UI.Cad;

using ValvoNia.Base;
using Jalvavel.Forms.Base;

using Jalvavel.Logic;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;

using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    /// <summary>
    /// Designer-built dialog hosting the scribing editor. The buttons and the editor are internal
    /// so the manager in this assembly can wire and fill them.
    /// </summary>
    public class FormScribingOptions : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal System.Windows.Forms.BindingSource bsScribingOptions;

        /// <summary>
        /// Docked to fill pnlPrincipal, so it always covers the whole 439 by 621 area above the
        /// state bar.
        /// </summary>
        internal Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.Scribing.ScribingOptionControl scribingOptionControl1;

        public FormScribingOptions()
        {
            // Must run first, because every internal field stays null until this call creates it.
            InitializeComponent();
        }

        /// <summary>
        /// The container owns bsScribingOptions. Controls on the form are released by the base
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the container is skipped and only the base dispose runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// bsScribingOptions gets only the ScribingComputationOptions type as its schema. The
        /// edited instance is supplied by the manager in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.FormScribingOptions));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.bsScribingOptions = new System.Windows.Forms.BindingSource(this.components);
            this.scribingOptionControl1 = new Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.Scribing.ScribingOptionControl();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsScribingOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 621);
            this.stateBar.Size = new System.Drawing.Size(439, 42);
            // 
            //btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            //btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnCancel.Text = "&Annuler";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(439, 621);
            this.pnlPrincipal.Controls.Add(this.scribingOptionControl1);
            this.pnlPrincipal.TabIndex = 0;
            // 
            // bsScribingOptions
            // 
            this.bsScribingOptions.DataSource = typeof(ValvoNia.Services.Cad.Scribing.ScribingComputationOptions);
            // 
            // scribingOptionControl1
            // 
            this.scribingOptionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scribingOptionControl1.Location = new System.Drawing.Point(0, 0);
            this.scribingOptionControl1.Name = "scribingOptionControl1";
            this.scribingOptionControl1.ScribingOptionsBindable = resources.GetString("scribingOptionControl1.ScribingOptionsBindable");
            this.scribingOptionControl1.Size = new System.Drawing.Size(439, 621);
            this.scribingOptionControl1.TabIndex = 0;
            // 
            // FormScribingOptions
            // 
            this.ClientSize = new System.Drawing.Size(439, 663);
            this.DoubleBuffered = true;
            this.HelpId = 208;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormScribingOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options de traçage";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
           
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsScribingOptions)).EndInit();
            this.ResumeLayout(false);

        }

      
    }
}
