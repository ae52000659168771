/*
 * Print preview dialog whose controls (printer group, margin inputs, XPS viewer) are built by
 * InitializeComponent in the designer half; this half only constructs and disposes.
 */
using ElnoRa;
using ElnoRa.Printing;
using ElnoRa.DocViewer.XpsViewer;
using System.Printing;
using System.Windows.Xps.Packaging;
using System.IO.Packaging;
using System.Windows.Xps;
namespace Jalvavel.Forms.Printing
{
    public partial class FormPrintPreview : FormBaseDialog {
        public FormPrintPreview() {
            // Must run first, since every designer control field is null until it is created here.
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            // The container is released only on explicit disposal and only if it was ever
            // assigned.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
    }
}
