/*
 * Shows five radio-style buttons in a fixed-size group and exposes the choice as an integer index
 * for data binding. Setting SP_Val calls Init to check the matching button, while a click goes
 * through OnCheckedChangedEx, which maps the button's Name back to an index. Both paths write
 * selectedIndex and raise PropertyChanged for SP_Val, so a binding sees changes from either side.
 */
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

        /// <summary>
        /// Starts at 0 while no button is checked, so SP_Val reads 0 before it is first set or a
        /// button is clicked.
        /// </summary>
        int selectedIndex;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel grpUnit;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbDeltaZero;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbExploitRep;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbSizing;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbRoughing;

        /// <summary>
        /// Setting a value outside 0 to 4 is stored as given but checks no button, so the previous
        /// button stays checked.
        /// </summary>
        public int SP_Val
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                // Checking a button raises CheckedChangedEx, which sets selectedIndex again and raises the
                // event, so one set can notify twice.
                Init(selectedIndex);
                this.OnPropertyChanged("SP_Val");
            }
        }

        /// <summary>
        /// Only builds the controls and checks no button; the selection appears once SP_Val is set.
        /// </summary>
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
            // A button losing its check returns here, so only the newly checked button changes the
            // index.
            if (!((CheckBoxX)sender).Checked) return;
            // The index follows vertical position: y 3, 26, 49, 72, 95 map to 0 through 4,
            // regardless of each button's TabIndex.
            switch (name)
            {
                case "cht":
                    selectedIndex = 0;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chx":
                    selectedIndex = 1;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chv":
                    selectedIndex = 2;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chw":
                    selectedIndex = 3;
                    this.OnPropertyChanged("SP_Val");
                    break;
                case "chu":
                    selectedIndex = 4;
                    this.OnPropertyChanged("SP_Val");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only sets the matching button to checked and never unchecks the others directly.
        /// </summary>
        private void Init(int index)
        {
            switch (index)
            {
                case 0:
                    rbAll.Checked = true;
                    break;
                case 1:
                    rbRoughing.Checked = true;
                    break;
                case 2:
                    rbExploitRep.Checked = true;
                    break;
                case 3:
                    rbSizing.Checked = true;
                    break;
                case 4:
                    rbDeltaZero.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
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
                // InitializeComponent never assigns components, so this check keeps Dispose from
                // throwing.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Constructor
        /// <summary>
        /// The Name values set here are the strings OnCheckedChangedEx switches on. Equal minimum
        /// and maximum sizes keep the control at 140 by 145. All five buttons share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpUnit = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDeltaZero = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbExploitRep = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbSizing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbRoughing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpUnit.SuspendLayout();
            this.SuspendLayout();
            // chs
            this.grpUnit.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpUnit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpUnit.Controls.Add(this.rbDeltaZero);
            this.grpUnit.Controls.Add(this.rbExploitRep);
            this.grpUnit.Controls.Add(this.rbSizing);
            this.grpUnit.Controls.Add(this.rbRoughing);
            this.grpUnit.Controls.Add(this.rbAll);
            this.grpUnit.Text = "Unité";
            this.grpUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpUnit.Location = new System.Drawing.Point(0, 0);
            this.grpUnit.Name = "chs";
            this.grpUnit.Size = new System.Drawing.Size(140, 145);
            this.grpUnit.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpUnit.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.grpUnit.Style.BackColorGradientAngle = 90;
            this.grpUnit.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Solid; // another version named the single line eBorderType.SingleLine
            this.grpUnit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnit.Style.BorderBottomWidth = 1;
            this.grpUnit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.grpUnit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnit.Style.BorderLeftWidth = 1;
            this.grpUnit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnit.Style.BorderRightWidth = 1;
            this.grpUnit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnit.Style.BorderTopWidth = 1;
            this.grpUnit.Style.CornerDiameter = 4;
            this.grpUnit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpUnit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpUnit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.grpUnit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpUnit.TabIndex = 0;
            // cht
            this.rbAll.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbAll.Location = new System.Drawing.Point(3, 3);
            this.rbAll.Name = "cht";
            this.rbAll.Size = new System.Drawing.Size(127, 23);
            this.rbAll.TabIndex = 0;
            this.rbAll.Text = "tous";
            this.rbAll.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chu
            this.rbDeltaZero.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDeltaZero.Location = new System.Drawing.Point(3, 95);
            this.rbDeltaZero.Name = "chu";
            this.rbDeltaZero.Size = new System.Drawing.Size(127, 23);
            this.rbDeltaZero.TabIndex = 4;
            this.rbDeltaZero.Text = "delta 0";
            this.rbDeltaZero.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chv
            this.rbExploitRep.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbExploitRep.Location = new System.Drawing.Point(3, 49);
            this.rbExploitRep.Name = "chv";
            this.rbExploitRep.Size = new System.Drawing.Size(127, 23);
            this.rbExploitRep.TabIndex = 3;
            this.rbExploitRep.Text = "Exploit. Rep.";
            this.rbExploitRep.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chw
            this.rbSizing.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbSizing.Location = new System.Drawing.Point(3, 72);
            this.rbSizing.Name = "chw";
            this.rbSizing.Size = new System.Drawing.Size(127, 23);
            this.rbSizing.TabIndex = 2;
            this.rbSizing.Text = "Mise Ö Dim.";
            this.rbSizing.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // chx
            this.rbRoughing.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbRoughing.Location = new System.Drawing.Point(3, 26);
            this.rbRoughing.Name = "chx";
            this.rbRoughing.Size = new System.Drawing.Size(127, 23);
            this.rbRoughing.TabIndex = 1;
            this.rbRoughing.Text = "Ebauche";
            this.rbRoughing.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.OnCheckedChangedEx);
            // UsinageUnitPicker
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpUnit);
            this.MaximumSize = new System.Drawing.Size(140, 145);
            this.MinimumSize = new System.Drawing.Size(140, 145);
            this.Name = "UsinageUnitPicker";
            this.Size = new System.Drawing.Size(140, 145);
            this.grpUnit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
