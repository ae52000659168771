using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.UI;

namespace ElnoRa.Data.Cad.Dstv.Export
{
    /// <summary>
    /// Panel of the DSTV export's bar file options (the "Bars" tab): whether bar nestings are
    /// exported, the bar file extension and folders, the path and machine names written in it and
    /// the machine variants. Every field binds to one DstvBarFileExportOptions instance.
    /// </summary>
    public class DstvBarFileExportOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        private DstvBarFileExportOptions _options;

        private IContainer components;
        private GroupPanel gpBarFile;
        internal CheckBoxX chkExportBar;
        private LabelX lblExtension;
        internal ComboBoxEx cbExtension;
        internal TextBoxX txtCustomExtension;
        internal CheckBoxX chkOneFolderPerCuttingSheet;
        private LabelX lblPathManagement;
        internal ComboBoxEx cbPathManagement;
        private LabelX lblMachineName;
        internal ComboBoxEx cbMachineName;
        internal TextBoxX txtCustomMachineName;
        private LabelX lblPosUpn;
        internal ComboBoxEx cbPosUpn;
        internal CheckBoxX chkInvert;
        internal CheckBoxX chkDaito;
        internal CheckBoxX chkBarCuttingSheet;
        internal CheckBoxX chkVacam;
        internal TextBoxX txtVacamPrefix;
        internal CheckBoxX chkMivifen;
        internal BindingSource bsDstvBarFileOptions;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DstvBarFileExportOptions Options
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
                        bsDstvBarFileOptions.DataSource = value;
                    }
                    else
                    {
                        // The type keeps the bindings' schema with no item.
                        bsDstvBarFileOptions.DataSource = typeof(DstvBarFileExportOptions);
                    }

                    Raise(nameof(Options));
                }
            }
        }

        public DstvBarFileExportOptionsControl()
        {
            InitializeComponent();

            // Each list's Value is the integer its *Value property on the options holds.
            SetList(cbExtension, BarFileExtensionOptionCollection.GetAll());
            SetList(cbPathManagement, PathManagementOptionCollection.GetAll());
            SetList(cbMachineName, MachineNameOptionCollection.GetAll());
            SetList(cbPosUpn, PosUpnOptionCollection.GetAll());

            _options = new DstvBarFileExportOptions();
            bsDstvBarFileOptions.DataSource = _options;
        }

        private static void SetList(ComboBoxEx combo, object list)
        {
            combo.DisplayMember = "Text";
            combo.ValueMember = "Value";
            combo.DataSource = list;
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

        private static CheckBoxX NewCheck(string name, string text, int y, BindingSource source, string member)
        {
            CheckBoxX check = new CheckBoxX();
            check.BackColor = Color.Transparent;
            check.BackgroundStyle.CornerType = eCornerType.Square;
            check.DataBindings.Add(new Binding("Checked", source, member, true, DataSourceUpdateMode.OnPropertyChanged));
            check.Location = new Point(4, y);
            check.Name = name;
            check.Size = new Size(200, 23);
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
            label.Size = new Size(110, 23);
            label.Text = text;
            return label;
        }

        private static ComboBoxEx NewCombo(string name, int y, BindingSource source, string member)
        {
            ComboBoxEx combo = new ComboBoxEx();
            combo.DataBindings.Add(new Binding("SelectedValue", source, member, true, DataSourceUpdateMode.OnPropertyChanged));
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(116, y);
            combo.Name = name;
            combo.Size = new Size(110, 21);
            combo.Style = eDotNetBarStyle.StyleManagerControlled;
            return combo;
        }

        private static TextBoxX NewText(string name, int x, int y, BindingSource source, string member, string enabledMember)
        {
            TextBoxX text = new TextBoxX();
            text.Border.Class = "TextBoxBorder";
            text.DataBindings.Add(new Binding("Text", source, member, true, DataSourceUpdateMode.OnPropertyChanged));
            if (enabledMember != null)
            {
                text.DataBindings.Add(new Binding("Enabled", source, enabledMember, true));
            }
            text.Location = new Point(x, y);
            text.Name = name;
            text.Size = new Size(100, 20);
            return text;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bsDstvBarFileOptions = new BindingSource(this.components);
            ((ISupportInitialize)this.bsDstvBarFileOptions).BeginInit();
            this.gpBarFile = new GroupPanel();
            this.gpBarFile.SuspendLayout();
            this.SuspendLayout();
            this.bsDstvBarFileOptions.DataSource = typeof(DstvBarFileExportOptions);

            this.chkExportBar = NewCheck("chkExportBar", "Export bars", 3, this.bsDstvBarFileOptions, "ExportBar");
            this.lblExtension = NewLabel("lblExtension", "Extension:", 29);
            this.cbExtension = NewCombo("cbExtension", 30, this.bsDstvBarFileOptions, "ExtensionValue");
            this.txtCustomExtension = NewText("txtCustomExtension", 232, 30, this.bsDstvBarFileOptions, "CustomExtension", "HasCustomExtension");
            this.chkOneFolderPerCuttingSheet = NewCheck("chkOneFolderPerCuttingSheet", "One folder per cutting sheet", 55, this.bsDstvBarFileOptions, "OneFolderPerCuttingSheet");
            this.lblPathManagement = NewLabel("lblPathManagement", "Path:", 81);
            this.cbPathManagement = NewCombo("cbPathManagement", 82, this.bsDstvBarFileOptions, "PathManagementValue");
            this.lblMachineName = NewLabel("lblMachineName", "Machine name:", 107);
            this.cbMachineName = NewCombo("cbMachineName", 108, this.bsDstvBarFileOptions, "MachineNameValue");
            this.txtCustomMachineName = NewText("txtCustomMachineName", 232, 108, this.bsDstvBarFileOptions, "CustomMachineName", "HasCustomMachineName");
            this.lblPosUpn = NewLabel("lblPosUpn", "Position UPN:", 133);
            this.cbPosUpn = NewCombo("cbPosUpn", 134, this.bsDstvBarFileOptions, "PosUpnValue");
            this.chkInvert = NewCheck("chkInvert", "Invert", 159, this.bsDstvBarFileOptions, "Invert");
            this.chkDaito = NewCheck("chkDaito", "Daito", 185, this.bsDstvBarFileOptions, "Daito");
            this.chkBarCuttingSheet = NewCheck("chkBarCuttingSheet", "Cutting sheet", 211, this.bsDstvBarFileOptions, "BarCuttingSheet");
            this.chkVacam = NewCheck("chkVacam", "Vacam", 237, this.bsDstvBarFileOptions, "Vacam");
            this.txtVacamPrefix = NewText("txtVacamPrefix", 232, 238, this.bsDstvBarFileOptions, "VacamPrefix", "Vacam");
            this.chkMivifen = NewCheck("chkMivifen", "Mivifen", 263, this.bsDstvBarFileOptions, "Mivifen");
            // 
            // gpBarFile
            // 
            this.gpBarFile.CanvasColor = SystemColors.Control;
            this.gpBarFile.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpBarFile.Controls.Add(this.chkExportBar);
            this.gpBarFile.Controls.Add(this.lblExtension);
            this.gpBarFile.Controls.Add(this.cbExtension);
            this.gpBarFile.Controls.Add(this.txtCustomExtension);
            this.gpBarFile.Controls.Add(this.chkOneFolderPerCuttingSheet);
            this.gpBarFile.Controls.Add(this.lblPathManagement);
            this.gpBarFile.Controls.Add(this.cbPathManagement);
            this.gpBarFile.Controls.Add(this.lblMachineName);
            this.gpBarFile.Controls.Add(this.cbMachineName);
            this.gpBarFile.Controls.Add(this.txtCustomMachineName);
            this.gpBarFile.Controls.Add(this.lblPosUpn);
            this.gpBarFile.Controls.Add(this.cbPosUpn);
            this.gpBarFile.Controls.Add(this.chkInvert);
            this.gpBarFile.Controls.Add(this.chkDaito);
            this.gpBarFile.Controls.Add(this.chkBarCuttingSheet);
            this.gpBarFile.Controls.Add(this.chkVacam);
            this.gpBarFile.Controls.Add(this.txtVacamPrefix);
            this.gpBarFile.Controls.Add(this.chkMivifen);
            this.gpBarFile.Location = new Point(3, 3);
            this.gpBarFile.Name = "gpBarFile";
            this.gpBarFile.Size = new Size(346, 310);
            this.gpBarFile.Text = "Bar file";
            // 
            // DstvBarFileExportOptionsControl
            // 
            this.Controls.Add(this.gpBarFile);
            this.Name = "DstvBarFileExportOptionsControl";
            this.Size = new Size(354, 417);
            this.gpBarFile.ResumeLayout(false);
            ((ISupportInitialize)this.bsDstvBarFileOptions).EndInit();
            this.ResumeLayout(false);
        }
    }
}
