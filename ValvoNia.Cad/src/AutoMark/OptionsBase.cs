/*
 * Gives the option classes a shared PropertyChanged event. OnPropertyChanged uses the calling
 * member's name by default and raises nothing when no one is subscribed.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValvoNia.Cad.AutoMark
{
    public abstract class OptionsBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new(propertyName));
            }
        }
    }
}
