/*
 * Holds one exclusion entry, a text and an integer position, and raises PropertyChanged whenever
 * either property is set to a different value, so bound views can refresh.
 */
using System.ComponentModel;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public class Exclusions : System.ComponentModel.INotifyPropertyChanged
    {
        private string texte;
        private int position;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Texte
        {
            get { return this.texte; }

            set
            {
                // Setting the same value raises no event, so bindings are not refreshed for
                // nothing.
                if (texte != value)
                {
                    texte = value;
                    OnPropertyChanged("Texte");
                }
            }
        }

        public int Position
        {
            get { return position; }
            set
            {
                if (position != value)
                {
                    position = value;
                    OnPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// The fields are assigned directly rather than through the properties, so building an
        /// entry raises no PropertyChanged.
        /// </summary>
        public Exclusions(string texte, int position)
        {
            this.texte = texte;
            this.position = position;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null while no handler is subscribed, so it is only invoked when a
            // listener exists.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
