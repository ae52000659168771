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
    /// Panel of the DSTV export's file options (the "Options" tab): the part file extension, the
    /// folders and files made per project or drawing, the GUIDs and the name prefixes. Every field
    /// binds to one DstvFileExportOptions instance.
    /// </summary>
    public class DstvFileExportOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        private DstvFileExportOptions _options;

        private IContainer components;
        private GroupPanel gpFile;
        private LabelX lblExtension;
        internal ComboBoxEx cbExtension;
        internal TextBoxX txtCustomExtension;
        internal CheckBoxX chkOneFolderPerProject;
        internal CheckBoxX chkOneFolderPerDrawing;
        internal CheckBoxX chkOneFilePerProject;
        internal CheckBoxX chkManageGuids;
        internal CheckBoxX chkWwelsaVik;
        private GroupPanel gpPrefix;
        internal CheckBoxX chkProjectPrefix;
        internal CheckBoxX chkDrawingPrefix;
        internal CheckBoxX chkAssemblyPrefix;
        private LabelX lblPrefixSeparator;
        internal TextBoxX txtPrefixSeparator;
        internal BindingSource bsDstvFileOptions;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DstvFileExportOptions Options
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
                        bsDstvFileOptions.DataSource = value;
                    }
                    else
                    {
                        // The type keeps the bindings' schema with no item.
                        bsDstvFileOptions.DataSource = typeof(DstvFileExportOptions);
                    }

                    Raise(nameof(Options));
                }
            }
        }

        public DstvFileExportOptionsControl()
        {
            InitializeComponent();

            // The extension list shows every DstvFileExtension; its Value is the one ExtensionValue holds.
            cbExtension.DisplayMember = "Text";
            cbExtension.ValueMember = "Value";
            cbExtension.DataSource = FileExtensionOptionCollection.GetAll();

            _options = new DstvFileExportOptions();
            bsDstvFileOptions.DataSource = _options;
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
            check.Size = new Size(330, 23);
            check.Style = eDotNetBarStyle.StyleManagerControlled;
            check.Text = text;
            return check;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bsDstvFileOptions = new BindingSource(this.components);
            ((ISupportInitialize)this.bsDstvFileOptions).BeginInit();
            this.gpFile = new GroupPanel();
            this.gpPrefix = new GroupPanel();
            this.gpFile.SuspendLayout();
            this.gpPrefix.SuspendLayout();
            this.SuspendLayout();
            this.bsDstvFileOptions.DataSource = typeof(DstvFileExportOptions);
            // 
            // lblExtension, cbExtension, txtCustomExtension
            // 
            this.lblExtension = new LabelX();
            this.lblExtension.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblExtension.Location = new Point(4, 3);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new Size(100, 23);
            this.lblExtension.Text = "Extension:";
            this.cbExtension = new ComboBoxEx();
            this.cbExtension.DataBindings.Add(new Binding("SelectedValue", this.bsDstvFileOptions, "ExtensionValue", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbExtension.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbExtension.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbExtension.Location = new Point(106, 4);
            this.cbExtension.Name = "cbExtension";
            this.cbExtension.Size = new Size(120, 21);
            this.cbExtension.Style = eDotNetBarStyle.StyleManagerControlled;
            this.txtCustomExtension = new TextBoxX();
            this.txtCustomExtension.Border.Class = "TextBoxBorder";
            this.txtCustomExtension.DataBindings.Add(new Binding("Text", this.bsDstvFileOptions, "CustomExtension", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtCustomExtension.DataBindings.Add(new Binding("Enabled", this.bsDstvFileOptions, "HasCustomExtension", true));
            this.txtCustomExtension.Location = new Point(232, 4);
            this.txtCustomExtension.Name = "txtCustomExtension";
            this.txtCustomExtension.Size = new Size(100, 20);
            // 
            // the folder, file and GUID choices
            // 
            this.chkOneFolderPerProject = NewCheck("chkOneFolderPerProject", "One folder per project", 32, this.bsDstvFileOptions, "OneFolderPerProject");
            this.chkOneFolderPerDrawing = NewCheck("chkOneFolderPerDrawing", "One folder per drawing", 58, this.bsDstvFileOptions, "OneFolderPerDrawing");
            this.chkOneFilePerProject = NewCheck("chkOneFilePerProject", "One file per project", 84, this.bsDstvFileOptions, "OneFilePerProject");
            this.chkManageGuids = NewCheck("chkManageGuids", "Manage GUIDs", 110, this.bsDstvFileOptions, "ManageGuids");
            this.chkManageGuids.DataBindings.Add(new Binding("Enabled", this.bsDstvFileOptions, "GuidsEnabled", true));
            this.chkWwelsaVik = NewCheck("chkWwelsaVik", "Spaces at end of line", 136, this.bsDstvFileOptions, "WwelsaVik");
            // 
            // gpFile
            // 
            this.gpFile.CanvasColor = SystemColors.Control;
            this.gpFile.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpFile.Controls.Add(this.lblExtension);
            this.gpFile.Controls.Add(this.cbExtension);
            this.gpFile.Controls.Add(this.txtCustomExtension);
            this.gpFile.Controls.Add(this.chkOneFolderPerProject);
            this.gpFile.Controls.Add(this.chkOneFolderPerDrawing);
            this.gpFile.Controls.Add(this.chkOneFilePerProject);
            this.gpFile.Controls.Add(this.chkManageGuids);
            this.gpFile.Controls.Add(this.chkWwelsaVik);
            this.gpFile.Location = new Point(3, 3);
            this.gpFile.Name = "gpFile";
            this.gpFile.Size = new Size(346, 185);
            this.gpFile.Text = "File";
            // 
            // the name prefixes
            // 
            this.chkProjectPrefix = NewCheck("chkProjectPrefix", "Project prefix", 3, this.bsDstvFileOptions, "ProjectPrefix");
            this.chkDrawingPrefix = NewCheck("chkDrawingPrefix", "Drawing prefix", 29, this.bsDstvFileOptions, "DrawingPrefix");
            this.chkAssemblyPrefix = NewCheck("chkAssemblyPrefix", "Assembly prefix", 55, this.bsDstvFileOptions, "AssemblyPrefix");
            this.lblPrefixSeparator = new LabelX();
            this.lblPrefixSeparator.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPrefixSeparator.Location = new Point(4, 81);
            this.lblPrefixSeparator.Name = "lblPrefixSeparator";
            this.lblPrefixSeparator.Size = new Size(100, 23);
            this.lblPrefixSeparator.Text = "Separator:";
            this.txtPrefixSeparator = new TextBoxX();
            this.txtPrefixSeparator.Border.Class = "TextBoxBorder";
            this.txtPrefixSeparator.DataBindings.Add(new Binding("Text", this.bsDstvFileOptions, "PrefixSeparator", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtPrefixSeparator.Location = new Point(106, 82);
            this.txtPrefixSeparator.Name = "txtPrefixSeparator";
            this.txtPrefixSeparator.Size = new Size(60, 20);
            // 
            // gpPrefix
            // 
            this.gpPrefix.CanvasColor = SystemColors.Control;
            this.gpPrefix.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpPrefix.Controls.Add(this.chkProjectPrefix);
            this.gpPrefix.Controls.Add(this.chkDrawingPrefix);
            this.gpPrefix.Controls.Add(this.chkAssemblyPrefix);
            this.gpPrefix.Controls.Add(this.lblPrefixSeparator);
            this.gpPrefix.Controls.Add(this.txtPrefixSeparator);
            this.gpPrefix.Location = new Point(3, 194);
            this.gpPrefix.Name = "gpPrefix";
            this.gpPrefix.Size = new Size(346, 130);
            this.gpPrefix.Text = "Prefix";
            // 
            // DstvFileExportOptionsControl
            // 
            this.Controls.Add(this.gpFile);
            this.Controls.Add(this.gpPrefix);
            this.Name = "DstvFileExportOptionsControl";
            this.Size = new Size(354, 381);
            this.gpFile.ResumeLayout(false);
            this.gpPrefix.ResumeLayout(false);
            ((ISupportInitialize)this.bsDstvFileOptions).EndInit();
            this.ResumeLayout(false);
        }
    }
}
