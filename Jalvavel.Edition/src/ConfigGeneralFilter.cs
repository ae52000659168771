/*
 * Hosts a filter control above a bar of three buttons (Réinitialiser, Imprimer, Annuler) and
 * passes company, drawing status, load, reload, reset and save calls straight on to that filter
 * control. Button clicks become the public Reset, Apply and Cancel events. Escape and Return are
 * routed through the same click handlers. Each click first runs form validation and then checks
 * that its button is enabled. LoadDataFrom must have been called before the buttons or keys do
 * anything.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.UI;
using NormeLin.Base.Filter;

namespace Jalvavel.Edition
{
    /// <summary>
    /// Contrôle de saisie des critères de filtre d'une édition.
    /// </summary>
	public class ConfigGeneralFilter : SpUserControl
	{
		/// <summary>
		/// Category, Browsable and Description expose the event in the designer's property grid.
		/// </summary>
		[Category("SelbeRel")]
		[Browsable(true)]
		[Description("Clic sur le bouton \"Reset\".")]
		public event EventHandler ResetButtonClick;
		[Category("SelbeRel")]
		[Browsable(true)]
		[Description("Clic sur le bouton \"Appliquer\".")]
		public event EventHandler ApplyButtonClick;
		[Category("SelbeRel")]
		[Browsable(true)]
		[Description("Clic sur le bouton \"Annuler\".")]
		public event EventHandler CancelButtonClick;

		private System.ComponentModel.IContainer components;
		
		#region Contrôles

		protected PanelEx pnlPrincipal;
		protected Bar stateBar;
		internal ButtonItem btnReset;
		internal ButtonItem btnApply;
		internal ButtonItem btnCancel;
		internal ReportFilterControl reportFilterControl1;

		#endregion
		
		#region Propertie(s)

		/// <summary>
		/// Read-only here; the Apply button's enabled state can only be changed through btnApply
		/// itself.
		/// </summary>
		public bool ApplyButtonEnabled
		{
			get { return btnApply.Enabled; }
		}

		/// <summary>
		/// Disabling Cancel also makes Escape do nothing, because btnCancel_Click checks this flag.
		/// </summary>
		public bool CancelButtonEnabled
		{
			get { return btnCancel.Enabled; }
			set { btnCancel.Enabled = value; }
		}

		#endregion
		
		#region Constructeur(s)

		public ConfigGeneralFilter()
		{
			InitializeComponent();
		}
		#endregion
		
		#region Méthodes publiques

		/// <summary>
		/// Indique le nouveau libellé pour le bouton annuler.
		/// </summary>
		public void SetCancelButtonText(string newText)
		{
			btnCancel.Text = newText;
		}

		public void SetCompany(int cpyId)
		{
			reportFilterControl1.SetCompany(cpyId);
		}

		/// <summary>
		/// Affecte l'état du contrôle
		/// </summary>
		/// <param name="drawingStatus">état du dessin choisi</param>
		public void SetDrawingStatus( DrawingStatus drawingStatus )
		{
			reportFilterControl1.SetDrawingStatus( drawingStatus );
		}

		/// <summary>
		/// Charger les données passées en paramètre.
		/// </summary>
		public void LoadDataFrom(FilterBase filterBase)
		{
			reportFilterControl1.LoadDataFrom(filterBase);
			// Button and key handlers are wired here, not in the constructor, so clicks and keys
			// do nothing until this has run. Each further call removes the handlers before adding
			// them, so one click raises its event once.
			btnApply.Click -= new EventHandler(btnApply_Click);
			btnReset.Click -= new EventHandler(btnReset_Click);
			btnCancel.Click -= new EventHandler(btnCancel_Click);
			KeyDown -= new KeyEventHandler(ConfigGeneralFilter_KeyDown);
			btnApply.Click += new EventHandler(btnApply_Click);
			btnReset.Click += new EventHandler(btnReset_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			KeyDown += new KeyEventHandler(ConfigGeneralFilter_KeyDown);
		}

		/// <summary>
		/// Recharger les données
		/// </summary>
		public void Reload()
		{
			// Node expansion on check is turned off while the filter reloads, so nodes checked by
			// the reload do not expand. It is then set to true, the designer's value, not to
			// whatever it was before.
			reportFilterControl1.ExpandNodeOnCheck = false;
			reportFilterControl1.Reload();
			reportFilterControl1.ExpandNodeOnCheck = true;
		}

		public void ResetCriteria()
		{
			reportFilterControl1.ResetCriteria();
		}

		/// <summary>
		/// Enregistrement des filtres.
		/// </summary>
		public void SaveData()
		{
			if (reportFilterControl1 != null)
			{
				reportFilterControl1.SaveData();
			}
		}
		#endregion

		#region Méthodes privées

		/// <summary>
		/// Clic sur le bouton "Annuler"
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Validate() checks pending input in the focused child. If it fails, no event is
			// raised and focus stays put.
			if (Validate())
			{
				// Enabled is checked here as well, so the keyboard path through RaiseClick also
				// respects a disabled button.
				if (btnCancel.Enabled)
				{
					OnCancelButtonClick(sender, e);
				}
			}
		}

		/// <summary>
		/// Clic sur le bouton "Appliquer"
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			if (Validate())
			{
				if (btnApply.Enabled)
				{
					// The filter control is refreshed before Apply listeners run.
					reportFilterControl1.Refresh();
					OnApplyButtonClick(sender, e);
				}
			}
		}

		/// <summary>
		/// Validation de l'action sur le bouton Reset
		/// </summary>
		private void btnReset_Click(object sender, EventArgs e)
		{
			if (Validate())
			{
				if (btnReset.Enabled)
				{
					// The criteria are reset before ResetButtonClick fires, and fire it even when
					// no one listens. The event is raised directly rather than through an On
					// method.
					reportFilterControl1.Reset();
					if (ResetButtonClick == null)
						return;
					ResetButtonClick(sender, e);
				}

			}

		}

		/// <summary>
		///  cancel si touche escape, apply si touche return
		/// </summary>
		private void ConfigGeneralFilter_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData includes modifiers, so for example Shift+Escape or Ctrl+Return match neither
			// branch.
			if (e.KeyData == Keys.Escape)
			{
				// Goes through btnCancel_Click, so validation and the Enabled check still apply.
				btnCancel.RaiseClick();
			}
			else if (e.KeyData == Keys.Return)
			{
				btnApply.RaiseClick();
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Cliqué sur le bouton Appliquer
		/// </summary>
		private void OnApplyButtonClick(object sender, EventArgs e)
		{
			// The null check means raising Apply with no subscriber does nothing.
			if (ApplyButtonClick == null)
				return;
			ApplyButtonClick(sender, e);
		}

		/// <summary>
		/// Cliqué sur le bouton Annuler
		/// </summary>
		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			if (CancelButtonClick == null)
				return;
			CancelButtonClick(sender, e);
		}
		#endregion
		
		#region Method Dispose (Dispose) - Include pattern
		/// <summary>
		/// Release unmanaged and managed resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not from a finalizer, and only
			// if it was created.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region InitializeComponent - Methode Generer - Include code source
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigGeneralFilter));
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.reportFilterControl1 = new Jalvavel.Edition.ReportFilterControl();
            this.stateBar = new DevComponents.DotNetBar.Bar();
            this.btnReset = new DevComponents.DotNetBar.ButtonItem();
            this.btnApply = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipal.Controls.Add(this.reportFilterControl1);
            this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(646, 478);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 8;
            // 
            // reportFilterControl1
            // 
            this.reportFilterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportFilterControl1.Location = new System.Drawing.Point(0, 0);
            this.reportFilterControl1.Name = "reportFilterControl1";
            this.reportFilterControl1.Size = new System.Drawing.Size(646, 478);
            this.reportFilterControl1.TabIndex = 1;
            this.reportFilterControl1.ExpandNodeOnCheck = true;
            // 
            // stateBar
            // 
            this.stateBar.AntiAlias = true;
            this.stateBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.stateBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stateBar.Font = new System.Drawing.Font("Tahoma", 9F);
            this.stateBar.IsMaximized = false;
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnReset,
            this.btnApply,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 478);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 42);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 42);
            this.stateBar.Name = "stateBar";
            this.stateBar.RoundCorners = false;
            this.stateBar.Size = new System.Drawing.Size(646, 42);
            this.stateBar.Stretch = true;
            this.stateBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.stateBar.TabIndex = 7;
            this.stateBar.TabStop = false;
            this.stateBar.Text = "stateBar";
            // 
            // btnReset
            // 
            this.btnReset.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnReset.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReset.Icon")));
            this.btnReset.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReset.Name = "btnReset";
            this.btnReset.Text = "<font size=+1.5><b>R</b>éinitialiser</font>";
            // 
            // btnApply
            // 
            this.btnApply.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnApply.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApply.Icon")));
            this.btnApply.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnApply.Name = "btnApply";
            this.btnApply.Text = "<font size=+1.5><b>I</b>mprimer</font>";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // ConfigGeneralFilter
            // 
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.stateBar);
            this.Name = "ConfigGeneralFilter";
            this.Size = new System.Drawing.Size(646, 520);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
