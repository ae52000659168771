/*
 * Holds an index and text that are fixed at construction, plus an optional translated text that
 * falls back to the plain text while unset. Setting a new translated text raises PropertyChanged
 * so bound views can refresh.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace ValvoNia.Base.Collections
{
    [DebuggerDisplay("{this.Text}")]
    public class DrawingStatusType : INotifyPropertyChanged
    {
        private int index;
        private string text;
        private string tradtext;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Index
        {
            get
            {
                return index;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        public string TradText
        {
            get
            {
                // Until a translation is assigned, or after it is set back to null, the
                // untranslated text is shown instead.
                if (tradtext != null)
                    return tradtext;
                return text;
            }
            set
            {
                // Assigning the same string again raises no event.
                if (tradtext != value)
                {
                    tradtext = value;
                    OnPropertyChanged("TradText");
                }
            }
        }

        /// <summary>
        /// Leaves index at 0 and text null; only the translated text can be set afterwards.
        /// </summary>
        public DrawingStatusType()
        {

        }

        public DrawingStatusType(int index, string text)
        {
            this.text = text;
            this.index = index;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
