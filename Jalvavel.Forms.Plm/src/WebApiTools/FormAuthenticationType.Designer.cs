namespace Jalvavel.Forms.Plm.WebApiTools
{
	public class FormAuthenticationType : Jalvavel.Forms.FormBaseDialog
	{
		private System.ComponentModel.IContainer components = null;

		public FormAuthenticationType()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAuthenticationType));
			this.cbAuthMethod = new ValvoNia.UI.SpComboBox();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.tbPwd = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.tbUser = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.tbUrl = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lblUrl = new DevComponents.DotNetBar.LabelX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnBearerCode = new DevComponents.DotNetBar.ButtonX();
			this.cbCallType = new ValvoNia.UI.SpComboBox();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.cbBearerType = new ValvoNia.UI.SpComboBox();
			this.lblBearerType = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnOk,
			this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 203);
			this.stateBar.Size = new System.Drawing.Size(329, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.cbBearerType);
			this.pnlPrincipal.Controls.Add(this.lblBearerType);
			this.pnlPrincipal.Controls.Add(this.cbCallType);
			this.pnlPrincipal.Controls.Add(this.labelX7);
			this.pnlPrincipal.Controls.Add(this.btnBearerCode);
			this.pnlPrincipal.Controls.Add(this.tbUrl);
			this.pnlPrincipal.Controls.Add(this.lblUrl);
			this.pnlPrincipal.Controls.Add(this.tbPwd);
			this.pnlPrincipal.Controls.Add(this.tbUser);
			this.pnlPrincipal.Controls.Add(this.labelX4);
			this.pnlPrincipal.Controls.Add(this.labelX3);
			this.pnlPrincipal.Controls.Add(this.cbAuthMethod);
			this.pnlPrincipal.Controls.Add(this.labelX6);
			this.pnlPrincipal.Size = new System.Drawing.Size(329, 203);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
			| DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// cbAuthMethod
			// 
			this.cbAuthMethod.DisplayMember = "Text";
			this.cbAuthMethod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbAuthMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAuthMethod.ForeColor = System.Drawing.Color.Black;
			this.cbAuthMethod.FormattingEnabled = true;
			this.cbAuthMethod.ItemHeight = 15;
			this.cbAuthMethod.Location = new System.Drawing.Point(86, 12);
			this.cbAuthMethod.Name = "CbAuthMethod";
			this.cbAuthMethod.Size = new System.Drawing.Size(231, 21);
			this.cbAuthMethod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbAuthMethod.TabIndex = 1;
			// 
			// labelX6
			// 
			this.labelX6.AutoSize = true;
			// 
			// 
			// 
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX6.Location = new System.Drawing.Point(9, 17);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new System.Drawing.Size(71, 15);
			this.labelX6.TabIndex = 0;
			this.labelX6.Text = "Autentificación";
			// 
			// tbPwd
			// 
			this.tbPwd.BackColor = System.Drawing.Color.White;
			this.tbPwd.Border.Class = "TextBoxBorder";
			this.tbPwd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbPwd.DisabledBackColor = System.Drawing.Color.White;
			this.tbPwd.ForeColor = System.Drawing.Color.Black;
			this.tbPwd.Location = new System.Drawing.Point(86, 121);
			this.tbPwd.Name = "TbPwd";
			this.tbPwd.PreventEnterBeep = true;
			this.tbPwd.Size = new System.Drawing.Size(231, 20);
			this.tbPwd.TabIndex = 7;
			// 
			// tbUser
			// 
			this.tbUser.BackColor = System.Drawing.Color.White;
			this.tbUser.Border.Class = "TextBoxBorder";
			this.tbUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbUser.DisabledBackColor = System.Drawing.Color.White;
			this.tbUser.ForeColor = System.Drawing.Color.Black;
			this.tbUser.Location = new System.Drawing.Point(86, 96);
			this.tbUser.Name = "TbUser";
			this.tbUser.PreventEnterBeep = true;
			this.tbUser.Size = new System.Drawing.Size(231, 20);
			this.tbUser.TabIndex = 5;
			// 
			// labelX4
			// 
			this.labelX4.AutoSize = true;
			// 
			// 
			// 
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Location = new System.Drawing.Point(9, 122);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new System.Drawing.Size(24, 15);
			this.labelX4.TabIndex = 6;
			this.labelX4.Text = "Pass";
			// 
			// labelX3
			// 
			this.labelX3.AutoSize = true;
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(9, 96);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(26, 15);
			this.labelX3.TabIndex = 4;
			this.labelX3.Text = "User";
			// 
			// tbUrl
			// 
			this.tbUrl.BackColor = System.Drawing.Color.White;
			this.tbUrl.Border.Class = "TextBoxBorder";
			this.tbUrl.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbUrl.DisabledBackColor = System.Drawing.Color.White;
			this.tbUrl.ForeColor = System.Drawing.Color.Black;
			this.tbUrl.Location = new System.Drawing.Point(86, 147);
			this.tbUrl.Name = "TbUrl";
			this.tbUrl.PreventEnterBeep = true;
			this.tbUrl.Size = new System.Drawing.Size(231, 20);
			this.tbUrl.TabIndex = 9;
			// 
			// lblUrl
			// 
			this.lblUrl.AutoSize = true;
			// 
			// 
			// 
			this.lblUrl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblUrl.Location = new System.Drawing.Point(9, 148);
			this.lblUrl.Name = "labelX5";
			this.lblUrl.Size = new System.Drawing.Size(17, 15);
			this.lblUrl.TabIndex = 8;
			this.lblUrl.Text = "Url";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancelar";
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "Aceptar";
			// 
			// btnBearerCode
			// 
			this.btnBearerCode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnBearerCode.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.btnBearerCode.Location = new System.Drawing.Point(86, 173);
			this.btnBearerCode.Name = "btnBearerCode";
			this.btnBearerCode.Size = new System.Drawing.Size(231, 23);
			this.btnBearerCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnBearerCode.TabIndex = 10;
			this.btnBearerCode.Text = "Obtener Código";
			// 
			// cbCallType
			// 
			this.cbCallType.DisplayMember = "Text";
			this.cbCallType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbCallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCallType.ForeColor = System.Drawing.Color.Black;
			this.cbCallType.FormattingEnabled = true;
			this.cbCallType.ItemHeight = 15;
			this.cbCallType.Location = new System.Drawing.Point(86, 39);
			this.cbCallType.Name = "CbCallType";
			this.cbCallType.Size = new System.Drawing.Size(231, 21);
			this.cbCallType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbCallType.TabIndex = 3;
			// 
			// labelX7
			// 
			this.labelX7.AutoSize = true;
			// 
			// 
			// 
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX7.Location = new System.Drawing.Point(9, 44);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(49, 15);
			this.labelX7.TabIndex = 2;
			this.labelX7.Text = "Recurso";
			// 
			// cbBearerType
			// 
			this.cbBearerType.DisplayMember = "Text";
			this.cbBearerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbBearerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBearerType.ForeColor = System.Drawing.Color.Black;
			this.cbBearerType.FormattingEnabled = true;
			this.cbBearerType.ItemHeight = 15;
			this.cbBearerType.Location = new System.Drawing.Point(86, 66);
			this.cbBearerType.Name = "CbBearerType";
			this.cbBearerType.Size = new System.Drawing.Size(231, 21);
			this.cbBearerType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbBearerType.TabIndex = 12;
			// 
			// lblBearerType
			// 
			this.lblBearerType.AutoSize = true;
			// 
			// 
			// 
			this.lblBearerType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBearerType.Location = new System.Drawing.Point(9, 71);
			this.lblBearerType.Name = "LblBearerType";
			this.lblBearerType.Size = new System.Drawing.Size(63, 15);
			this.lblBearerType.TabIndex = 11;
			this.lblBearerType.Text = "Tipo Bearer";
			// 
			// FormAuthenticationType
			// 
			this.ClientSize = new System.Drawing.Size(329, 245);
			this.DoubleBuffered = true;
			this.Name = "FormAuthenticationType";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Authentication Type";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.pnlPrincipal.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		internal ValvoNia.UI.SpComboBox cbAuthMethod;
		private DevComponents.DotNetBar.LabelX labelX6;
		internal DevComponents.DotNetBar.Controls.TextBoxX tbPwd;
		internal DevComponents.DotNetBar.Controls.TextBoxX tbUser;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.LabelX labelX3;
		internal DevComponents.DotNetBar.Controls.TextBoxX tbUrl;
		private DevComponents.DotNetBar.LabelX lblUrl;
		internal DevComponents.DotNetBar.ButtonItem btnOk;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal DevComponents.DotNetBar.ButtonX btnBearerCode;
		internal ValvoNia.UI.SpComboBox cbCallType;
		private DevComponents.DotNetBar.LabelX labelX7;
		internal ValvoNia.UI.SpComboBox cbBearerType;
		private DevComponents.DotNetBar.LabelX lblBearerType;
	}
}
