using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.UI;

namespace ElnoRa.Data.Cad.Dstv.Export
{
    /// <summary>
    /// Panel of the DSTV export's drilling options (the "Drillings" tab): pointing and how it is
    /// written, all columns, the faces the holes of U and L profiles go on and tube pass-through.
    /// Every field binds to the Holes options of the toolings (one DstvHolesExportOptions instance).
    /// </summary>
    public class DstvDrillingsExportOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        private DstvHolesExportOptions _options;

        private IContainer components;
        private PanelEx pnlMain;
        private GroupPanel gpPointing;
        internal CheckBoxX chkPointing;
        internal CheckBoxX chkPointingAsScribing;
        internal CheckBoxX chkPointingScribingUseBlockKO;
        private GroupPanel gpHoles;
        internal CheckBoxX chkWriteAllColumns;
        internal CheckBoxX chkTubePassThrough;
        private LabelX lblUWeb;
        internal ComboBoxEx cbUWeb;
        private LabelX lblLWeb;
        internal ComboBoxEx cbLWeb;
        private LabelX lblLTopFlange;
        internal ComboBoxEx cbLTopFlange;
        internal BindingSource bsDstvHolesOptions;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DstvHolesExportOptions Options
        {
            get { return _options; }
            set
            {
                // Assigning the same instance again neither rebinds nor raises a change notice.
                if (_options != value)
                {
                    _options = value;

                    if (value != null)
                    {
                        bsDstvHolesOptions.DataSource = value;
                    }
                    else
                    {
                        // The type keeps the bindings' schema with no item.
                        bsDstvHolesOptions.DataSource = typeof(DstvHolesExportOptions);
                    }

                    Raise(nameof(Options));
                }
            }
        }

        public DstvDrillingsExportOptionsControl()
        {
            InitializeComponent();

            // Each combo gets its own list: combos sharing one list in a binding context share
            // one position.
            SetList(cbUWeb);
            SetList(cbLWeb);
            SetList(cbLTopFlange);

            _options = new DstvHolesExportOptions();
            bsDstvHolesOptions.DataSource = _options;
        }

