/*
 * Windows Forms control that edits one SapConnectionOptions object through bsSapConnectionOptions,
 * with text boxes for machine, OData port, user name and password and a checkbox bound to
 * UseCommon. Assigning Options loads the common values first when UseCommon is set, then binds the
 * object. Checking the box pauses binding, disables the text boxes, switches the object to the
 * common values and resumes binding. The test button requests a token with a helper built from the
 * current values, and btnSetComn saves those values as the common ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Garvevan.Sap.Controls
{
    using ValvoNia.Base;
    using ValvoNia.UI;
    using Traduction = ValvoNia.Base.Traduction;
    using Log = ValvoNia.UI.Log;
    using MessageBox = ElnoRa.MessageBox;


    public class SapConnectionOptionsControl : SpUserControl
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlBackground;
        internal ElnoRa.SPTextBox tbSapODataPort;
        internal ElnoRa.SPTextBox tbSapUserName;
        internal ElnoRa.SPTextBox tbSapPassword;
        internal ElnoRa.SPTextBox tbSapMachine;
        private DevComponents.DotNetBar.LabelX lblSapODataPort;
        private DevComponents.DotNetBar.LabelX lblSapUsername;
        private DevComponents.DotNetBar.LabelX lblSapPassword;
        private DevComponents.DotNetBar.LabelX lblSapMachine;
        internal DevComponents.DotNetBar.ButtonX btnTest;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbDefault;
        internal DevComponents.DotNetBar.ButtonX btnSetComn;
        internal BindingSource bsSapConnectionOptions;
                
        /// <summary>
        /// Set only through Options; the click and checkbox handlers use it without a null check,
        /// so Options must be assigned before the user can interact.
        /// </summary>
        private SapConnectionOptions options;

        public SapConnectionOptions Options
        {
            get { return options; }
            set 
              { 
                options = value;
                if (options != null)
                {
                    // Common values are loaded before DataSource is assigned so the controls show
                    // them on first display; assigning null leaves the binding source on its
                    // previous object.
                    if (options.UseCommon)
                        options.LoadIfCommon();

                    bsSapConnectionOptions.DataSource = options;
                }
              }
        }
        
        /// <summary>
        /// True while CbDefaultCheckedChanged reloads the common values, so any CheckedChanged
        /// raised by the binding during that reload is ignored.
        /// </summary>
        bool loadingCommonOptions;

        public SapConnectionOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception from GetToken is shown and leaves success false, so the user then also
        /// sees the unsuccessful message; the helper is disposed in every case.
        /// </summary>
        void BtnTestClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(btnTest);
            ISapHelper sapHelper = GetSapHelper(options);
            try
            {
                bool success = false;
                try
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    success = sapHelper.GetToken();
                    Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                }
                catch (Exception exc)
                {
                    // The cursor is reset here as well as in the try block, so a failed request
                    // does not leave the wait cursor showing.
                    Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                    MessageBox.Show(exc);
                }
                if (success)
                {
                    MessageBox.Show(Traduction.TradWord("Connection test successful."), "SAP",
                        ValvoNia.Base.Enums.SP_Message_Image.Information);
                }
                else
                {
                    MessageBox.Show(Traduction.TradWord("Connection test unsuccessful."), "SAP",
                        ValvoNia.Base.Enums.SP_Message_Image.Warning);
                }
            }
            finally
            {
                if (sapHelper != null)
                    sapHelper.Dispose();
            }
        }

        /// <summary>
        /// Checking cbDefault afterwards runs CbDefaultCheckedChanged when the box was unchecked,
        /// which disables the fields and reloads the values just saved; on an exception the box is
        /// left as it was.
        /// </summary>
        void BtnSetComnClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(btnSetComn);
            try
            {
                options.SaveToCommon();
                this.cbDefault.Checked = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc);
            }
        }

        void CbDefaultCheckedChanged(object sender, EventArgs e)
        {
            if (!loadingCommonOptions)
            {
                // Binding is suspended while UseCommon and the values change, so the text boxes do
                // not write back or refresh mid-change; resuming refreshes them from the common
                // values.
                if (cbDefault.Checked)
                {
                    loadingCommonOptions = true;
                    bsSapConnectionOptions.SuspendBinding();
                    this.tbSapMachine.Enabled = false;
                    this.tbSapODataPort.Enabled = false;
                    this.tbSapPassword.Enabled = false;
                    this.tbSapUserName.Enabled = false;
                    options.UseCommon = true;
                    options.LoadIfCommon();
                    bsSapConnectionOptions.ResumeBinding();
                    loadingCommonOptions = false;
                }
                // Unchecking only re-enables the fields; UseCommon follows the checkbox through
                // its OnPropertyChanged data binding.
                if (!cbDefault.Checked)
                {
                    this.tbSapMachine.Enabled = true;
                    this.tbSapODataPort.Enabled = true;
                    this.tbSapPassword.Enabled = true;
                    this.tbSapUserName.Enabled = true;
                }
            }
        }

        private static ISapHelper GetSapHelper(SapConnectionOptions pOptions)
        {
            // Options of the derived SapHUConnectionOptions type get a SapHUHelper; all others get
            // a SapHelper.
            if (pOptions is SapHUConnectionOptions)
                return new SapHUHelper((SapHUConnectionOptions)pOptions, true);
            else
                return new SapHelper(pOptions, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container also owns bsSapConnectionOptions, which was created with it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each binding uses OnPropertyChanged, so every edit is written to options at once;
        /// DataSource starts as the type and is replaced by the instance in the Options setter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBackground = new DevComponents.DotNetBar.PanelEx();
            this.btnSetComn = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbDefault = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnTest = new DevComponents.DotNetBar.ButtonX();
            this.tbSapODataPort = new ElnoRa.SPTextBox();
            this.tbSapUserName = new ElnoRa.SPTextBox();
            this.tbSapPassword = new ElnoRa.SPTextBox();
            this.tbSapMachine = new ElnoRa.SPTextBox();
            this.lblSapODataPort = new DevComponents.DotNetBar.LabelX();
            this.lblSapUsername = new DevComponents.DotNetBar.LabelX();
            this.lblSapPassword = new DevComponents.DotNetBar.LabelX();
            this.lblSapMachine = new DevComponents.DotNetBar.LabelX();
            this.bsSapConnectionOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsSapConnectionOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBackground.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBackground.Controls.Add(this.btnSetComn);
            this.pnlBackground.Controls.Add(this.labelX1);
            this.pnlBackground.Controls.Add(this.cbDefault);
            this.pnlBackground.Controls.Add(this.btnTest);
            this.pnlBackground.Controls.Add(this.tbSapODataPort);
            this.pnlBackground.Controls.Add(this.tbSapUserName);
            this.pnlBackground.Controls.Add(this.tbSapPassword);
            this.pnlBackground.Controls.Add(this.tbSapMachine);
            this.pnlBackground.Controls.Add(this.lblSapODataPort);
            this.pnlBackground.Controls.Add(this.lblSapUsername);
            this.pnlBackground.Controls.Add(this.lblSapPassword);
            this.pnlBackground.Controls.Add(this.lblSapMachine);
            this.pnlBackground.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(404, 178);
            this.pnlBackground.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBackground.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBackground.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBackground.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBackground.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBackground.Style.GradientAngle = 90;
            this.pnlBackground.TabIndex = 0;
            // 
            // btnSetComn
            // 
            this.btnSetComn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSetComn.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnSetComn.Location = new System.Drawing.Point(288, 147);
            this.btnSetComn.Name = "btnSetComn";
            this.btnSetComn.Size = new System.Drawing.Size(106, 23);
            this.btnSetComn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSetComn.TabIndex = 11;
            this.btnSetComn.Text = "Set and Close";
            this.btnSetComn.Click += new System.EventHandler(this.BtnSetComnClick);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 5);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 23);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "Document Default:";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // cbDefault
            // 
            this.cbDefault.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDefault.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.cbDefault.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsSapConnectionOptions, "UseCommon", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbDefault.Location = new System.Drawing.Point(127, 5);
            this.cbDefault.Name = "cbDefault";
            this.cbDefault.Size = new System.Drawing.Size(22, 23);
            this.cbDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDefault.TabIndex = 9;
            this.cbDefault.CheckedChanged += new System.EventHandler(this.CbDefaultCheckedChanged);
            // 
            // btnTest
            // 
            this.btnTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTest.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnTest.Location = new System.Drawing.Point(127, 147);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTest.TabIndex = 8;
            this.btnTest.Text = "Test...";
            this.btnTest.Click += new System.EventHandler(this.BtnTestClick);
            // 
            // tbSapODataPort
            // 
            // 
            // 
            // 
            this.tbSapODataPort.Border.Class = "TextBoxBorder";
            this.tbSapODataPort.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSapODataPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSapConnectionOptions, "SapODataPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSapODataPort.Location = new System.Drawing.Point(127, 63);
            this.tbSapODataPort.Name = "tbSapODataPort";
            this.tbSapODataPort.PreventEnterBeep = true;
            this.tbSapODataPort.Size = new System.Drawing.Size(267, 20);
            this.tbSapODataPort.TabIndex = 7;
            // 
            // tbSapUserName
            // 
            // 
            // 
            // 
            this.tbSapUserName.Border.Class = "TextBoxBorder";
            this.tbSapUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSapUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSapConnectionOptions, "SapUserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSapUserName.Location = new System.Drawing.Point(127, 92);
            this.tbSapUserName.Name = "tbSapUserName";
            this.tbSapUserName.PreventEnterBeep = true;
            this.tbSapUserName.Size = new System.Drawing.Size(267, 20);
            this.tbSapUserName.TabIndex = 6;
            // 
            // tbSapPassword
            // 
            // 
            // 
            // 
            this.tbSapPassword.Border.Class = "TextBoxBorder";
            this.tbSapPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSapPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSapConnectionOptions, "SapPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSapPassword.Location = new System.Drawing.Point(127, 121);
            this.tbSapPassword.Name = "tbSapPassword";
            this.tbSapPassword.PasswordChar = '•';
            this.tbSapPassword.PreventEnterBeep = true;
            this.tbSapPassword.Size = new System.Drawing.Size(267, 20);
            this.tbSapPassword.TabIndex = 5;
            // 
            // tbSapMachine
            // 
            // 
            // 
            // 
            this.tbSapMachine.Border.Class = "TextBoxBorder";
            this.tbSapMachine.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSapMachine.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSapConnectionOptions, "SapMachine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSapMachine.Location = new System.Drawing.Point(127, 34);
            this.tbSapMachine.Name = "tbSapMachine";
            this.tbSapMachine.PreventEnterBeep = true;
            this.tbSapMachine.Size = new System.Drawing.Size(267, 20);
            this.tbSapMachine.TabIndex = 4;
            // 
            // lblSapODataPort
            // 
            this.lblSapODataPort.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSapODataPort.Location = new System.Drawing.Point(3, 60);
            this.lblSapODataPort.Name = "lblSapODataPort";
            this.lblSapODataPort.Size = new System.Drawing.Size(118, 23);
            this.lblSapODataPort.TabIndex = 3;
            this.lblSapODataPort.Text = "SAP oData Port:";
            this.lblSapODataPort.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblSapUsername
            // 
            this.lblSapUsername.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSapUsername.Location = new System.Drawing.Point(3, 89);
            this.lblSapUsername.Name = "lblSapUsername";
            this.lblSapUsername.Size = new System.Drawing.Size(118, 23);
            this.lblSapUsername.TabIndex = 2;
            this.lblSapUsername.Text = "SAP Username:";
            this.lblSapUsername.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblSapPassword
            // 
            this.lblSapPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSapPassword.Location = new System.Drawing.Point(3, 118);
            this.lblSapPassword.Name = "lblSapPassword";
            this.lblSapPassword.Size = new System.Drawing.Size(118, 23);
            this.lblSapPassword.TabIndex = 1;
            this.lblSapPassword.Text = "SAP Password:";
            this.lblSapPassword.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblSapMachine
            // 
            this.lblSapMachine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSapMachine.Location = new System.Drawing.Point(3, 31);
            this.lblSapMachine.Name = "lblSapMachine";
            this.lblSapMachine.Size = new System.Drawing.Size(118, 23);
            this.lblSapMachine.TabIndex = 0;
            this.lblSapMachine.Text = "SAP Machine:";
            this.lblSapMachine.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // bsSapConnectionOptions
            // 
            this.bsSapConnectionOptions.DataSource = typeof(SapConnectionOptions);
            // 
            // SapConnectionOptionsControl
            // 
            this.Controls.Add(this.pnlBackground);
            this.Name = "SAPConnectionOptionsControl";
            this.Size = new System.Drawing.Size(404, 178);
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsSapConnectionOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
