namespace Jalvavel.Forms.Plm.WebApiFlux
{
    partial class FormWebApiCreateParam
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWebApiCreateParam));
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.grpWebApi = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbPcPort = new ElnoRa.SpIntegerInput();
            this.tbUrlName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbPcName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.chkUseHttps = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpAuthentication = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnBearerCode = new DevComponents.DotNetBar.ButtonX();
            this.cbCallType = new ValvoNia.UI.SpComboBox();
            this.tbPwd = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbAuthMethod = new ValvoNia.UI.SpComboBox();
            this.grpFormat = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbResponseMediaType = new ValvoNia.UI.SpComboBox();
            this.cbFromBodyMediaType = new ValvoNia.UI.SpComboBox();
            this.tbAdditionalParam = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.chkIgnoreUriInValidation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.grpWebApi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPcPort)).BeginInit();
            this.grpAuthentication.SuspendLayout();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(648, 301);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            this.pnlPrincipal.Controls.Add(this.grpFormat);
            this.pnlPrincipal.Controls.Add(this.grpWebApi);
            this.pnlPrincipal.Controls.Add(this.grpAuthentication);
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 301);
            this.stateBar.Size = new System.Drawing.Size(648, 42);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(13, 92);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(26, 15);
            this.labelX3.TabIndex = 5;
            this.labelX3.Text = "Name";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            // 
            // 
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(7, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(45, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(7, 34);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(36, 15);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Port :";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(6, 64);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(46, 15);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "Url name";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(15, 118);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(24, 15);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "User";
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(13, 13);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(71, 15);
            this.labelX6.TabIndex = 0;
            this.labelX6.Text = "Call Method :";
            // 
            // labelX7
            // 
            this.labelX7.AutoSize = true;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(13, 64);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(49, 15);
            this.labelX7.TabIndex = 3;
            this.labelX7.Text = "Call Type";
            // 
            // labelX9
            // 
            this.labelX9.AutoSize = true;
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(7, 38);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(109, 15);
            this.labelX9.TabIndex = 2;
            this.labelX9.Text = "Format of param";
            // 
            // labelX10
            // 
            this.labelX10.AutoSize = true;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(7, 13);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(116, 15);
            this.labelX10.TabIndex = 0;
            this.labelX10.Text = "Response format";
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(7, 113);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(110, 15);
            this.labelX5.TabIndex = 8;
            this.labelX5.Text = "p :";
            // 
            // grpWebApi
            // 
            this.grpWebApi.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpWebApi.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpWebApi.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpWebApi.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpWebApi.Location = new System.Drawing.Point(12, 12);
            this.grpWebApi.Name = "grpWebApi";
            this.grpWebApi.Size = new System.Drawing.Size(309, 192);
            // 
            // 
            // 
            this.grpWebApi.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpWebApi.Style.BackColorGradientAngle = 90;
            this.grpWebApi.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpWebApi.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWebApi.Style.BorderBottomWidth = 1;
            this.grpWebApi.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpWebApi.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWebApi.Style.BorderLeftWidth = 1;
            this.grpWebApi.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWebApi.Style.BorderRightWidth = 1;
            this.grpWebApi.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWebApi.Style.BorderTopWidth = 1;
            this.grpWebApi.Style.CornerDiameter = 4;
            this.grpWebApi.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grpWebApi.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpWebApi.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpWebApi.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpWebApi.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpWebApi.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpWebApi.TabIndex = 14;
            this.grpWebApi.Text = "Web Api";
            this.grpWebApi.Controls.Add(this.chkIgnoreUriInValidation);
            this.grpWebApi.Controls.Add(this.tbPcName);
            this.grpWebApi.Controls.Add(this.labelX1);
            this.grpWebApi.Controls.Add(this.chkUseHttps);
            this.grpWebApi.Controls.Add(this.labelX5);
            this.grpWebApi.Controls.Add(this.labelX2);
            this.grpWebApi.Controls.Add(this.tbUrlName);
            this.grpWebApi.Controls.Add(this.lblName);
            this.grpWebApi.Controls.Add(this.tbPcPort);
            this.grpWebApi.Controls.Add(this.tbAdditionalParam);
            // 
            // tbPcPort
            // 
            // 
            // 
            // 
            this.tbPcPort.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbPcPort.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.tbPcPort.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tbPcPort.Location = new System.Drawing.Point(58, 34);
            this.tbPcPort.LockUpdateCheckedObject = true;
            this.tbPcPort.MaxValue = 65535;
            this.tbPcPort.MinValue = 1;
            this.tbPcPort.Name = "tbPcPort";
            this.tbPcPort.ShowUpDown = true;
            this.tbPcPort.Size = new System.Drawing.Size(100, 20);
            this.tbPcPort.TabIndex = 3;
            this.tbPcPort.Value = 1;
            // 
            // tbUrlName
            // 
            this.tbUrlName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbUrlName.Border.Class = "TextBoxBorder";
            this.tbUrlName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUrlName.DisabledBackColor = System.Drawing.Color.White;
            this.tbUrlName.ForeColor = System.Drawing.Color.Black;
            this.tbUrlName.Location = new System.Drawing.Point(58, 59);
            this.tbUrlName.Name = "tbUrlName";
            this.tbUrlName.PreventEnterBeep = true;
            this.tbUrlName.Size = new System.Drawing.Size(242, 20);
            this.tbUrlName.TabIndex = 5;
            // 
            // tbPcName
            // 
            this.tbPcName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbPcName.Border.Class = "TextBoxBorder";
            this.tbPcName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPcName.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcName.ForeColor = System.Drawing.Color.Black;
            this.tbPcName.Location = new System.Drawing.Point(58, 7);
            this.tbPcName.Name = "tbPcName";
            this.tbPcName.PreventEnterBeep = true;
            this.tbPcName.Size = new System.Drawing.Size(242, 20);
            this.tbPcName.TabIndex = 1;
            // 
            // chkUseHttps
            // 
            // 
            // 
            // 
            this.chkUseHttps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUseHttps.Location = new System.Drawing.Point(7, 85);
            this.chkUseHttps.Name = "chkUseHttps";
            this.chkUseHttps.Size = new System.Drawing.Size(100, 23);
            this.chkUseHttps.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkUseHttps.TabIndex = 6;
            this.chkUseHttps.Text = "Use HTTPS";
            // 
            // grpAuthentication
            // 
            this.grpAuthentication.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpAuthentication.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpAuthentication.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpAuthentication.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpAuthentication.Location = new System.Drawing.Point(327, 12);
            this.grpAuthentication.Name = "grpAuthentication";
            this.grpAuthentication.Size = new System.Drawing.Size(309, 192);
            // 
            // 
            // 
            this.grpAuthentication.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpAuthentication.Style.BackColorGradientAngle = 90;
            this.grpAuthentication.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAuthentication.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAuthentication.Style.BorderBottomWidth = 1;
            this.grpAuthentication.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpAuthentication.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAuthentication.Style.BorderLeftWidth = 1;
            this.grpAuthentication.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAuthentication.Style.BorderRightWidth = 1;
            this.grpAuthentication.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAuthentication.Style.BorderTopWidth = 1;
            this.grpAuthentication.Style.CornerDiameter = 4;
            this.grpAuthentication.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grpAuthentication.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpAuthentication.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpAuthentication.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpAuthentication.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpAuthentication.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAuthentication.TabIndex = 15;
            this.grpAuthentication.Text = "Authentification";
            this.grpAuthentication.Controls.Add(this.labelX7);
            this.grpAuthentication.Controls.Add(this.labelX4);
            this.grpAuthentication.Controls.Add(this.labelX3);
            this.grpAuthentication.Controls.Add(this.labelX6);
            this.grpAuthentication.Controls.Add(this.cbCallType);
            this.grpAuthentication.Controls.Add(this.tbPwd);
            this.grpAuthentication.Controls.Add(this.tbUser);
            this.grpAuthentication.Controls.Add(this.cbAuthMethod);
            this.grpAuthentication.Controls.Add(this.btnBearerCode);
            // 
            // btnBearerCode
            // 
            this.btnBearerCode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBearerCode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBearerCode.Location = new System.Drawing.Point(90, 35);
            this.btnBearerCode.Name = "btnBearerCode";
            this.btnBearerCode.Size = new System.Drawing.Size(210, 23);
            this.btnBearerCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBearerCode.TabIndex = 2;
            this.btnBearerCode.Text = "Get/refresh code";
            // 
            // cbCallType
            // 
            this.cbCallType.DisplayMember = "Text";
            this.cbCallType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCallType.ForeColor = System.Drawing.Color.Black;
            this.cbCallType.FormattingEnabled = true;
            this.cbCallType.ItemHeight = 15;
            this.cbCallType.Location = new System.Drawing.Point(90, 64);
            this.cbCallType.Name = "cbCallType";
            this.cbCallType.Size = new System.Drawing.Size(210, 21);
            this.cbCallType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCallType.TabIndex = 4;
            // 
            // tbPwd
            // 
            this.tbPwd.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbPwd.Border.Class = "TextBoxBorder";
            this.tbPwd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPwd.DisabledBackColor = System.Drawing.Color.White;
            this.tbPwd.ForeColor = System.Drawing.Color.Black;
            this.tbPwd.Location = new System.Drawing.Point(90, 117);
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.PreventEnterBeep = true;
            this.tbPwd.Size = new System.Drawing.Size(210, 20);
            this.tbPwd.TabIndex = 8;
            // 
            // tbUser
            // 
            this.tbUser.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbUser.Border.Class = "TextBoxBorder";
            this.tbUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUser.DisabledBackColor = System.Drawing.Color.White;
            this.tbUser.ForeColor = System.Drawing.Color.Black;
            this.tbUser.Location = new System.Drawing.Point(90, 91);
            this.tbUser.Name = "tbUser";
            this.tbUser.PreventEnterBeep = true;
            this.tbUser.Size = new System.Drawing.Size(210, 20);
            this.tbUser.TabIndex = 6;
            // 
            // cbAuthMethod
            // 
            this.cbAuthMethod.DisplayMember = "Text";
            this.cbAuthMethod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAuthMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAuthMethod.ForeColor = System.Drawing.Color.Black;
            this.cbAuthMethod.FormattingEnabled = true;
            this.cbAuthMethod.ItemHeight = 15;
            this.cbAuthMethod.Location = new System.Drawing.Point(90, 8);
            this.cbAuthMethod.Name = "cbAuthMethod";
            this.cbAuthMethod.Size = new System.Drawing.Size(210, 21);
            this.cbAuthMethod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbAuthMethod.TabIndex = 1;
            // 
            // grpFormat
            // 
            this.grpFormat.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpFormat.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpFormat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpFormat.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpFormat.Location = new System.Drawing.Point(12, 210);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(309, 82);
            // 
            // 
            // 
            this.grpFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpFormat.Style.BackColorGradientAngle = 90;
            this.grpFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFormat.Style.BorderBottomWidth = 1;
            this.grpFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFormat.Style.BorderLeftWidth = 1;
            this.grpFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFormat.Style.BorderRightWidth = 1;
            this.grpFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFormat.Style.BorderTopWidth = 1;
            this.grpFormat.Style.CornerDiameter = 4;
            this.grpFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // 
            // 
            this.grpFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFormat.TabIndex = 16;
            this.grpFormat.Text = "Format";
            this.grpFormat.Controls.Add(this.labelX9);
            this.grpFormat.Controls.Add(this.cbFromBodyMediaType);
            this.grpFormat.Controls.Add(this.cbResponseMediaType);
            this.grpFormat.Controls.Add(this.labelX10);
            // 
            // cbResponseMediaType
            // 
            this.cbResponseMediaType.DisplayMember = "Text";
            this.cbResponseMediaType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbResponseMediaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResponseMediaType.ForeColor = System.Drawing.Color.Black;
            this.cbResponseMediaType.FormattingEnabled = true;
            this.cbResponseMediaType.ItemHeight = 15;
            this.cbResponseMediaType.Location = new System.Drawing.Point(129, 37);
            this.cbResponseMediaType.Name = "cbResponseMediaType";
            this.cbResponseMediaType.Size = new System.Drawing.Size(171, 21);
            this.cbResponseMediaType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbResponseMediaType.TabIndex = 3;
            // 
            // cbFromBodyMediaType
            // 
            this.cbFromBodyMediaType.DisplayMember = "Text";
            this.cbFromBodyMediaType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFromBodyMediaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFromBodyMediaType.ForeColor = System.Drawing.Color.Black;
            this.cbFromBodyMediaType.FormattingEnabled = true;
            this.cbFromBodyMediaType.ItemHeight = 15;
            this.cbFromBodyMediaType.Location = new System.Drawing.Point(129, 7);
            this.cbFromBodyMediaType.Name = "cbFromBodyMediaType";
            this.cbFromBodyMediaType.Size = new System.Drawing.Size(171, 21);
            this.cbFromBodyMediaType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFromBodyMediaType.TabIndex = 1;
            // 
            // tbAdditionalParam
            // 
            this.tbAdditionalParam.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbAdditionalParam.Border.Class = "TextBoxBorder";
            this.tbAdditionalParam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbAdditionalParam.DisabledBackColor = System.Drawing.Color.White;
            this.tbAdditionalParam.ForeColor = System.Drawing.Color.Black;
            this.tbAdditionalParam.Location = new System.Drawing.Point(7, 140);
            this.tbAdditionalParam.Name = "tbAdditionalParam";
            this.tbAdditionalParam.PreventEnterBeep = true;
            this.tbAdditionalParam.Size = new System.Drawing.Size(291, 20);
            this.tbAdditionalParam.TabIndex = 9;
            // 
            // chkIgnoreUriInValidation
            // 
            // 
            // 
            // 
            this.chkIgnoreUriInValidation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkIgnoreUriInValidation.Location = new System.Drawing.Point(135, 86);
            this.chkIgnoreUriInValidation.Name = "chkIgnoreUriInValidation";
            this.chkIgnoreUriInValidation.Size = new System.Drawing.Size(163, 23);
            this.chkIgnoreUriInValidation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkIgnoreUriInValidation.TabIndex = 7;
            this.chkIgnoreUriInValidation.Text = "Ignore URI validation";
            // 
            // FormWebApiCreateParam
            // 
            this.ClientSize = new System.Drawing.Size(648, 343);
            this.DoubleBuffered = true;
            this.Name = "FormWebApiCreateParam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Web api type";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.grpWebApi.ResumeLayout(false);
            this.grpWebApi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPcPort)).EndInit();
            this.grpAuthentication.ResumeLayout(false);
            this.grpAuthentication.PerformLayout();
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.GroupPanel grpWebApi;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        internal ElnoRa.SpIntegerInput tbPcPort;
        private DevComponents.DotNetBar.Controls.GroupPanel grpAuthentication;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.GroupPanel grpFormat;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX5;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkUseHttps;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbPwd;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbUser;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbUrlName;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbPcName;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbAdditionalParam;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkIgnoreUriInValidation;
        internal ValvoNia.UI.SpComboBox cbResponseMediaType;
        internal ValvoNia.UI.SpComboBox cbFromBodyMediaType;
        internal ValvoNia.UI.SpComboBox cbCallType;
        internal ValvoNia.UI.SpComboBox cbAuthMethod;
        internal DevComponents.DotNetBar.ButtonX btnBearerCode;
    }
}
