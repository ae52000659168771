/*
 * Holds a single Enabled flag that is true after construction; its setter calls OnPropertyChanged
 * only when the value actually changes.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvCutsExportOptions:DstvOptions
    {
        private bool _enabled;
        public bool Enabled
        {
            get { return _enabled; }
            set { if (_enabled != value) { _enabled = value; OnPropertyChanged("Enabled"); } }
        }
        public DstvCutsExportOptions() : base()
        {
            _enabled = true;
        }
    }
}
