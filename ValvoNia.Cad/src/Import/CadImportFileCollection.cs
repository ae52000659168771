/*
 * Keeps the bound list of imported files and raises PropertyChanged when the whole list is
 * replaced, while the BindingList reports changes inside the list itself. Disposing the collection
 * disposes each file but leaves the files in the list.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Import {
    public class CadImportFileCollection : INotifyPropertyChanged, System.IDisposable {
        private BindingList<CadImportFile> files;

        public BindingList<CadImportFile> Files
        {
            get { return this.files; }
            set {
                this.files = value;
                this.OnPropertyChanged(jm.fwd(0x2CCD));
            }
        }

        public CadImportFileCollection() {
            this.files = new BindingList<CadImportFile>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            if(this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void Dispose() {
            // Only the files in the current list are disposed, so files from a list that was
            // replaced earlier are not reached here.
            foreach(var part in this.files) {
                part.Dispose();
            }
        }
    }
}
