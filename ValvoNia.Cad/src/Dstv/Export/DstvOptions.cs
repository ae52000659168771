/*
 * Base for the export option sets: it raises PropertyChanged, and OnPropertyChanged takes the
 * calling member's name when a setter passes none.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    public abstract class DstvOptions : System.ComponentModel.INotifyPropertyChanged
    {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
