/*
 * Abstract base for workshop filters that raises PropertyChanged for its subclasses. The
 * XmlInclude attributes let XmlSerializer handle the status and project filter subclasses through
 * this base type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    [Serializable]
    [XmlInclude(typeof(WorkshopStatusFilter))]
    [XmlInclude(typeof(WorkshopProjectFilter))]
    public abstract class WorkshopFilter : INotifyPropertyChanged
    {
        #region IMPLEMENTATION OF INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no name is passed, CallerMemberName supplies the calling property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }

}
