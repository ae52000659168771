/*
 * Builds a dialog on FormStandard whose main panel holds one address editor, with the search panel
 * hidden and the title "Coordonnees". The constructor runs InitializeComponent, which creates the
 * components container and fixes the layout at 890 by 690; Dispose later releases that container.
 */
using System.Drawing;
using System.Windows.Forms;

using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using NormeLin.Base.Address;
using System.Data.SqlClient;
using ElnoRa.Data;
using System.ComponentModel;

namespace Jalvavel.Forms.Base
{
	/// <summary>
	/// Form pour les adresses multiples
	/// </summary>
	[DesignTimeVisible(false)]
	public class FormCompanyAdress : FormStandard
	{
        /// <summary>
        /// Owns the binding source, which is constructed with this container and is released when
        /// the container is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Declared and bound to a type but never given to a control shown here; the address
        /// editor's DataSource is null until set by its caller.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsMaterialEqualityTable;
        /// <summary>
        /// Docked to fill pnlPrincipal, which starts at y=41 below the 41-pixel button bar, so its
        /// height is 690 − 41 = 649.
        /// </summary>
        internal ElnoRa.Data.AddressEditor addressEditor;

        public FormCompanyAdress()
        {
            // Every designer field stays null until this runs.
            InitializeComponent();
        }

        /// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is null if InitializeComponent never ran, so it is tested before
			// disposal; the base class still runs in every case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCompanyAdress));
            this.bsMaterialEqualityTable = new System.Windows.Forms.BindingSource(this.components);
            this.addressEditor = new ElnoRa.Data.AddressEditor();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterialEqualityTable)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(890, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.addressEditor);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new System.Drawing.Size(890, 649);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(890, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 690);
            this.dockSiteBottom.Size = new System.Drawing.Size(890, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 690);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(890, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 690);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 690);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(890, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 690);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(890, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 690);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(890, 0);
            // 
            // bsMaterialEqualityTable
            // 
            this.bsMaterialEqualityTable.AllowNew = true;
            this.bsMaterialEqualityTable.DataSource = typeof(NormeLin.Base.MaterialEquality.MaterialEquality_Table);
            // 
            // addressEditor
            // 
            this.addressEditor.DataSource = null;
            this.addressEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addressEditor.LinkedAdressIcon = null;
            this.addressEditor.Location = new System.Drawing.Point(0, 0);
            this.addressEditor.Name = "addressEditor";
            this.addressEditor.Size = new System.Drawing.Size(890, 649);
            this.addressEditor.TabIndex = 13;
            // 
            // FormCompanyAdress
            // 
            this.HelpId = 50;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(890, 690);
            this.Name = "FormCompanyAdress";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.Size = new System.Drawing.Size(890, 690);
            this.Titre = "Coordonnees";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterialEqualityTable)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
