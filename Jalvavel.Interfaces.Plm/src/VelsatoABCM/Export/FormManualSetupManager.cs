/*
 * Loads an ExportOptions object into a manual-setup dialog's checkboxes and diameter box when the
 * manager is built. When OK is clicked, it reads those controls back into a new SetupCN, exposes
 * it through StpCN and sets the dialog result. HandleEvents subscribes to the OK and Cancel button
 * clicks, and UnhandleEvents removes them in reverse order. StpCN is never null: it holds a
 * default SetupCN until an OK click succeeds.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms;
namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup>
    {
        /// <summary>
        /// _viceHeight and _measure persist across OK clicks: if no matching checkbox is checked,
        /// the earlier value is reused, which on the first click is the enum's default.
        /// </summary>
        private ExportOptions _options;
        private ViceHeight _viceHeight;
        private Measure _measure;

        [Serializable]
        public class SetupCN
        {
            bool generate;
            double diameter;
            ViceHeight viceH;
            Measure meas;

            public SetupCN() { }

            public SetupCN(bool generate, double diameter, ViceHeight viceH, Measure meas)
            {
                this.generate = generate;
                this.diameter = diameter;
                this.viceH = viceH;
                this.meas = meas;
            }

            public bool Generate
            {
                get { return generate; }
                set { generate = value; }
            }

            public double Diameter
            {
                get { return diameter; }
                set { diameter = value; }
            }

            public ViceHeight ViceH
            {
                get { return viceH; }
                set { viceH = value; }
            }
            /// <summary>
            /// Enum casts do not validate, so any integer is accepted here, including ones matching
            /// no named member.
            /// </summary>
            public int ViceHInt
            {
                get { return (int)viceH; }
                set { viceH = (ViceHeight)value; }
            }

            public Measure Meas
            {
                get{ return meas; }
                set{ meas = value; }
            }

            public int MeasInt
            {
                get { return (int)meas; }
                set { meas = (Measure)value; }
            }
        }

        /// <summary>
        /// A successful OK replaces this whole object, so references taken earlier keep the old
        /// values.
        /// </summary>
        public SetupCN StpCN { get; private set; } = new SetupCN();

        public FormManualSetupManager() { }
        public FormManualSetupManager(ExportOptions options, bool m_bBarre = true)
        {
            _options = options;
            Form.cbGenerate.Checked = _options.Generate;
            // Both ToString here and Double.Parse in OnOkClicked use the current culture, so an
            // unedited value parses back the same way.
            Form.tbDiameter.Text = _options.Diameter.ToString();
            // The diameter box is enabled only if Generate was already checked when the dialog was
            // built.
            Form.tbDiameter.Enabled = Form.cbGenerate.Checked;
            Form.cbM14.Checked = _options.ViceH == ViceHeight.M14;
            Form.cbM13.Checked = _options.ViceH == ViceHeight.M13;
            Form.cbM12.Checked = _options.ViceH == ViceHeight.M12;
            Form.cbM11.Checked = _options.ViceH == ViceHeight.M11;
            Form.cbTopFlange.Checked = _options.Meas == Measure.TopFlange;
            Form.cbBottomFlange.Checked = _options.Meas == Measure.BottomFlange;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOK.Click += OnOkClicked;
            Form.btnCancel.Click += OnCancelClicked;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= OnCancelClicked;
            Form.btnOK.Click -= OnOkClicked;
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            try
            {
                // These checks are independent, so if several boxes are checked the last matching
                // line wins, for example BottomFlange over TopFlange and M11 over M14.
                if (Form.cbTopFlange.Checked) _measure = Measure.TopFlange;
                if (Form.cbBottomFlange.Checked) _measure = Measure.BottomFlange;
                if (Form.cbM14.Checked) _viceHeight = ViceHeight.M14;
                if (Form.cbM13.Checked) _viceHeight = ViceHeight.M13;
                if (Form.cbM12.Checked) _viceHeight = ViceHeight.M12;
                if (Form.cbM11.Checked) _viceHeight = ViceHeight.M11;
                // Double.Parse throws on empty or non-numeric text before the new SetupCN is
                // built. When that happens, StpCN and DialogResult stay unchanged.
                StpCN = new SetupCN(Form.cbGenerate.Checked, Double.Parse(Form.tbDiameter.Text), _viceHeight, _measure);
                Form.DialogResult = DialogResult.OK;
            }
            catch (Exception exc) { ElnoRa.MessageBox.Show(exc); }
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Sets only the result, so StpCN keeps whatever it held before.
            Form.DialogResult = DialogResult.Cancel;
        }
    }
}
