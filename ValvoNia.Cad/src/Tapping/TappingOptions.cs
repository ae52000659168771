/*
 * Serializable list of tapping tools that also offers change notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Tapping
{
    [Serializable]
    public class TappingOptions : INotifyPropertyChanged
    {
        private List<TappingTool> tools;
        public event PropertyChangedEventHandler PropertyChanged;

        public List<TappingTool> Tools
        {
            get => this.tools;
            set => this.tools = value;
        }

        /// <summary>
        /// The list starts empty, so Tools is non-null unless a caller assigns null.
        /// </summary>
        public TappingOptions()
        {
            tools = new List<TappingTool>();
        }

        /// <summary>
        /// Raises PropertyChanged with the calling member's name, supplied through
        /// CallerMemberName.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