        private static void SetList(ComboBoxEx combo)
        {
            combo.DisplayMember = nameof(ComboListItem.Text);
            combo.ValueMember = nameof(ComboListItem.Value);
            combo.DataSource = ComboListItem.GetAll();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Raise(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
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

        private static CheckBoxX NewCheck(string name, string text, int y, BindingSource source, string member, string enabledMember)
        {
            CheckBoxX check = new CheckBoxX();
            check.BackColor = Color.Transparent;
            check.BackgroundStyle.CornerType = eCornerType.Square;
            check.DataBindings.Add(new Binding("Checked", source, member, true, DataSourceUpdateMode.OnPropertyChanged));
            if (enabledMember != null)
            {
                check.DataBindings.Add(new Binding("Enabled", source, enabledMember, true));
            }
            check.Location = new Point(4, y);
            check.Name = name;
            check.Size = new Size(330, 23);
            check.Style = eDotNetBarStyle.StyleManagerControlled;
            check.Text = text;
            return check;
        }

        private static LabelX NewLabel(string name, string text, int y)
        {
            LabelX label = new LabelX();
            label.BackgroundStyle.CornerType = eCornerType.Square;
            label.Location = new Point(4, y);
            label.Name = name;
            label.Size = new Size(150, 23);
            label.Text = text;
            return label;
        }

        private static ComboBoxEx NewCombo(string name, int y, BindingSource source, string member)
        {
            ComboBoxEx combo = new ComboBoxEx();
            combo.DataBindings.Add(new Binding("SelectedValue", source, member, true, DataSourceUpdateMode.OnPropertyChanged));
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(157, y);
            combo.Name = name;
            combo.Size = new Size(80, 21);
            combo.Style = eDotNetBarStyle.StyleManagerControlled;
            return combo;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bsDstvHolesOptions = new BindingSource(this.components);
            ((ISupportInitialize)this.bsDstvHolesOptions).BeginInit();
            this.pnlMain = new PanelEx();
            this.gpPointing = new GroupPanel();
            this.gpHoles = new GroupPanel();
            this.pnlMain.SuspendLayout();
            this.gpPointing.SuspendLayout();
            this.gpHoles.SuspendLayout();
            this.SuspendLayout();
            this.bsDstvHolesOptions.DataSource = typeof(DstvHolesExportOptions);

            this.chkPointing = NewCheck("chkPointing", "Pointing", 3, this.bsDstvHolesOptions, "PointingEnabled", null);
            this.chkPointingAsScribing = NewCheck("chkPointingAsScribing", "Pointing as scribing", 29, this.bsDstvHolesOptions, "PointingAsScribing", "PointingAsScribingEnabled");
            this.chkPointingScribingUseBlockKO = NewCheck("chkPointingScribingUseBlockKO", "Use KO block", 55, this.bsDstvHolesOptions, "PointingScribingUseBlockKO", "PointingScribingUseBlockKOEnabled");
            // 
            // gpPointing
            // 
            this.gpPointing.CanvasColor = SystemColors.Control;
            this.gpPointing.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpPointing.Controls.Add(this.chkPointing);
            this.gpPointing.Controls.Add(this.chkPointingAsScribing);
            this.gpPointing.Controls.Add(this.chkPointingScribingUseBlockKO);
            this.gpPointing.Location = new Point(4, 3);
            this.gpPointing.Name = "gpPointing";
            this.gpPointing.Size = new Size(346, 105);
            this.gpPointing.Text = "Pointing";

            this.chkWriteAllColumns = NewCheck("chkWriteAllColumns", "Write all columns", 3, this.bsDstvHolesOptions, "WriteAllColumns", null);
            this.lblUWeb = NewLabel("lblUWeb", "U web:", 29);
            this.cbUWeb = NewCombo("cbUWeb", 30, this.bsDstvHolesOptions, "UWebValueInt");
            this.lblLWeb = NewLabel("lblLWeb", "L web:", 55);
            this.cbLWeb = NewCombo("cbLWeb", 56, this.bsDstvHolesOptions, "LWebValueInt");
            this.lblLTopFlange = NewLabel("lblLTopFlange", "L top flange:", 81);
            this.cbLTopFlange = NewCombo("cbLTopFlange", 82, this.bsDstvHolesOptions, "LTopFlangeValueInt");
            this.chkTubePassThrough = NewCheck("chkTubePassThrough", "Tube pass-through", 107, this.bsDstvHolesOptions, "TubePassThrough", null);
            // 
            // gpHoles
            // 
            this.gpHoles.CanvasColor = SystemColors.Control;
            this.gpHoles.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpHoles.Controls.Add(this.chkWriteAllColumns);
            this.gpHoles.Controls.Add(this.lblUWeb);
            this.gpHoles.Controls.Add(this.cbUWeb);
            this.gpHoles.Controls.Add(this.lblLWeb);
            this.gpHoles.Controls.Add(this.cbLWeb);
            this.gpHoles.Controls.Add(this.lblLTopFlange);
            this.gpHoles.Controls.Add(this.cbLTopFlange);
            this.gpHoles.Controls.Add(this.chkTubePassThrough);
            this.gpHoles.Location = new Point(4, 114);
            this.gpHoles.Name = "gpHoles";
            this.gpHoles.Size = new Size(346, 160);
            this.gpHoles.Text = "Holes";
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.gpPointing);
            this.pnlMain.Controls.Add(this.gpHoles);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(724, 428);
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            // 
            // DstvDrillingsExportOptionsControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Name = "DstvDrillingsExportOptionsControl";
            this.Size = new Size(724, 428);
            this.gpPointing.ResumeLayout(false);
            this.gpHoles.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)this.bsDstvHolesOptions).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Item for the three face drop-downs: Value is the DstvNivStructure number the *ValueInt
        /// properties hold; Text its keyword.
        /// </summary>
        private class ComboListItem
        {
            public int Value { get; set; }

            public string Text { get; set; }

            public static List<ComboListItem> GetAll()
            {
                List<ComboListItem> items = new List<ComboListItem>();
                foreach (DstvNivStructure niv in Enum.GetValues(typeof(DstvNivStructure)))
                {
                    items.Add(new ComboListItem() { Value = (int)niv, Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvNivStructure), niv) });
                }
                return items;
            }
        }
    }
}
