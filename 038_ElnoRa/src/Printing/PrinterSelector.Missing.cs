using System.Drawing.Printing;
using System.Windows.Forms;

namespace ElnoRa.Printing
{
    /// <summary>
    /// Written piece (in no part; written from its callers, 085's module options screen): a drop-down of the printers
    /// installed on this machine. LoadPrinter fills it, and selects the system's default printer when DefaultPrinter is
    /// set; SelectedPrinterName reads the chosen printer and selects a printer by name (a name not in the list leaves the
    /// selection as it is).
    /// </summary>
    public class PrinterSelector : UserControl
    {
        private readonly ComboBox cbPrinters;

        public PrinterSelector()
        {
            cbPrinters = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cbPrinters);
        }

        /// <summary>Select the system's default printer when the list is loaded.</summary>
        public bool DefaultPrinter { get; set; }

        public string SelectedPrinterName
        {
            get { return cbPrinters.SelectedItem as string; }
            set
            {
                int index = value == null ? -1 : cbPrinters.Items.IndexOf(value);
                if (index >= 0)
                    cbPrinters.SelectedIndex = index;
            }
        }

        public void LoadPrinter()
        {
            cbPrinters.Items.Clear();
            foreach (string name in PrinterSettings.InstalledPrinters)
                cbPrinters.Items.Add(name);
            if (DefaultPrinter)
                SelectedPrinterName = new PrinterSettings().PrinterName;
        }
    }
}
