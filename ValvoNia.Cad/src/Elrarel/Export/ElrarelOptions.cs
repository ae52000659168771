using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Elrarel.Export
{
    /// <summary>
    /// This class contains export options shared by its children
    /// </summary>
    public abstract class ElrarelOptions : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The property name defaults to the calling member's name, so a setter can call this with
        /// no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
