/*
 * Holds the nesting import options, namely the unit and whether the error log is shown. It raises
 * PropertyChanged only when either value actually changes.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Stock.NestingImport
{
    [Serializable()]
    public class ImportOptions : LinkImportFilesOptions, INotifyPropertyChanged
    {
        #region properties
        /// <summary>
        /// Reports that imported files cannot be deleted under these options.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;
        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public ValvoNia.Base.Enums.Unite Unit
        {
            get { return unit; }
            set
            {
                // An equal value is ignored, so assigning the current unit raises no event.
                if (unit != value)
                {
                    unit = value;
                    this.OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the show error log.
        /// </summary>
        public bool ShowErrorLog
        {
            get { return showErrorLog; }
            set
            {
                if (showErrorLog != value)
                {
                    showErrorLog = value;
                    this.OnPropertyChanged();
                }
            }
        }
        #endregion

        #region fields
        /// <summary>
        /// New options take the global unit from Param at construction time.
        /// </summary>
        ValvoNia.Base.Enums.Unite unit = Param.Unite;
        bool showErrorLog;
        #endregion

        #region methods
        /// <summary>
        /// The event's backing field is excluded from serialization, so subscribers are not
        /// serialized with the options.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the calling property's name; with no subscribers, nothing
            // is raised.
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
