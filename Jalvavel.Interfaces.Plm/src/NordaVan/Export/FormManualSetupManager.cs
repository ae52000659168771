/*
 * Lets the user assign up to three drilling diameters from a list to tools T2, T3 and T4, and
 * returns the choice as a ManualSetupResult. The constructor fills a list view with each positive
 * diameter and binds three combo boxes, each to its own list headed by a blank entry of value 0.
 * It then preselects any earlier setup and colours the list once. From then on, each selection
 * change re-runs Verification, which colours each list entry by whether a tool covers it. OK
 * validates the three picks and stores Result and sets DialogResult.OK only when they pass; Cancel
 * sets Result to null and a value of 0 means no tool assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm;
using Jalvavel.Forms;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;

namespace  Jalvavel.Interfaces.Plm.NordaVan.Export
{
    /// <summary>
    /// Represents the Form to assign the drilling diameters to the tools manually.
    /// </summary>
    public sealed class FormManualSetupManager : FormBaseDialogManager<FormManualSetup>
    {
        /// <summary>
        /// Gets the result of the manual setup.
        /// </summary>
        /// <value>The result of the manual setup.</value>
		public ManualSetupResult Result { get; private set; }

        /// <summary>
        /// Each combo box gets its own list because WinForms controls bound to one data source on
        /// the same form share a binding position, so a choice in one box would move the others.
        /// </summary>
        List<DiameterItem> tools2 = new List<DiameterItem>();
        List<DiameterItem> tools3 = new List<DiameterItem>();
        List<DiameterItem> tools4 = new List<DiameterItem>();
	
		/// <summary>
        /// Initializes a new instance of the <see cref="M:FormManualSetupManager"/> class.
        /// </summary>
        /// <param name="diametres">The list of diameters.</param>
        /// <param name="manualSetup">The manual setup.</param>
		public FormManualSetupManager(List<double> diametres, ManualSetupResult manualSetup) : base()
        {
            // One shared blank item of value 0 heads every list at index 0; 0 stands for an
            // unassigned tool in Verification and in the OK checks.
            DiameterItem blank = new DiameterItem();
            blank.Value = 0.0;
            blank.Text = "";
            tools2.Add(blank);
            tools3.Add(blank);
            tools4.Add(blank);

            foreach (double diametre in diametres)
            {
                // Zero and negative diameters are skipped, so 0 can only ever mean the blank
                // entry.
                if (diametre > 0)
                {
                    tools2.Add(new DiameterItem(diametre));
                    tools3.Add(new DiameterItem(diametre));
                    tools4.Add(new DiameterItem(diametre));
                    // The item text is the raw double, not the unit-formatted text. Verification
                    // reads the diameter back from Tag, not from the text.
                    ListViewItem item = new ListViewItem(diametre.ToString());
                    item.Tag = diametre;

                    Form.lvDiameters.Items.Add(item);
                    // Colours start neutral; Verification sets the background right after the
                    // boxes are filled.
                    item.SubItems[0].ForeColor = System.Drawing.Color.Black;
                    item.SubItems[0].BackColor = System.Drawing.Color.White;
                }
            }

            Form.spComboBoxT2.DataSource = tools2;
            Form.spComboBoxT3.DataSource = tools3;
            Form.spComboBoxT4.DataSource = tools4;

            Form.spComboBoxT2.ValueMember = "Value";
            Form.spComboBoxT3.ValueMember = "Value";
            Form.spComboBoxT4.ValueMember = "Value";

            Form.spComboBoxT2.DisplayMember = "Text";
            Form.spComboBoxT3.DisplayMember = "Text";
            Form.spComboBoxT4.DisplayMember = "Text";

            if (manualSetup != null)
            {
                // SelectedValue is matched against each item's Value; a stored diameter that is
                // not in the list leaves the box with no selected item, for example an earlier T3
                // of 8 when 8 is no longer offered.
                Form.spComboBoxT2.SelectedValue = manualSetup.DiameterT2;
                Form.spComboBoxT3.SelectedValue = manualSetup.DiameterT3;
                Form.spComboBoxT4.SelectedValue = manualSetup.DiameterT4;
                // Falling back to the blank entry ensures every box has a selected item, since
                // Verification and the OK checks cast SelectedItem and read its Value.
                if (Form.spComboBoxT2.SelectedItem == null) Form.spComboBoxT2.SelectedItem = tools2[0];
                if (Form.spComboBoxT3.SelectedItem == null) Form.spComboBoxT3.SelectedItem = tools3[0];
                if (Form.spComboBoxT4.SelectedItem == null) Form.spComboBoxT4.SelectedItem = tools4[0];

                // The labels show the earlier values as given, even when a value was not found and
                // its box fell back to blank.
                Form.lblTool2.Text = manualSetup.DiameterT2.ToString();
                Form.lblTool3.Text = manualSetup.DiameterT3.ToString();
                Form.lblTool4.Text = manualSetup.DiameterT4.ToString();
            }
            else
            {
                Form.spComboBoxT2.SelectedItem = tools2[0];
                Form.spComboBoxT3.SelectedItem = tools3[0];
                Form.spComboBoxT4.SelectedItem = tools4[0];
            }
            // Handlers are attached only after every box holds a selection, because a change fired
            // while a box still had no selected item would make Verification dereference null.
            Form.spComboBoxT2.SelectedValueChanged += new EventHandler(spComboBox_SelectedValueChanged);
            Form.spComboBoxT3.SelectedValueChanged += new EventHandler(spComboBox_SelectedValueChanged);
            Form.spComboBoxT4.SelectedValueChanged += new EventHandler(spComboBox_SelectedValueChanged);
            // Colours the list for the initial selections, since no change event has fired yet.
            Verification();
        }

        /// <summary>
        /// Base subscriptions run first, then the button handlers; UnhandleEvents removes the same
        /// handlers, which works because delegates to the same method and target compare equal.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCancel.Click += new EventHandler(btnCancel_Click);
            Form.btnOK.Click += new EventHandler(btnOK_Click);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
            Form.btnOK.Click -= new EventHandler(btnOK_Click);
        }

        /// <summary>
        /// Colours each listed diameter green when any tool is set to it; otherwise red or orange
        /// depending on list size and whether all three tools are assigned.
        /// </summary>
        private void Verification()
        {
            bool better = false;
            double diametre = 0.0;
            foreach (ListViewItem item in Form.lvDiameters.Items)
            {
                better = false;
                // Every Tag was set to a double in the constructor, so the unboxing cast holds for
                // all items.
                diametre = (double)item.Tag;

                // Exact double comparison is enough because the list items and the combo values
                // come from the same input doubles.
                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == diametre)
                {
                    item.SubItems[0].BackColor = System.Drawing.Color.LimeGreen;
                    continue;
                }
                if (((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == diametre)
                {
                    item.SubItems[0].BackColor = System.Drawing.Color.LimeGreen;
                    continue;
                }
                if (((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == diametre)
                {
                    item.SubItems[0].BackColor = System.Drawing.Color.LimeGreen;
                    continue;
                }

                if (better == false)
                {
                    // With three diameters or fewer the three tools could cover them all, so any
                    // uncovered diameter is red.
                    if (Form.lvDiameters.Items.Count <= 3)
                    {
                        item.SubItems[0].BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        // With more than three diameters, an uncovered one is red while some tool
                        // is still blank. It turns orange once all three tools are assigned and it
                        // cannot be covered: with 5 diameters and 3 distinct picks, the other 2
                        // turn orange.
                        if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == 0 || 
                            ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == 0 || 
                            ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == 0)
                        {
                            item.SubItems[0].BackColor = System.Drawing.Color.Red;
                            continue;
                        }
                        if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value != 0 &&
                            ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value != 0 &&
                            ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value != 0)
                        {
                            item.SubItems[0].BackColor = System.Drawing.Color.Orange;
                            continue;
                        }
                    }
                }
            }
        }

        private void spComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            string text = ((ValvoNia.UI.SpComboBox)sender).SelectedItem.ToString();
            // Recolours the whole list after any of the three boxes changes.
            Verification();
        }

        #region Events
        /// <summary>
        /// Accepts the picks only if they pass two checks; a failed check returns silently, leaving
        /// the dialog open and Result unchanged.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Counts how many of the three tools are left blank, from 0 to 3.
                int items = 0;
                // start Form Checks
                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == 0)
                {
                    items++;
                }
                if (((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == 0)
                {
                    items++;
                }
                if (((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == 0)
                {
                    items++;
                }
                // Two equal picks are rejected unless at least two tools are blank, so two blanks
                // may match each other but a real diameter may not be used twice.
                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value ||
                    ((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value ||
                    ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value)
                {
                    if (items < 2)
                    {
                        return;
                    }
                }
                if (((DiameterItem)Form.spComboBoxT2.SelectedItem).Value == 0 ||
                    ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value == 0 ||
                    ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value == 0)
                {
                    // tools4 holds the blank plus n diameters, so 4 - Count equals 3 - n blanks
                    // required. With n = 2 exactly one tool must be blank; with n = 0 all three
                    // must be. With n of 3 or more, any blank fails.
                    if (items != 4 - tools4.Count)
                    {
                        return;
                    }
                }
                // end Form Checks;

                Result = new ManualSetupResult(
                    ((DiameterItem)Form.spComboBoxT2.SelectedItem).Value,
                    ((DiameterItem)Form.spComboBoxT3.SelectedItem).Value,
                    ((DiameterItem)Form.spComboBoxT4.SelectedItem).Value);

                // Setting DialogResult closes the dialog when it is shown modally.
                Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any exception is passed to ElnoRa.MessageBox.Show and the dialog stays open.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves no result, so a caller reading Result gets null.
            Result = null;
            Form.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// Represents a diameter.
        /// </summary>
        private class DiameterItem
        {
            /// <summary>
            /// Gets or sets the value.
            /// </summary>
            /// <value>
            /// The value.
            /// </value>
            public double Value { get; set; }
            /// <summary>
            /// Gets or sets the text.
            /// </summary>
            /// <value>
            /// The text.
            /// </value>
            public string Text { get { return text; } set { text = value; } }
            /// <summary>
            /// Starts empty so the parameterless constructor yields the blank entry's empty text.
            /// </summary>
            string text = "";

            /// <summary>
            /// Gets the Value as a text with its standard unit.
            /// </summary>
            /// <param name="value">The value to convert.</param>
            public DiameterItem(double value)
            {
                // Builds the display text with the unit from Param.Unite; Value keeps the raw
                // diameter, so comparisons never depend on the formatted text.
                UnitConverter standardUnit = new UnitConverter();
                standardUnit.SP_Unite = Param.Unite;
                standardUnit.SP_Type = MeasurementType.None;

                Value = value;
		        Text = standardUnit.SetVal(Value);
            }
            /// <summary>
            /// Initializes a new instance of the <see cref="DiameterItem"/> class.
            /// </summary>
            public DiameterItem()
            {
            }
        }
    }

    /// <summary>
    /// Represents the result manual setup.
    /// </summary>
    [Serializable]
    public class ManualSetupResult
    {
        /// <summary>
        /// Gets or sets the diameter of tool 2.
        /// </summary>
        /// <value>
        /// The diameter of tool 2.
        /// </value>
        public double DiameterT2 { get; set; }
        /// <summary>
        /// Gets or sets the diameter of tool 3.
        /// </summary>
        /// <value>
        /// The diameter of tool 3.
        /// </value>
        public double DiameterT3 { get; set; }
        /// <summary>
        /// Gets or sets the diameter of tool 4.
        /// </summary>
        /// <value>
        /// The diameter of tool 4.
        /// </value>
        public double DiameterT4 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="M:ManualSetupResult"/> class.
        /// </summary>
        public ManualSetupResult() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="M:ManualSetupResult"/> class.
        /// </summary>
        /// <param name="diamT2">The diam T2.</param>
        /// <param name="diamT3">The diam T3.</param>
        /// <param name="diamT4">The diam T4.</param>
        public ManualSetupResult(double diamT2, double diamT3, double diamT4)
        {
            DiameterT2 = diamT2;
            DiameterT3 = diamT3;
            DiameterT4 = diamT4;
        }
    }
}
