/*
 * Raises PropertyChanged through OnPropertyChanged, which fills in the calling member's name when
 * no name is passed, so derived property setters can notify bound listeners.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.NCX.Import
{
    public class NcxImportOptions : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
