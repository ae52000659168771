/*
 * Shows a modal mood picker for one employee, binding a radial mood selector two-way to the
 * employee's TodayMoodValue so each pick is written straight into the passed object. The
 * constructor builds the controls, ties the selector to the employee and sets translated captions.
 * The OK button then closes the dialog, reporting Cancel only when a mood was required but left
 * Undefined. The caller reads the chosen mood from the employee object itself.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Enums;
using Jalvavel.WorkshopAssistant.Properties;
using System;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Dialog where an employee picks today's mood; when the mood is mandatory and none was picked,
    /// it returns Cancel.
    /// </summary>
    public class FormEmployeeMood : WaSpOffice2007Form
    {
        #region "Fields"

        /// <summary>
        /// Set once in the constructor; when true, leaving the mood Undefined turns OK into Cancel.
        /// </summary>
        bool _moodMandatory = false;

        /// <summary>
        /// The caller's own instance, so any mood picked here is visible to the caller after the
        /// dialog closes.
        /// </summary>
        Employee _employee = null;

        #endregion

        #region "Constructors"

        /// <summary>
        /// employee must not be null, because its Id is read straight away.
        /// </summary>
        public FormEmployeeMood(Employee employee, bool moodMandatory = false)
        {
            // Must run first, because the binding and captions below use controls created there.
            InitializeComponent();
            // Replaces the designer default of -1 so the selector is tied to this employee.
            rmEmployeeMood.EmployeeId = employee.Id;
            _moodMandatory = moodMandatory;
            
            BindingSource bds = new BindingSource();
            // The same object backs the binding and the OK check, so btnOk_Click sees whatever the
            // selector wrote.
            bds.DataSource = _employee = employee;
            // OnPropertyChanged pushes each pick to TodayMoodValue at once, so the value is
            // current even if OK is clicked without leaving the selector.
            rmEmployeeMood.DataBindings.Add("Value", bds, "TodayMoodValue", true, DataSourceUpdateMode.OnPropertyChanged);
            
            // Translated captions overwrite the designer's placeholder strings.
            Text = Traduction.TradWord("Humeur");
            lblMood.Text = Traduction.TradWord("Quelle humeur avez-vous ?");

            btnOk.Text = Traduction.TradWord("D\x00E9finir");
           
        }
        #endregion

        #region "Events"

        void btnOk_Click(object sender, EventArgs e)
        {
            // OK is the default; it becomes Cancel only when the mood is mandatory and still
            // NotDefined.
            DialogResult = DialogResult.OK;
            if(_moodMandatory && (_employee.TodayMoodValue == EmployeeMood.Undefined /* NotDefined in another version */))
            {
                DialogResult = DialogResult.Cancel;
            }
            // ControlBox is false, so this button is the visible way to close the form.
            Close();
        }
        void CancelAction_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so the null check skips it here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmployeeMood));
            barBtnAction = new DevComponents.DotNetBar.Bar();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            lblMood = new DevComponents.DotNetBar.LabelX();
            pnlTop = new DevComponents.DotNetBar.PanelEx();
            rmEmployeeMood = new MyControls.MoodSelector();
            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).BeginInit();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // barBtnAction
            // 
            barBtnAction.AntiAlias = true;
            barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barBtnAction.Dock = DockStyle.Bottom;
            barBtnAction.Font = new System.Drawing.Font("DefaultDotNetBarFont", 9F);
            barBtnAction.IsMaximized = false;
            barBtnAction.ItemSpacing = 15;
            barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnOk});
            barBtnAction.Location = new System.Drawing.Point(0, 111);
            barBtnAction.Name = "barBtnAction";
            barBtnAction.Size = new System.Drawing.Size(378, 44);
            barBtnAction.Stretch = true;
            barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            barBtnAction.TabIndex = 19;
            barBtnAction.TabStop = false;
            barBtnAction.Text = "barButton";
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "Ok";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // lblMood
            // 
            lblMood.AutoSize = true;
            // 
            // 
            // 
            lblMood.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMood.Location = new System.Drawing.Point(79, 12);
            lblMood.MaximumSize = new System.Drawing.Size(290, 0);
            lblMood.MinimumSize = new System.Drawing.Size(290, 90);
            lblMood.Name = "lblMood";
            lblMood.Size = new System.Drawing.Size(290, 90);
            lblMood.TabIndex = 13;
            lblMood.Text = "lblMood";
            lblMood.WordWrap = true;
            // 
            // pnlTop
            // 
            pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            pnlTop.Controls.Add(rmEmployeeMood);
            pnlTop.Controls.Add(lblMood);
            pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            pnlTop.Dock = DockStyle.Fill;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(378, 155);
            pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlTop.Style.GradientAngle = 90;
            pnlTop.TabIndex = 20;
            // 
            // rmEmployeeMood
            // 
            rmEmployeeMood.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            rmEmployeeMood.BackButtonSymbol = "";
            rmEmployeeMood.BackColor = System.Drawing.Color.Transparent;
            rmEmployeeMood.BackgroundImageLayout = ImageLayout.Center;
            rmEmployeeMood.Colors.CircularBackColor = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.CircularBorderColor = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.CircularForeColor = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuBackground = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuBorder = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuButtonBackground = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuButtonBorder = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuExpandForeground = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuInactiveBorder = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuItemDisabledForeground = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuItemForeground = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuItemMouseOverBackground = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuItemMouseOverForeground = System.Drawing.Color.Transparent;
            rmEmployeeMood.Colors.RadialMenuMouseOverBorder = System.Drawing.Color.Transparent;
            rmEmployeeMood.Diameter = 120;
            rmEmployeeMood.EmployeeId = -1;
            rmEmployeeMood.ForeColor = System.Drawing.Color.Transparent;
            rmEmployeeMood.Image = Properties.Resources.mood_image_unknown;
            rmEmployeeMood.Location = new System.Drawing.Point(28, 32);
            rmEmployeeMood.Margin = new Padding(0);
            rmEmployeeMood.MenuType = DevComponents.DotNetBar.eRadialMenuType.Circular;
            rmEmployeeMood.Name = "rmEmployeeMood";
            rmEmployeeMood.Size = new System.Drawing.Size(48, 48);
            rmEmployeeMood.TabIndex = 34;
            rmEmployeeMood.Value = Processes.Api.Model.Enums.EmployeeMood.Undefined; // NotDefined in another version
            // 
            // FormEmployeeMood
            // 
            ClientSize = new System.Drawing.Size(378, 155);
            Controls.Add(barBtnAction);
            Controls.Add(pnlTop);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FormEmployeeMood";
            Text = "NouvelleHumeur";
            ControlBox = false;

            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).EndInit();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
        }

        System.ComponentModel.IContainer components = null;
        DevComponents.DotNetBar.Bar barBtnAction;
        DevComponents.DotNetBar.ButtonItem btnOk;
        DevComponents.DotNetBar.LabelX lblMood;
        DevComponents.DotNetBar.PanelEx pnlTop;
        internal MyControls.MoodSelector rmEmployeeMood;
    }
}
