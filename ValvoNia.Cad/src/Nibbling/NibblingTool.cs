/*
 * Holds a nibbling tool's diameter, length and width as doubles and raises PropertyChanged after
 * each setter stores its new value, so bound views can refresh.
 */
using System.ComponentModel;
using ValvoNia.Cad.Macro;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Nibbling
{
    [System.Serializable]
    public class NibblingTool : INotifyPropertyChanged
    {
        private double diameter;
        private double length;
        private double width;

        public double Diameter
        {
            get => diameter;
            set
            {
                diameter = value;
                // The explicit argument overrides CallerMemberName, so listeners receive whatever
                // name CodeObf.CGF180 returns, and the event fires even when the value is
                // unchanged.
                OnPropertyChanged(CodeObf.CGF180());
            }
        }

        public double Length
        {
            get => length;
            set
            {
                length = value; 
                OnPropertyChanged(CodeObf.CGF181());
            }
        }

        public double Width
        {
            get => width;
            set
            {
                width = value;
                OnPropertyChanged(CodeObf.CGF182());
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional invoke skips raising when nothing is subscribed, and a call without
        /// an argument reports the calling member's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
