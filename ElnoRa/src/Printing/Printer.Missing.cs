using System.Drawing.Printing;
using System.Printing;

namespace ElnoRa.Printing
{
    /// <summary>
    /// Written piece (in no part; written from Printers, which builds one per installed printer, and from 085's shipping
    /// screen, which prints a package label on one): an installed printer, its print queue and the settings that print
    /// to it.
    /// </summary>
    public class Printer
    {
        public Printer(PrintQueue queue, string name)
        {
            Queue = queue;
            Name = name;
            PrinterSettings = new PrinterSettings { PrinterName = name };
        }

        public string Name { get; }

        public PrintQueue Queue { get; }

        public PrinterSettings PrinterSettings { get; }

        public bool IsDefaultPrinter => PrinterSettings.IsDefaultPrinter;
    }
}
