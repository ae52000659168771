using System;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms.Layout;
using System.ComponentModel;
using ValvoNia.Base.Extensions;

namespace ElnoRa
{
    /// <summary>
    /// Binds through SP_Val, an index 0 to 4 for the radio buttons in top-to-bottom order; the
    /// order is not alphabetical by control name.
    /// </summary>
    [DefaultBindingProperty("SP_Val")]
    public class UsinageUnitPicker : SpUserControl, INotifyPropertyChanged
    {

        int nx;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel chs;
        private DevComponents.DotNetBar.Controls.CheckBoxX cht;
        private DevComponents.DotNetBar.Controls.CheckBoxX chu;
        private DevComponents.DotNetBar.Controls.CheckBoxX chv;
        private DevComponents.DotNetBar.Controls.CheckBoxX chw;
        private DevComponents.DotNetBar.Controls.CheckBoxX chx;

        /// <summary>
        /// Setting a value outside 0 to 4 is stored as given but checks no button, so the previous
        /// button stays checked.
        /// </summary>
        public int SP_Val
        {
            get { return nx; }
            set
            {
                nx = value;
                // Checking a button raises CheckedChangedEx, which sets nx again and raises the
                // event, so one set can notify twice.
                Init(nx);
                this.OnPropertyChanged("SP_Val");
            }
        }

        public UsinageUnitPicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps the sender's control name to the index; renaming a button in the designer breaks
        /// this silently. The default branch ignores unknown names.
        /// </summary>
        private void OnCheckedChangedEx(object sender, CheckBoxXChangeEventArgs e)
        {
            String name = ((CheckBoxX)sender).Name;
            if (!((CheckBoxX)sender).Checked) return;
            switch (name)
            {
                case "cht":
                    nx = 0;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chx":
                    nx = 1;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chv":
                    nx = 2;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chw":
                    nx = 3;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chu":
                    nx = 4;
                    this.OnPropertyChanged("SP_Val");
                    break;
                default:
                    break;
            }
        }

        private void Init(int index)
        {
            switch (index)
            {
                case 0:
                    cht.Checked = true;
                    break;
                case 1:
                    chx.Checked = true;
                    break;
                case 2:
                    chv.Checked = true;
                    break;
                case 3:
                    chw.Checked = true;
                    break;
                case 4:
                    chu.Checked = true;
                    break;
                default:
                    break;
            }
        }

        void OnPropertyChanged(String propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Constructor
        private void InitializeComponent()
        {
            this.chs = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cht = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chu = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chv = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chw = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chx = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chs.SuspendLayout();
            this.SuspendLayout();
            // chs
            this.chs.CanvasColor = System.Drawing.SystemColors.Control;
            this.chs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chs.Controls.Add(this.chu);
            this.chs.Controls.Add(this.chv);
            this.chs.Controls.Add(this.chw);
            this.chs.Controls.Add(this.chx);
            this.chs.Controls.Add(this.cht);
            this.chs.Text = "Unité";
            this.chs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chs.Location = new System.Drawing.Point(0, 0);
            this.chs.Name = "chs";
            this.chs.Size = new System.Drawing.Size(140, 145);
            this.chs.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.chs.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.chs.Style.BackColorGradientAngle = 90;
            this.chs.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Solid; // another version named the single line eBorderType.SingleLine
            this.chs.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.chs.Style.BorderBottomWidth = 1;
            this.chs.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.chs.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.chs.Style.BorderLeftWidth = 1;
            this.chs.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.chs.Style.BorderRightWidth = 1;
            this.chs.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.chs.Style.BorderTopWidth = 1;
            this.chs.Style.CornerDiameter = 4;
            this.chs.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.chs.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.chs.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.chs.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.chs.TabIndex = 0;
            // cht
            this.cht.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cht.Location = new System.Drawing.Point(3, 3);
            this.cht.Name = "cht";
            this.cht.Size = new System.Drawing.Size(127, 23);
            this.cht.TabIndex = 0;
            this.cht.Text = "tous";
            this.cht.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chu
            this.chu.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chu.Location = new System.Drawing.Point(3, 95);
            this.chu.Name = "chu";
            this.chu.Size = new System.Drawing.Size(127, 23);
            this.chu.TabIndex = 4;
            this.chu.Text = "delta 0";
            this.chu.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chv
            this.chv.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chv.Location = new System.Drawing.Point(3, 49);
            this.chv.Name = "chv";
            this.chv.Size = new System.Drawing.Size(127, 23);
            this.chv.TabIndex = 3;
            this.chv.Text = "Exploit. Rep.";
            this.chv.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chw
            this.chw.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chw.Location = new System.Drawing.Point(3, 72);
            this.chw.Name = "chw";
            this.chw.Size = new System.Drawing.Size(127, 23);
            this.chw.TabIndex = 2;
            this.chw.Text = "Mise Ö Dim.";
            this.chw.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chx
            this.chx.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chx.Location = new System.Drawing.Point(3, 26);
            this.chx.Name = "chx";
            this.chx.Size = new System.Drawing.Size(127, 23);
            this.chx.TabIndex = 1;
            this.chx.Text = "Ebauche";
            this.chx.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // UsinageUnitPicker
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chs);
            this.MaximumSize = new System.Drawing.Size(140, 145);
            this.MinimumSize = new System.Drawing.Size(140, 145);
            this.Name = "UsinageUnitPicker";
            this.Size = new System.Drawing.Size(140, 145);
            this.chs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
