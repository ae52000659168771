/*
 * Extends a hash set of import errors so that adding or removing through this type raises
 * PropertyChanged, which lets bound views refresh. Add and Remove hide the base methods rather
 * than override them, so calls made through a HashSet reference raise no event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Import {
    // https://stackoverflow.com/questions/9818274/raise-notifypropertychanged-when-adding-an-instance-to-a-hashset-or-collection
    public class CadImportErrorHashSet : HashSet<CadImportError>, INotifyPropertyChanged {
        public new void Add(CadImportError item) {
            base.Add(item);
            // The event fires even when the item was already present and nothing was added.
            this.OnPropertyChanged(jm.fwd(0x2C93));
        }

        public new bool Remove(CadImportError item) {
            bool returnValue = base.Remove(item);
            this.OnPropertyChanged(jm.fwd(0x2CB8));
            return returnValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            if(this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
