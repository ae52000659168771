/*
 * A four-way quadrant picker: four radio-style check boxes stand for TopRight, TopLeft, Default
 * and BottomRight, and _quadrant holds the current choice. The Quadrant setter pushes a new value
 * onto the boxes through CheckRadioButton, and the box handler pulls a user click back into
 * _quadrant. Both paths raise PropertyChanged for "Quadrant" and "QuadrantObject", the integer
 * form that data binding uses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using System.Runtime.CompilerServices;

namespace Jalvavel.Interfaces.Plm.Common
{
    [DefaultBindingProperty("QuadrantObject")]
    public partial class DrivingQuadrant : UserControl, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Starts as TopRight, which matches rbQ1 being checked in the designer.
        /// </summary>
        private QuadrantType _quadrant = QuadrantType.TopRight;

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Type de mesure à afficher")]
        [DefaultValue(QuadrantType.TopRight)]
        public QuadrantType Quadrant
        {
            get { return _quadrant; }
            set
            {
                if (_quadrant != value)
                {
                    _quadrant = value;
                    // Once the handlers are attached, these Checked writes can also trigger
                    // RadioButton_CheckedChanged, which raises the same notifications.
                    CheckRadioButton();
                    OnPropertyChanged("QuadrantObject");
                    OnPropertyChanged("Quadrant");
                }
            }
        }

        public int QuadrantObject
        {
            // Any int is cast straight to QuadrantType; a value with no matching box leaves every
            // box unchecked.
            get { return (int)Quadrant; }
            set { Quadrant = (QuadrantType)value; }
        }

        #endregion Properties

        #region INotifyPropertyChanged Implementation
        [Category("SelbeRel")]
        [Browsable(true)]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion INotifyPropertyChanged Implementation

        public DrivingQuadrant()
        {
            InitializeComponent();
            // Runs before the handlers are attached, so the first sync raises no events.
            CheckRadioButton();

            rbQ1.CheckedChanged += RadioButton_CheckedChanged;
            rbQ2.CheckedChanged += RadioButton_CheckedChanged;
            rbQ3.CheckedChanged += RadioButton_CheckedChanged;
            rbQ4.CheckedChanged += RadioButton_CheckedChanged;
        }

        #region Methods

        private void CheckRadioButton()
        {
            rbQ1.Checked = (_quadrant == QuadrantType.TopRight);
            rbQ2.Checked = (_quadrant == QuadrantType.TopLeft);
            rbQ3.Checked = (_quadrant == QuadrantType.Default);
            rbQ4.Checked = (_quadrant == QuadrantType.BottomRight);
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // If more than one box reads checked, the last matching test wins; with none checked,
            // _quadrant stays as it was.
            if (rbQ1.Checked) _quadrant = QuadrantType.TopRight;
            if (rbQ2.Checked) _quadrant = QuadrantType.TopLeft;
            if (rbQ3.Checked) _quadrant = QuadrantType.Default;
            if (rbQ4.Checked) _quadrant = QuadrantType.BottomRight;

            // Raised on every box change, unchecking included, with no test for an unchanged
            // value.
            OnPropertyChanged("QuadrantObject");
            OnPropertyChanged("Quadrant");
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

        #endregion Methods
    }
}
