// The weld-symbol viewer control (in no part), written from its callers: 085's welding form shows the selected weld through it and its manager WeldSymbolViewerManager draws on the control it is given.
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin.Plm.AssemblyWeld;

namespace Jalvavel.Forms.Plm.ProjectManager.Welding
{
    public class WeldSymbolViewer : UserControl
    {
        private readonly WeldSymbolViewerManager manager;

        public WeldSymbolViewer()
        {
            this.manager = new WeldSymbolViewerManager(this);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWeldDetails SelectedWeldingRow
        {
            get { return this.manager.SelectedWeldingRow; }
            set { this.manager.Compute(value); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.manager.Dispose();
            base.Dispose(disposing);
        }
    }
}
