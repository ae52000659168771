using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    /// <summary>
    /// Written piece (no part holds it): the editor of the erection-mark computation options that the erection-marks dialog
    /// (FormErectionMarksOptions) and the company options screen (FormErectionMarksCompanyOptions) show. One line per
    /// option of ErectionMarksComputationOptions: the north position, the mark location and symbol, the maximum length to
    /// the extremity and the maximum angle for a column. Each edit is written to ErectionMarksOptions at once; the options'
    /// XML text (ErectionMarksOptionsBindable, what the company row stores) follows, with ErectionMarksOptionsBindableChanged.
    /// </summary>
    public class ErectionMarksOptionsControl : SpUserControl
    {
        private readonly NumericUpDown nudNorthPosition = NewNumber(0, 360);
        private readonly ComboBox cboMarkLocation = NewCombo(typeof(ErectionMarkLocation));
        private readonly ComboBox cboMarkSymbol = NewCombo(typeof(ErectionMarkSymbol));
        private readonly NumericUpDown nudMaxLengthToExtremity = NewNumber(0, 1000000);
        private readonly NumericUpDown nudMaxAngleForColumn = NewNumber(0, 90);
        private ErectionMarksComputationOptions options;
        private bool filling;

        /// <summary>Raised when the options' XML text changes (a binding on ErectionMarksOptionsBindable writes it back).</summary>
        public event EventHandler ErectionMarksOptionsBindableChanged;

        public ErectionMarksOptionsControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            AddLine(layout, nameof(ErectionMarksComputationOptions.NorthPosition), nudNorthPosition);
            AddLine(layout, nameof(ErectionMarksComputationOptions.MarkLocation), cboMarkLocation);
            AddLine(layout, nameof(ErectionMarksComputationOptions.MarkSymbol), cboMarkSymbol);
            AddLine(layout, nameof(ErectionMarksComputationOptions.MaxLengthToExtremity), nudMaxLengthToExtremity);
            AddLine(layout, nameof(ErectionMarksComputationOptions.MaxAngleForColumn), nudMaxAngleForColumn);
            Controls.Add(layout);

            nudNorthPosition.ValueChanged += (s, e) => Edit(o => o.NorthPosition = (double)nudNorthPosition.Value);
            cboMarkLocation.SelectedIndexChanged += (s, e) => Edit(o => o.MarkLocation = (ErectionMarkLocation)((EnumLine)cboMarkLocation.SelectedItem).Value);
            cboMarkSymbol.SelectedIndexChanged += (s, e) => Edit(o => o.MarkSymbol = (ErectionMarkSymbol)((EnumLine)cboMarkSymbol.SelectedItem).Value);
            nudMaxLengthToExtremity.ValueChanged += (s, e) => Edit(o => o.MaxLengthToExtremity = (double)nudMaxLengthToExtremity.Value);
            nudMaxAngleForColumn.ValueChanged += (s, e) => Edit(o => o.MaxAngleForColumn = (double)nudMaxAngleForColumn.Value);

            Options = new ErectionMarksComputationOptions();
        }

        /// <summary>The options edited; the dialog hands the company's and reads them back. Null is kept (the company screen then refuses to save).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ErectionMarksComputationOptions ErectionMarksOptions
        {
            get { return options; }
            set
            {
                Options = value;
                ErectionMarksOptionsBindableChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The options as the XML text the company row stores (CPY_POSMARK_OPT); a text that is no such XML gives the default options.</summary>
        [Bindable(true)]
        public string ErectionMarksOptionsBindable
        {
            get { return options == null ? null : ErectionMarksComputationOptions.Serialize(options); }
            set
            {
                var read = ErectionMarksComputationOptions.Deserialize(value as string);
                if (options == null || ErectionMarksComputationOptions.Serialize(options) != ErectionMarksComputationOptions.Serialize(read))
                    Options = read;
            }
        }

        private ErectionMarksComputationOptions Options
        {
            set
            {
                options = value;
                Fill();
            }
        }

        private void Fill()
        {
            filling = true;
            try
            {
                var shown = options ?? new ErectionMarksComputationOptions();
                nudNorthPosition.Value = Clamp(nudNorthPosition, shown.NorthPosition);
                cboMarkLocation.SelectedIndex = IndexOf(cboMarkLocation, (int)shown.MarkLocation);
                cboMarkSymbol.SelectedIndex = IndexOf(cboMarkSymbol, (int)shown.MarkSymbol);
                nudMaxLengthToExtremity.Value = Clamp(nudMaxLengthToExtremity, shown.MaxLengthToExtremity);
                nudMaxAngleForColumn.Value = Clamp(nudMaxAngleForColumn, shown.MaxAngleForColumn);
            }
            finally
            {
                filling = false;
            }
        }

        private void Edit(Action<ErectionMarksComputationOptions> set)
        {
            if (filling || options == null)
                return;
            set(options);
            ErectionMarksOptionsBindableChanged?.Invoke(this, EventArgs.Empty);
        }

        private static void AddLine(TableLayoutPanel layout, string name, Control input)
        {
            layout.Controls.Add(new Label { Text = Traduction.TradWord(name), AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(input);
        }

        private static NumericUpDown NewNumber(int minimum, int maximum)
        {
            return new NumericUpDown { Minimum = minimum, Maximum = maximum, DecimalPlaces = 2, Width = 120 };
        }

        private static ComboBox NewCombo(Type enumType)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            foreach (Enum value in Enum.GetValues(enumType))
                combo.Items.Add(new EnumLine(Convert.ToInt32(value), Traduction.TradWord(Traduction.GetTradEnumKeyWord(enumType, value))));
            return combo;
        }

        private static decimal Clamp(NumericUpDown input, double value)
        {
            return Math.Min(input.Maximum, Math.Max(input.Minimum, (decimal)value));
        }

        private static int IndexOf(ComboBox combo, int value)
        {
            for (int i = 0; i < combo.Items.Count; i++)
                if (((EnumLine)combo.Items[i]).Value == value)
                    return i;
            return -1;
        }

        private sealed class EnumLine
        {
            public EnumLine(int value, string text)
            {
                Value = value;
                Text = text;
            }

            public int Value { get; }

            public string Text { get; }

            public override string ToString() => Text;
        }
    }
}
