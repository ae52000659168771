/*
 * Builds a project-selection dialog: a label and a search box in a main panel sit above a state
 * bar that holds the Ok and Annuler buttons. FormSelectProjectManager uses the internal fields to
 * supply the search query, to enable Ok and to close the dialog.
 */
using DevC = DevComponents.DotNetBar.Controls;
using DevDP = DevComponents.DotNetBar;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Jalvavel.Solrozo.Base;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin.Base.Project;
using Jalvavel.Forms;
using ValvoNia.Services.Cad;
using Jalvavel.Fnc;

namespace Jalvavel.Interfaces.Plm.Ged
{
	/// <summary>
    /// Boite de dialogue pour la selection du projet depuis l'import Ged
	/// </summary>
    public class FormSelectProject : FormBaseDialog
    {

		#region Contructor

        /// <summary>
        /// Constructeur
        /// </summary>
		public FormSelectProject()
		{
			// Builds and positions every control, so the fields are ready once the constructor
			// returns.
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// Frees the designer container along with the base form's resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Called whether or not disposing is true, so the base form always runs its own
			// cleanup.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Setting stateBar and then pnlPrincipal to child index 0 leaves the panel at index 0 and
		/// the state bar at index 1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSelectProject));
			btnOk = new ButtonItem();
			btnCancel = new ButtonItem();
			dbstbProject = new DBSearchTextBox();
			lblProject = new LabelX();
			((ISupportInitialize)stateBar).BeginInit();
			pnlPrincipal.SuspendLayout();
			SuspendLayout();

			// stateBar
			stateBar.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
			stateBar.Location = new Point(0, 70);
			stateBar.Size = new Size(333, 42);

			// pnlPrincipal
			pnlPrincipal.Controls.Add(lblProject);
			pnlPrincipal.Controls.Add(dbstbProject);
			pnlPrincipal.Size = new Size(333, 70);
			pnlPrincipal.Style.Alignment = StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlPrincipal.Style.Border = eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;

			// btnOk
			btnOk.ButtonStyle = eButtonStyle.ImageAndText;
			btnOk.Icon = (Icon)resources.GetObject("btnOk.Icon");
			btnOk.ItemAlignment = eItemAlignment.Far;
			btnOk.Name = "btnOk";
			btnOk.Text = "Ok";

			// btnCancel
			btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
			btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
			btnCancel.ItemAlignment = eItemAlignment.Far;
			btnCancel.Name = "btnCancel";
			btnCancel.Text = "Annuler";

			// dbstbProject
			dbstbProject.AffichageIcone = true;
			dbstbProject.AllowDBNull = true;
			dbstbProject.AllowManualBackColor = false;
			dbstbProject.AutoCreation = false;
			dbstbProject.bConfirmeCreation = true;
			dbstbProject.Champ = "PrjCode";
			dbstbProject.ChampCle = "PrjId";
			dbstbProject.ChampDefaultSort = null;
			dbstbProject.ForbiddenChar = null;
			dbstbProject.HasEmptyRow = false;
			dbstbProject.Location = new Point(115, 24);
			dbstbProject.MandatoryField = false;
			dbstbProject.Margin = new System.Windows.Forms.Padding(0);
			dbstbProject.MaxLength = 32767;
			dbstbProject.ModeRequete = false;
			dbstbProject.Name = "dbstbProject";
			dbstbProject.ReadOnly = false;
			dbstbProject.Requete = null;
			dbstbProject.SelectionLength = 0;
			dbstbProject.SelectionStart = 0;
			dbstbProject.Size = new Size(202, 20);
			dbstbProject.TabIndex = 0;
			dbstbProject.Table = "Project";
			dbstbProject.Titre = "Projet";

			// lblProject
			lblProject.BackgroundStyle.CornerType = eCornerType.Square;
			lblProject.Location = new Point(12, 21);
			lblProject.Name = "lblProject";
			lblProject.Size = new Size(100, 23);
			lblProject.TabIndex = 1;
			lblProject.Text = "Projet";

			// FormSelectProject
			ClientSize = new Size(333, 112);
			DoubleBuffered = true;
			Name = "FormSelectProject";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Sélection du projet";
			Controls.SetChildIndex(stateBar, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			((ISupportInitialize)stateBar).EndInit();
			pnlPrincipal.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Not assigned in InitializeComponent, so it can stay null, which is why Dispose checks
		/// it.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Buttons and search box are internal so the manager can wire events and read the
		/// selection.
		/// </summary>
		internal ButtonItem btnOk;
		internal ButtonItem btnCancel;
		private LabelX lblProject;
		/// <summary>
		/// Looks up the Project table by PrjCode with PrjId as key; the manager replaces its query
		/// per company.
		/// </summary>
		internal DBSearchTextBox dbstbProject;
    }
}
