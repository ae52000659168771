using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms;

namespace QuavoRio.Forms
{
	/// <summary>
	/// Acerca de...
	/// </summary>
	public class FormAbout : FormBaseDialog
	{
		#region  Private Fields 

		private IContainer components;

		#endregion

		#region  Windows Form Designer generated code 

		internal DevComponents.DotNetBar.ButtonItem btnOk;

		internal DevComponents.DotNetBar.LabelX lblProductId;

		internal DevComponents.DotNetBar.LabelX lblApplicationName;

		internal DevComponents.DotNetBar.LabelX lblApplicationVersion;

		internal DevComponents.DotNetBar.LabelX lblCompany;

		internal DevComponents.DotNetBar.LabelX lblCopyright;

		internal DevComponents.DotNetBar.LabelX lblTeklaVersions;

		internal DevComponents.DotNetBar.LabelX lblLimitDate;

		internal DevComponents.DotNetBar.LabelX lblApplicationNameValue;

		internal DevComponents.DotNetBar.LabelX lblApplicationVersionValue;

		internal DevComponents.DotNetBar.LabelX lblCompanyValue;

		internal DevComponents.DotNetBar.LabelX lblCopyrightValue;

		internal DevComponents.DotNetBar.LabelX lblTeklaVersionsValue;

		internal DevComponents.DotNetBar.LabelX lblProductIdValue;

		internal DevComponents.DotNetBar.LabelX lblLimitDateValue;

