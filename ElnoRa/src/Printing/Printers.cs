/*
 * Builds a read-only list of Printer objects for every installed printer that can be opened, with
 * lookups by name or default flag. GetPrinters resolves each installed name to a PrintQueue on its
 * named server or the local print server. The static GetPrinter rebuilds the list on every call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Printing;
using System.Text.RegularExpressions;

namespace ElnoRa.Printing {
    public class Printers : ReadOnlyCollection<Printer> {
        public Printers ( IList<Printer> list ) : base ( list ) {
        }

        public Printer GetDefault () {
            foreach ( var printer in this ) {
                if ( printer.IsDefaultPrinter ) {
                    return printer;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match on Name. The first hit wins, and null is returned
        /// when none matches.
        /// </summary>
        public Printer GetByPrinterName ( string printerName ) {
            foreach ( var printer in this ) {
                if ( printer.Name == printerName ) {
                    return printer;
                }
            }
            return null;
        }

        /// <summary>
        /// The name lookup comes first. Only when it fails and defaultPrinter is true does it fall
        /// back to the default printer; an unknown name with defaultPrinter false gives null.
        /// </summary>
        public static Printer GetPrinter ( string printerName, bool defaultPrinter = false ) {
            var printers = GetPrinters ();
            Printer val;
            if ( ( val = printers.GetByPrinterName ( printerName ) ) != null ) {
                return val;
            }
            if ( !defaultPrinter ) {
                return null;
            }
            if ( ( val = printers.GetDefault () ) != null ) {
                return val;
            }
            return null;
        }

        public static Printers GetPrinters () {
            var list = new List<Printer> ();
            using ( var defaultPrintServer = new LocalPrintServer () ) {
                foreach ( string name in PrinterSettings.InstalledPrinters ) {
                    // Any failure opening the queue or building the Printer is swallowed, leaving
                    // only that name out of the list.
                    try {
                        // Matches names of the form "\\server\queue" with no further backslashes.
                        // For "\\srv\lab", server is "srv" and queue is "lab", while a plain local
                        // name fails and goes to the local server.
                        var match = Regex.Match ( name, "^(\\\\\\\\(?<server>[^\\\\]+)\\\\)(?<queue>[^\\\\]+)$" );
                        PrintQueue quque = match.Success
                            ? new PrintServer ( match.Groups["server"].Value ).GetPrintQueue ( match.Groups["queue"].Value )
                            : defaultPrintServer.GetPrintQueue ( name );
                        var printer = new Printer ( quque, name );
                        list.Add ( printer );
                    }
                    catch {  }
                }
            }
            return new Printers ( list );
        }
    }
}
