/*
 * Holds the settings for a PLM export: a web API URL, a numeric precision, a length unit and a
 * switch between file mode and web mode. Every setter raises PropertyChanged so that bound form
 * controls refresh. The unit can be overridden by the global ValvoNia.Base.Param settings, as
 * UnitValue shows.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Garvefen
{
    [Serializable]
    public class ExportOptions:LinkOptions, INotifyPropertyChanged 
    {
        #region Fields
        private String url;
        private double precision;
        private Unite unit;
        private Boolean file;
        #endregion
        #region Properties
        public String Url
        { get { return url; } set { url = value; NotifyPropertyChanged("Url"); } }
        public Double Precision
        { get { return precision; } set { precision = value;NotifyPropertyChanged("Precision"); } }
        public Unite Unit
        { get { return unit; } set { unit = value; NotifyPropertyChanged("Unit"); } }
        /// <summary>
        /// When Param.UniteDefaut is true, the getter returns the global Param.Unite and the setter
        /// leaves unit unchanged, but it still raises the notification.
        /// </summary>
        public Int32 UnitValue
        {
            get { return ValvoNia.Base.Param.UniteDefaut ? (int)ValvoNia.Base.Param.Unite : (int)unit; }
            set { if (!ValvoNia.Base.Param.UniteDefaut) unit = (Unite)value; NotifyPropertyChanged("UnitValue"); }
        }

        /// <summary>
        /// Web is derived from file, so both names are raised; the form binds the URL box's Enabled
        /// to Web.
        /// </summary>
        public Boolean File
        { get { return @file; } set { file = value; NotifyPropertyChanged("File"); NotifyPropertyChanged("Web"); } }
        public Boolean Web
        {
            get { return !file; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Precision starts at 3, and the unit starts from the global Param.Unite.
        /// </summary>
        public ExportOptions()
        {
            url = "http://localhost:8081/Plm/v2";
            precision = 3;
            unit = ValvoNia.Base.Param.Unite;
        }
        #endregion
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Methodes
        private void NotifyPropertyChanged(String propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
