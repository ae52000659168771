/*
 * Presents eight drop-down lists, four for structure rows and four for comment rows, whose
 * selected Id values are bound two-way to the id fields of a DstvHeaderExportOptions instance. The
 * constructor fills every list from one shared option collection per kind and preselects the first
 * entry. Only after that does it create the options object and bind it. Replacing Options later
 * rebinds the same binding source and raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.UI;
using ValvoNia.Cad.Dstv.Export;

namespace ElnoRa.Data.Cad.Dstv.Export
{
    public partial class DstvHeaderExportOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Backing field for the Options property
        /// </summary>
        private DstvHeaderExportOptions _Options;

        /// <summary>
        /// Backing field for PropertyChanged<see cref="PropertyChanged"/>
        /// </summary>
        private PropertyChangedEventHandler _PropertyChanged;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a <see cref="DstvHeaderExportOptions"/> that configures the output of the exporter
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DstvHeaderExportOptions Options
        {
            get { return _Options; }
            set
            {
                // Assigning the instance that is already held does nothing, so there is no rebind
                // and no event.
                if (_Options != value)
                {
                    _Options = value;
                    // On null the binding source falls back to the type, so the lists keep their
                    // bindings but have no object to read from or write to.
                    bsDstvHeaderOptions.DataSource = value is null ? typeof(DstvHeaderExportOptions) : value;
                    // Raised after the rebind, so listeners already see the lists bound to the new
                    // instance.
                    _OnPropertyChanged(nameof(Options));
                }
            }
        }


        #endregion

        #region Events

        /// <summary>
        /// <see cref="PropertyChangedEventHandler"/> for the <see cref="INotifyPropertyChanged"/> interface
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler originalValue;
                PropertyChangedEventHandler comparrandHndlr = _PropertyChanged;
                // Lock-free subscribe: read the current delegate and build the combined one. Swap
                // it in only if the field still holds what was read, and retry otherwise, so
                // concurrent subscriptions are not lost.
                do
                {
                    originalValue = comparrandHndlr;
                    comparrandHndlr = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, (PropertyChangedEventHandler)Delegate.Combine(originalValue, value), originalValue);
                } while (comparrandHndlr != originalValue);
            }

            remove
            {
                PropertyChangedEventHandler originalValue;
                PropertyChangedEventHandler comparrandHndlr = _PropertyChanged;

                // Same retry loop as add. When the handler is not in the list, Delegate.Remove
                // returns the list unchanged and the loop ends after one pass.
                do
                {
                    originalValue = comparrandHndlr;
                    comparrandHndlr = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, (PropertyChangedEventHandler)Delegate.Remove(originalValue, value), originalValue);
                } while (comparrandHndlr != originalValue);
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// <see cref="UserControl"/> constructor
        /// </summary>
        public DstvHeaderExportOptionsControl()
        {
            InitializeComponent();

            // One collection per kind is shared by all four lists of that kind. Index 0 is read
            // below, so each collection is assumed to hold at least one entry.
            HeaderStructureOptionCollection AllStructureOptions = HeaderStructureOptionCollection.GetAll();
            HeaderCommentOptionCollection AllCommentOptions = HeaderCommentOptionCollection.GetAll();

            bsStructure1.DataSource = AllStructureOptions;
            bsStructure2.DataSource = AllStructureOptions;
            bsStructure3.DataSource = AllStructureOptions;
            bsStructure4.DataSource = AllStructureOptions;

            bsComment1.DataSource = AllCommentOptions;
            bsComment2.DataSource = AllCommentOptions;
            bsComment3.DataSource = AllCommentOptions;
            bsComment4.DataSource = AllCommentOptions;

            this.cboHeaderRow1.SelectedItem = AllStructureOptions[0];
            this.cboHeaderRow2.SelectedItem = AllStructureOptions[0];
            this.cboHeaderRow3.SelectedItem = AllStructureOptions[0];
            this.cboHeaderRow4.SelectedItem = AllStructureOptions[0];

            this.cboComment1.SelectedItem = AllCommentOptions[0];
            this.cboComment2.SelectedItem = AllCommentOptions[0];
            this.cboComment3.SelectedItem = AllCommentOptions[0];
            this.cboComment4.SelectedItem = AllCommentOptions[0];

            // Writes the backing field rather than the property, so no PropertyChanged is raised
            // while the control is still being constructed.
            _Options = new DstvHeaderExportOptions();

            bsDstvHeaderOptions.DataSource = Options;
        }


        #region INotifyPropertyChanged

        ///<summary>
        ///Raises the INotifyPropertyChanged.PropertyChanged<see cref="PropertyChanged"/> event
        ///</summary>
        private void _OnPropertyChanged(string propName)
        {
            // Raises the event only when at least one handler is subscribed.
            if (_PropertyChanged != null)
                _PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
        #endregion

        #endregion
    }
}