		internal DevComponents.DotNetBar.ButtonItem btnThirdParty;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public FormAbout()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.lblProductId = new DevComponents.DotNetBar.LabelX();
			this.lblApplicationName = new DevComponents.DotNetBar.LabelX();
			this.lblApplicationVersion = new DevComponents.DotNetBar.LabelX();
			this.lblCompany = new DevComponents.DotNetBar.LabelX();
			this.lblCopyright = new DevComponents.DotNetBar.LabelX();
			this.lblTeklaVersions = new DevComponents.DotNetBar.LabelX();
			this.lblLimitDate = new DevComponents.DotNetBar.LabelX();
			this.lblApplicationNameValue = new DevComponents.DotNetBar.LabelX();
			this.lblApplicationVersionValue = new DevComponents.DotNetBar.LabelX();
			this.lblCompanyValue = new DevComponents.DotNetBar.LabelX();
			this.lblCopyrightValue = new DevComponents.DotNetBar.LabelX();
			this.lblTeklaVersionsValue = new DevComponents.DotNetBar.LabelX();
			this.lblProductIdValue = new DevComponents.DotNetBar.LabelX();
			this.lblLimitDateValue = new DevComponents.DotNetBar.LabelX();
			this.btnThirdParty = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.lblLimitDateValue);
			this.pnlPrincipal.Controls.Add(this.lblProductIdValue);
			this.pnlPrincipal.Controls.Add(this.lblTeklaVersionsValue);
			this.pnlPrincipal.Controls.Add(this.lblCopyrightValue);
			this.pnlPrincipal.Controls.Add(this.lblCompanyValue);
			this.pnlPrincipal.Controls.Add(this.lblApplicationVersionValue);
			this.pnlPrincipal.Controls.Add(this.lblApplicationNameValue);
			this.pnlPrincipal.Controls.Add(this.lblLimitDate);
			this.pnlPrincipal.Controls.Add(this.lblTeklaVersions);
			this.pnlPrincipal.Controls.Add(this.lblCopyright);
			this.pnlPrincipal.Controls.Add(this.lblCompany);
			this.pnlPrincipal.Controls.Add(this.lblApplicationVersion);
			this.pnlPrincipal.Controls.Add(this.lblApplicationName);
			this.pnlPrincipal.Controls.Add(this.lblProductId);
			this.pnlPrincipal.Size = new System.Drawing.Size(660, 359);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPrincipal.Style.BackgroundImage")));
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// stateBar
			// 
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnThirdParty,
            this.btnOk});
			this.stateBar.Location = new System.Drawing.Point(0, 359);
			this.stateBar.Size = new System.Drawing.Size(660, 42);
			// 
			// lblProductId
			// 
			this.lblProductId.BackColor = System.Drawing.Color.Transparent;
			this.lblProductId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProductId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProductId.ForeColor = System.Drawing.Color.White;
			this.lblProductId.Location = new System.Drawing.Point(12, 311);
			this.lblProductId.Name = "lblProductId";
			this.lblProductId.Size = new System.Drawing.Size(75, 23);
			this.lblProductId.TabIndex = 12;
			this.lblProductId.Text = "ID del Producto:";
			// 
			// lblApplicationName
			// 
			this.lblApplicationName.BackColor = System.Drawing.Color.Transparent;
			this.lblApplicationName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblApplicationName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblApplicationName.ForeColor = System.Drawing.Color.White;
			this.lblApplicationName.Location = new System.Drawing.Point(12, 12);
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.Size = new System.Drawing.Size(118, 23);
			this.lblApplicationName.TabIndex = 13;
			this.lblApplicationName.Text = "Nombre de la Aplicación:";
			// 
			// lblApplicationVersion
			// 
			this.lblApplicationVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblApplicationVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblApplicationVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblApplicationVersion.ForeColor = System.Drawing.Color.White;
			this.lblApplicationVersion.Location = new System.Drawing.Point(12, 31);
			this.lblApplicationVersion.Name = "lblApplicationVersion";
			this.lblApplicationVersion.Size = new System.Drawing.Size(118, 23);
			this.lblApplicationVersion.TabIndex = 14;
			this.lblApplicationVersion.Text = "Version de la Aplicación:";
			// 
			// lblCompany
			// 
			this.lblCompany.BackColor = System.Drawing.Color.Transparent;
			this.lblCompany.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCompany.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCompany.ForeColor = System.Drawing.Color.White;
			this.lblCompany.Location = new System.Drawing.Point(12, 50);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(163, 23);
			this.lblCompany.TabIndex = 15;
			this.lblCompany.Text = "Empresa:";
			// 
			// lblCopyright
			// 
			this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyright.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCopyright.ForeColor = System.Drawing.Color.White;
			this.lblCopyright.Location = new System.Drawing.Point(12, 70);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(163, 23);
			this.lblCopyright.TabIndex = 16;
			this.lblCopyright.Text = "Copyright:";
			// 
			// lblTeklaVersions
			// 
			this.lblTeklaVersions.BackColor = System.Drawing.Color.Transparent;
			this.lblTeklaVersions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTeklaVersions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTeklaVersions.ForeColor = System.Drawing.Color.White;
			this.lblTeklaVersions.Location = new System.Drawing.Point(12, 115);
			this.lblTeklaVersions.Name = "lblTeklaVersions";
			this.lblTeklaVersions.Size = new System.Drawing.Size(163, 23);
			this.lblTeklaVersions.TabIndex = 17;
			this.lblTeklaVersions.Text = "Versiones:";
			// 
			// lblLimitDate
			// 
			this.lblLimitDate.BackColor = System.Drawing.Color.Transparent;
			this.lblLimitDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLimitDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLimitDate.ForeColor = System.Drawing.Color.White;
			this.lblLimitDate.Location = new System.Drawing.Point(12, 330);
			this.lblLimitDate.Name = "lblLimitDate";
			this.lblLimitDate.Size = new System.Drawing.Size(100, 23);
			this.lblLimitDate.TabIndex = 18;
			this.lblLimitDate.Text = "Fecha Límite:";
			// 
			// lblApplicationNameValue
			// 
			this.lblApplicationNameValue.BackColor = System.Drawing.Color.Transparent;
			this.lblApplicationNameValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblApplicationNameValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblApplicationNameValue.ForeColor = System.Drawing.Color.White;
			this.lblApplicationNameValue.Location = new System.Drawing.Point(151, 12);
			this.lblApplicationNameValue.Name = "lblApplicationNameValue";
			this.lblApplicationNameValue.Size = new System.Drawing.Size(182, 23);
			this.lblApplicationNameValue.TabIndex = 19;
			this.lblApplicationNameValue.Text = "Nombre de la Aplicación";
			// 
			// lblApplicationVersionValue
			// 
			this.lblApplicationVersionValue.BackColor = System.Drawing.Color.Transparent;
			this.lblApplicationVersionValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblApplicationVersionValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblApplicationVersionValue.ForeColor = System.Drawing.Color.White;
			this.lblApplicationVersionValue.Location = new System.Drawing.Point(151, 31);
			this.lblApplicationVersionValue.Name = "lblApplicationVersionValue";
			this.lblApplicationVersionValue.Size = new System.Drawing.Size(182, 23);
			this.lblApplicationVersionValue.TabIndex = 20;
			this.lblApplicationVersionValue.Text = "1.0.0.0";
			// 
			// lblCompanyValue
			// 
			this.lblCompanyValue.BackColor = System.Drawing.Color.Transparent;
			this.lblCompanyValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCompanyValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCompanyValue.ForeColor = System.Drawing.Color.White;
			this.lblCompanyValue.Location = new System.Drawing.Point(151, 50);
			this.lblCompanyValue.Name = "lblCompanyValue";
			this.lblCompanyValue.Size = new System.Drawing.Size(216, 23);
			this.lblCompanyValue.TabIndex = 21;
			this.lblCompanyValue.Text = "Empresa";
			// 
			// lblCopyrightValue
			// 
			this.lblCopyrightValue.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyrightValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCopyrightValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCopyrightValue.ForeColor = System.Drawing.Color.White;
			this.lblCopyrightValue.Location = new System.Drawing.Point(33, 94);
			this.lblCopyrightValue.Name = "lblCopyrightValue";
			this.lblCopyrightValue.Size = new System.Drawing.Size(252, 23);
			this.lblCopyrightValue.TabIndex = 22;
			this.lblCopyrightValue.Text = "Copyright";
			// 
			// lblTeklaVersionsValue
			// 
			this.lblTeklaVersionsValue.BackColor = System.Drawing.Color.Transparent;
			this.lblTeklaVersionsValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTeklaVersionsValue.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTeklaVersionsValue.ForeColor = System.Drawing.Color.White;
			this.lblTeklaVersionsValue.Location = new System.Drawing.Point(33, 142);
			this.lblTeklaVersionsValue.Name = "lblTeklaVersionsValue";
			this.lblTeklaVersionsValue.Size = new System.Drawing.Size(252, 172);
			this.lblTeklaVersionsValue.TabIndex = 23;
			this.lblTeklaVersionsValue.Text = "Versiones Tekla";
			this.lblTeklaVersionsValue.TextLineAlignment = System.Drawing.StringAlignment.Near;
			// 
			// lblProductIdValue
			// 
			this.lblProductIdValue.BackColor = System.Drawing.Color.Transparent;
			this.lblProductIdValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProductIdValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProductIdValue.ForeColor = System.Drawing.Color.White;
			this.lblProductIdValue.Location = new System.Drawing.Point(151, 311);
			this.lblProductIdValue.Name = "lblProductIdValue";
			this.lblProductIdValue.Size = new System.Drawing.Size(182, 23);
			this.lblProductIdValue.TabIndex = 24;
			this.lblProductIdValue.Text = "Product ID";
			// 
			// lblLimitDateValue
			// 
			this.lblLimitDateValue.BackColor = System.Drawing.Color.Transparent;
			this.lblLimitDateValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLimitDateValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLimitDateValue.ForeColor = System.Drawing.Color.White;
			this.lblLimitDateValue.Location = new System.Drawing.Point(151, 330);
			this.lblLimitDateValue.Name = "lblLimitDateValue";
			this.lblLimitDateValue.Size = new System.Drawing.Size(182, 23);
			this.lblLimitDateValue.TabIndex = 25;
			this.lblLimitDateValue.Text = "Licencia Permanente, sin caducidad";
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "&Aceptar";
			// 
			// btnThirdParty
			// 
			this.btnThirdParty.Name = "btnThirdParty";
			this.btnThirdParty.Text = "Terceros...";
			// 
			// FormAbout
			// 
			this.ClientSize = new System.Drawing.Size(660, 401);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Acerca de...";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
