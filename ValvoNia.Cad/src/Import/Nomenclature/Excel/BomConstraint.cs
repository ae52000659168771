/*
 * Holds a text value together with an integer column number, and tells listeners through
 * INotifyPropertyChanged whenever either value is set through its property.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Import.Nomenclature.Excel
{
    public class BomConstraint : INotifyPropertyChanged    
    {
        protected string textConstraint;
        public  string TextConstraint {
            get { return textConstraint; }

            set
            {
                // The event is raised on every assignment, even when the new value equals the old
                // one.
                textConstraint = value;
                OnPropertyChanged("TextConstraint");
            }
        }
        protected int columnConstraint;
        public  int ColumnConstraint
        {
            get { return columnConstraint; }

            set
            {
                columnConstraint = value;
                OnPropertyChanged("ColumnConstraint");
            }
        }
        public BomConstraint()
        {

        }
        /// <summary>
        /// Writes the fields directly rather than through the properties, so no PropertyChanged
        /// event is raised while the object is being built.
        /// </summary>
        public BomConstraint(string textConstraint,int columnConstraint)
        {
            this.textConstraint = textConstraint;
            this.columnConstraint = columnConstraint;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Запуск события OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">Имя свойства</param> 
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event is null, so this check skips the call.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
