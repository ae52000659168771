/*
 * Holds enumeration values as a sortable, bindable list of items, each with a fixed index and
 * source text plus an optional translation that notifies bound views when it changes.
 */
using ValvoNia.Base.Collections;
using System.ComponentModel;

namespace NormeLin
{
    public class ParamEnum : SortableBindingList<ParamEnumItem>
    {
        public ParamEnum()
            : base()
        {
        }
    }

    public class ParamEnumItem : INotifyPropertyChanged
    {
        private int _index = -1;
        private string _text;
        private string _tradText;

        public ParamEnumItem(int index, string text)
        {
            _index = index;
            _text = text;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Index { get { return _index; } }

        public string Text { get { return _text; } }

        public string TradText { 
            // Falls back to Text until a translation is assigned, and assigning null restores that
            // fallback.
            get { return (_tradText is null) ? _text : _tradText; } 
            set 
            { 
                // Compares against the stored field rather than the fallback, so assigning Text's
                // own string while no translation is set still raises the event.
                if(_tradText != value)
                {
                    _tradText = value;
                    OnPropertyChanged( "TradText");
                }
            } 
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
