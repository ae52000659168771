/*
 * A WinForms user control that lets the user pick one of four symmetry kinds for a profile through
 * four radio-style switches beside a profile button, and exposes the choice as Symmetry with
 * PropertyChanged notification. Data flows both ways: setting Symmetry stores the backing field
 * and checks the matching switch, while a switch's CheckedChanged handler reads all switches back
 * into Symmetry. The Authorize flags map onto each switch's Enabled state, and ProfileCategory
 * passes straight through to the button. InitializeComponent must run before use, since every
 * accessor except the Symmetry getter reaches into the child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;


namespace ValvoNia.UI.Cad.Controls
{
    /// <summary>
    /// Kept out of the designer toolbox, while the Browsable properties below still appear in the
    /// property grid under their category.
    /// </summary>
    [ToolboxItem(false)]
    public class ProfileSymmetrySelector : UserControl, INotifyPropertyChanged
    {
        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Symmétrie associé au profil")]
        [DefaultValue(SymmetryType.None)]
        public SymmetryType Symmetry
        {
            get
            {
                return this.SymmetryValue;
            }


            set
            {
                this.SymmetryValue = value;
                // Checking a switch raises its CheckedChanged handler, which writes Symmetry back
                // through this setter. That nested pass carries the same value the outer call just
                // stored.
                this.SetFromProperty();
                // Raised on every assignment, even when the value is unchanged, and again for each
                // nested pass through the setter.
                this.OnPropertyChanged(nameof(Symmetry));
            }
        }


        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Catégorie de profil associée au bouton.")]
        [DefaultValue((Profile_Category)32)]
        public Profile_Category ProfileCategory
        {
            get
            {
                // Stored only on the profile button, with no change notification.
                return this.profileButton.ProfileCategory;
            }


            set
            {
                this.profileButton.ProfileCategory = value;
            }
        }


        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Autorise aucune symétrie")]
        [DefaultValue(true)]
        public bool AuthorizeNone
        {
            get
            {
                // The authorization lives in the switch's Enabled state. Disabling a checked
                // switch neither unchecks it nor changes Symmetry.
                return this.rbtn_none.Enabled;
            }


            // SetFromProperty never consults Enabled, so assigning Symmetry in code can still
            // check a switch that this flag has disabled; the flag only limits the user's own
            // clicks.
            set
            {
                this.rbtn_none.Enabled = value;
            }
        }


        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Autorise la symmetrie axe X")]
        [DefaultValue(true)]
        public bool AuthorizeX
        {
            get
            {
                return this.rbtn_x.Enabled;
            }


            set
            {
                this.rbtn_x.Enabled = value;
            }
        }


        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Autorise la symmetrie axe Y")]
        [DefaultValue(true)]
        public bool AuthorizeY
        {
            get
            {
                return this.rbtn_y.Enabled;
            }


            set
            {
                this.rbtn_y.Enabled = value;
            }
        }


        [Browsable(true)]
        [Category("Contoso-Works")]
        [Description("Autorise la symmetrie axe XY")]
        [DefaultValue(true)]
        public bool AuthorizeXY
        {
            get
            {
                return this.rbtn_xy.Enabled;
            }


            set
            {
                this.rbtn_xy.Enabled = value;
            }
        }


        public ProfileSymmetrySelector()
        {
            this.InitializeComponent();
            // Assigns the field directly, so no switch is checked and no PropertyChanged is raised
            // during construction. The value matches the DefaultValue declared on Symmetry.
            this.SymmetryValue = SymmetryType.None;
        }


        /// <summary>
        /// Only sets the matching switch to checked and never clears the others itself, so any
        /// unchecking of the previous switch depends on the switch control.
        /// </summary>
        private void SetFromProperty()
        {
            // A value outside the four handled members leaves the switches as they are while the
            // field still changes.
            if (this.SymmetryValue == SymmetryType.None)
            {
                this.rbtn_none.Checked = true;
                return;
            }


            if (this.SymmetryValue == SymmetryType.SymmetryX)
            {
                this.rbtn_x.Checked = true;
                return;
            }


            if (this.SymmetryValue == SymmetryType.SymmetryY)
            {
                this.rbtn_y.Checked = true;
                return;
            }


            if (this.SymmetryValue == SymmetryType.SymmetryXY)
            {
                this.rbtn_xy.Checked = true;
            }
        }


        private void SetPropertyFromControl()
        {
            // The switches are tested in the order none, X, Y, XY and the first checked one wins.
            // If none is checked, Symmetry is left untouched.
            if (this.rbtn_none.Checked)
            {
                this.Symmetry = SymmetryType.None;
                return;
            }


            if (this.rbtn_x.Checked)
            {
                this.Symmetry = SymmetryType.SymmetryX;
                return;
            }


            if (this.rbtn_y.Checked)
            {
                this.Symmetry = SymmetryType.SymmetryY;
                return;
            }


            if (this.rbtn_xy.Checked)
            {
                this.Symmetry = SymmetryType.SymmetryXY;
            }
        }


        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so these handlers also run for the
        /// switch being cleared. Each one re-reads all four switches instead of trusting the
        /// sender.
        /// </summary>
        private void SelectingNoneSymmetry(object sender, EventArgs e)
        {
            this.SetPropertyFromControl();
        }


        private void OnX_AxesSelected(object sender, EventArgs e)
        {
            this.SetPropertyFromControl();
        }


        private void OnY_AxesSelected(object sender, EventArgs e)
        {
            this.SetPropertyFromControl();
        }


        private void OnX_And_Y_AxesSelected(object sender, EventArgs e)
        {
            this.SetPropertyFromControl();
        }


        /// <summary>
        /// Raised only with the name of Symmetry; ProfileCategory and the Authorize flags change
        /// without any notification.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        private void OnPropertyChanged(string propertyName_)
        {
            // Skips raising the event when there are no subscribers.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName_));
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Child controls go through
            // base.Dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }


            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds five child controls inside one group box and hooks each switch's CheckedChanged
        /// to its own handler, with layout suspended until all are added. The switches run left to
        /// right as none, X, Y, XY at x = 97, 197, 297, 397, but their tab indices are 3, 0, 1, 2,
        /// so tabbing visits X, Y, XY and then none. All of them are set to the radio-button style.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbtn_x = new CheckBoxX();
            this.rbtn_y = new CheckBoxX();
            this.rbtn_xy = new CheckBoxX();
            this.rbtn_none = new CheckBoxX();
            this.profileButton = new global::ElnoRa.ProfileButton();
            this.group_sym = new GroupBox();
            this.group_sym.SuspendLayout();
            this.SuspendLayout();
            this.rbtn_x.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            this.rbtn_x.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtn_x.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtn_x.Location = new Point(197, 12);
            this.rbtn_x.Name = "rbtn_x";
            this.rbtn_x.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtn_x.TabIndex = 0;
            this.rbtn_x.Size = new Size(19, 21);
            this.rbtn_x.CheckedChanged += new EventHandler(this.OnX_AxesSelected);
            this.rbtn_y.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            this.rbtn_y.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtn_y.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtn_y.Location = new Point(297, 12);
            this.rbtn_y.Name = "rbtn_y";
            this.rbtn_y.Size = new Size(19, 21);
            this.rbtn_y.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtn_y.TabIndex = 1;
            this.rbtn_y.CheckedChanged += new EventHandler(this.OnY_AxesSelected);
            this.rbtn_xy.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            this.rbtn_xy.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtn_xy.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtn_xy.Location = new Point(397, 12);
            this.rbtn_xy.Name = "rbtn_xy";
            this.rbtn_xy.Size = new Size(19, 21);
            this.rbtn_xy.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtn_xy.TabIndex = 2;
            this.rbtn_xy.CheckedChanged += new EventHandler(this.OnX_And_Y_AxesSelected);
            this.rbtn_none.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            this.rbtn_none.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtn_none.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtn_none.Location = new Point(97, 12);
            this.rbtn_none.Name = "rbtn_none";
            this.rbtn_none.Size = new Size(19, 21);
            this.rbtn_none.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtn_none.TabIndex = 3;
            this.rbtn_none.CheckedChanged += new EventHandler(this.SelectingNoneSymmetry);
            this.profileButton.AccessibleRole = AccessibleRole.Graphic;
            this.profileButton.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            this.profileButton.AntiAlias = true;
            this.profileButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.profileButton.Location = new Point(8, 9);
            this.profileButton.Name = "profileButton";
            this.profileButton.ProfileCategory = (Profile_Category)67;
            this.profileButton.Size = new Size(27, 27);
            this.profileButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.profileButton.TabIndex = 4;
            this.profileButton.TabStop = false;
            this.group_sym.Controls.Add(this.profileButton);
            this.group_sym.Controls.Add(this.rbtn_none);
            this.group_sym.Controls.Add(this.rbtn_xy);
            this.group_sym.Controls.Add(this.rbtn_y);
            this.group_sym.Controls.Add(this.rbtn_x);
            this.group_sym.Location = new Point(1, -4);
            this.group_sym.Margin = new Padding(0);
            this.group_sym.Name = "group_sym";
            this.group_sym.Padding = new Padding(0);
            this.group_sym.Size = new Size(430, 40);
            this.group_sym.TabIndex = 5;
            this.group_sym.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.group_sym);
            this.Margin = new Padding(0);
            this.Name = "ProfileSymmetrySelector";
            this.Size = new Size(433, 38);
            this.group_sym.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Backing field for Symmetry. Writing it directly bypasses switch sync and notification.
        /// </summary>
        private SymmetryType SymmetryValue;


        private IContainer components;
        /// <summary>
        /// Radio-style switches despite the CheckBoxX type; their Checked state mirrors Symmetry
        /// and their Enabled state is the only storage for the Authorize flags.
        /// </summary>
        private CheckBoxX rbtn_x;
        private CheckBoxX rbtn_y;
        private CheckBoxX rbtn_xy;
        private CheckBoxX rbtn_none;
        /// <summary>
        /// The only storage for ProfileCategory; the control keeps no copy of its own.
        /// </summary>
        private ProfileButton profileButton;
        /// <summary>
        /// The sole direct child of the control and parent of the other five, so base.Dispose
        /// reaches them all through it.
        /// </summary>
        private GroupBox group_sym;
    }
}
