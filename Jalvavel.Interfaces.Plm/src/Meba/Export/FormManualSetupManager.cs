/*
 * Lets the user assign the given positive diameters to tools T2, T3 and T4 and returns the choice
 * as a ManualSetupResult. The constructor fills three combo boxes and a list view from the same
 * diameters, each combo headed by an empty entry whose value 0.0 means no tool, and preselects any
 * previous setup. Each combo change recolors the list by assignment state. OK validates the
 * choices and only then sets Result and closes; Cancel clears Result.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Forms;
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    public sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup>
    {
        /// <summary>
        /// Set only by a successful OK; null after Cancel.
        /// </summary>
        public ManualSetupResult Result { get; private set; }

        /// <summary>
        /// One source list per combo; index 0 of each is the shared empty entry that the
        /// constructor falls back to.
        /// </summary>
        private List<DiameterItem> dtsT2 = new List<DiameterItem>();
        private List<DiameterItem> dtsT3 = new List<DiameterItem>();
        private List<DiameterItem> dtsT4 = new List<DiameterItem>();
        /// <summary>
        /// FormManualSetup manager
        /// </summary>
        public FormManualSetupManager(List<double> diametres, ManualSetupResult manualSetup)
            : base()
        {
            // A single 0.0 item is shared by all three lists; 0.0 can mean unassigned because only
            // diameters above zero are added below.
            var dtEmpty = new DiameterItem();
            dtEmpty.Value = 0.0;
            dtEmpty.Text = "";
            dtsT2.Add(dtEmpty);
            dtsT3.Add(dtEmpty);
            dtsT4.Add(dtEmpty);

            foreach (var dia in diametres)
            {
                if (dia > 0.0)
                {
                    dtsT2.Add(new DiameterItem(dia));
                    dtsT3.Add(new DiameterItem(dia));
                    dtsT4.Add(new DiameterItem(dia));
                    // The list shows plain ToString text, while the combos show the converted
                    // Text; Tag keeps the raw double for comparison.
                    var lvi = new ListViewItem(dia.ToString());
                    lvi.Tag = dia;
                    Form.lvDiameters.Items.Add(lvi);
                    lvi.SubItems[0].ForeColor = System.Drawing.Color.Black;
                    lvi.SubItems[0].BackColor = System.Drawing.Color.White;
                }
            }
            Form.spComboBoxT2.DataSource = dtsT2;
            Form.spComboBoxT3.DataSource = dtsT3;
            Form.spComboBoxT4.DataSource = dtsT4;
            Form.spComboBoxT2.ValueMember = "Value";
            Form.spComboBoxT3.ValueMember = "Value";
            Form.spComboBoxT4.ValueMember = "Value";
            Form.spComboBoxT2.DisplayMember = "Text";
            Form.spComboBoxT3.DisplayMember = "Text";
            Form.spComboBoxT4.DisplayMember = "Text";

            // A stored value matching no item leaves SelectedItem null, which the next lines
            // replace by the empty entry so later casts never see null.
            switch (manualSetup != null)
            {
                case true:
                    Form.spComboBoxT2.SelectedValue = manualSetup.DiameterT2;
                    Form.spComboBoxT3.SelectedValue = manualSetup.DiameterT3;
                    Form.spComboBoxT4.SelectedValue = manualSetup.DiameterT4;
                    if (Form.spComboBoxT2.SelectedItem == null) Form.spComboBoxT2.SelectedItem = dtsT2[0];
                    if (Form.spComboBoxT3.SelectedItem == null) Form.spComboBoxT3.SelectedItem = dtsT3[0];
                    if (Form.spComboBoxT4.SelectedItem == null) Form.spComboBoxT4.SelectedItem = dtsT4[0];
                    Form.lblTool2.Text = manualSetup.DiameterT2.ToString();
                    Form.lblTool3.Text = manualSetup.DiameterT3.ToString();
                    Form.lblTool4.Text = manualSetup.DiameterT4.ToString();
                    break;
                case false:
                    Form.spComboBoxT2.SelectedItem = dtsT2[0];
                    Form.spComboBoxT3.SelectedItem = dtsT3[0];
                    Form.spComboBoxT4.SelectedItem = dtsT4[0];
                    break;

            }

            // Handlers are attached after the initial selection, so setup does not trigger
            // recoloring; the call below colors the list once.
            Form.spComboBoxT2.SelectedValueChanged += ComboBox_SelectedValueChanged;
            Form.spComboBoxT3.SelectedValueChanged += ComboBox_SelectedValueChanged;
            Form.spComboBoxT4.SelectedValueChanged += ComboBox_SelectedValueChanged;
            UpdateDiameterColors();
        }

        /// <summary>
        /// Must stay paired with UnhandleEvents, which detaches the same two handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOK.Click += BtnOK_Click;
            Form.btnCancel.Click += BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOK.Click -= BtnOK_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        /// <summary>
        /// LimeGreen if any combo selects the diameter. Otherwise red when there are three or fewer
        /// diameters; with four or more, red while any combo is empty and orange once all three are
        /// filled. For example, with 6, 8, 10, 12 and T2=6, T3=8, T4=10, the 12 is orange; emptying
        /// T4 turns 10 and 12 red.
        /// </summary>
        private void UpdateDiameterColors()
        {
            bool seuleDiameterSelectionne = false;
            double displaydia = 0.0;
            foreach (System.Windows.Forms.ListViewItem lvi in Form.lvDiameters.Items)
            {
                seuleDiameterSelectionne = false;
                // The list item carries the raw diameter in Tag, set in the constructor, so it is
                // the same double used for comparison with the combo values.
                displaydia = (double)lvi.Tag;

                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == displaydia ||
                        ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == displaydia ||
                        ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == displaydia)
                {
                    lvi.SubItems[0].BackColor = System.Drawing.Color.LimeGreen;
                    seuleDiameterSelectionne = true;
                }

                if (seuleDiameterSelectionne == false)
                {
                    if (Form.lvDiameters.Items.Count <= 3)
                    {
                        lvi.SubItems[0].BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {

                        // This test and the next are complements, so exactly one of red and orange
                        // is applied.
                        if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == 0.0
                            || ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == 0.0
                            || ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == 0.0)
                        {
                            lvi.SubItems[0].BackColor = System.Drawing.Color.Red;
                        }

                        if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value != 0.0
                            && ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value != 0.0
                            && ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value != 0.0)
                        {
                            lvi.SubItems[0].BackColor = System.Drawing.Color.Orange;
                        }
                    }
                }

            }

        }

        private void ComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var diaSelected = ((SpComboBox)sender).SelectedItem.ToString();
            UpdateDiameterColors();
        }

        /// <summary>
        /// On failed validation it returns silently and the dialog stays open.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int cm_count = 0;
                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == 0.0)
                {
                    cm_count++;
                }

                if (((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == 0.0)
                {
                    cm_count++;
                }

                if (((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == 0.0)
                {
                    cm_count++;
                }

                // Equal values are rejected unless at least two combos are empty, which covers
                // both being 0.0; T2=8, T3=8, T4 empty gives a count of 1 and returns.
                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value
                    || ((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value
                    || ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value)
                {
                    if (cm_count < 2)
                    {
                        return;
                    }
                }

                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == 0.0
                    || ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == 0.0
                    || ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == 0.0)
                {
                    // dtsT4.Count is n+1 for n diameters, so exactly 3-n empty combos are
                    // required: two with one diameter, one with two. With three or more, any empty
                    // combo is rejected; with none, all three empty pass.
                    if (cm_count != 4 - dtsT4.Count)
                    {
                        return;
                    }
                }

                // Tools left empty are returned as 0.0.
                Result = new ManualSetupResult(((DiameterItem)Form.spComboBoxT2.SelectedItem).Value,
                                                ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value,
                                                ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value);
                ((System.Windows.Forms.Form)Form).DialogResult = DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                // Exceptions are shown and the dialog stays open.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Result = null;
            (Form as FormManualSetup).DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// The combos bind to Value and Text by property name, so renaming these breaks the
        /// binding.
        /// </summary>
        private class DiameterItem
        {
            public double Value { get; set; }
            public string Text { get; set; } = "";
            /// <summary>
            /// Text comes from a length UnitConverter using Param.Unite, while Value stays the raw
            /// number.
            /// </summary>
            public DiameterItem(double value)
            {
                Value = value;
                UnitConverter converter;

                converter = new UnitConverter();
                converter.SP_Unite = Param.Unite;
                converter.SP_Type = MeasurementType.Length;

                Text = converter.SetVal(Value);
            }

            public DiameterItem() { }
        }
    }

    /// <summary>
    /// Carries the three diameters, 0.0 meaning none, into the constructor as a previous setup and
    /// out through Result.
    /// </summary>
    [Serializable]
    public class ManualSetupResult
    {
        public ManualSetupResult() { }

        public ManualSetupResult(double diamT2, double diamT3, double diamT4)
        {
            DiameterT2 = diamT2;
            DiameterT3 = diamT3;
            DiameterT4 = diamT4;
        }

        public double DiameterT2 { get; set; }
        public double DiameterT3 { get; set; }
        public double DiameterT4 { get; set; }
    }

}
