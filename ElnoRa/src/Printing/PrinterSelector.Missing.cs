using System;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Forms;

namespace ElnoRa.Printing
{
    /// <summary>
    /// Written piece (in no part; written from its callers, 085's module options screen): a drop-down of the printers
    /// installed on this machine. LoadPrinter fills it, and selects the system's default printer when DefaultPrinter is
    /// set; SelectedPrinterName reads the chosen printer and selects a printer by name (a name not in the list leaves the
    /// selection as it is). For 120's print preview, SelectedPrinter is the installed printer of the chosen name (its print
    /// queue), SelectedPrinterChanged tells of a new choice, and OpenCurrentPrinterProperties lets the user set that printer's
    /// orientation and copies, which go to its queue's user print ticket, then tells of it through CurrentPropertiesChanged.
    /// </summary>
    public class PrinterSelector : UserControl
    {
        private readonly ComboBox cbPrinters;

        public PrinterSelector()
        {
            cbPrinters = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cbPrinters);
            cbPrinters.SelectedIndexChanged += (sender, e) =>
            {
                selectedPrinter = null;
                SelectedPrinterChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        private Printer selectedPrinter;

        public event EventHandler SelectedPrinterChanged;

        public event EventHandler CurrentPropertiesChanged;

        /// <summary>The installed printer of the chosen name; null when nothing is chosen or the printer is gone.</summary>
        public Printer SelectedPrinter
        {
            get
            {
                if (selectedPrinter == null && SelectedPrinterName != null)
                    selectedPrinter = Printers.GetPrinter(SelectedPrinterName);
                return selectedPrinter;
            }
        }

        /// <summary>Shows the printer dialog for the chosen printer; on OK its orientation and copies go to the queue's user print ticket.</summary>
        public void OpenCurrentPrinterProperties()
        {
            Printer printer = SelectedPrinter;
            if (printer == null)
                return;
            using (var dialog = new PrintDialog { PrinterSettings = printer.PrinterSettings, AllowSomePages = false })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                PrintTicket ticket = printer.Queue.UserPrintTicket;
                ticket.PageOrientation = dialog.PrinterSettings.DefaultPageSettings.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                ticket.CopyCount = dialog.PrinterSettings.Copies;
                printer.Queue.UserPrintTicket = ticket;
            }
            CurrentPropertiesChanged?.Invoke(this, EventArgs.Empty);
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
