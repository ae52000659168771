/*
 * Binds an ElrarelFileExportOptions instance to the controls on this user control through the
 * bsElrarelFileOptions binding source, and raises PropertyChanged when a different instance is
 * assigned. The constructor fills the extension and export-file combo boxes from their GetAll
 * collections, selects each first entry, and starts with a fresh default options object. Disabling
 * cboTypeExp resets its value to 0.
 */
using System;
using System.ComponentModel;
using ValvoNia.Cad.Elrarel.Export;
using System.Windows.Forms;

namespace ValvoNia.UI.Cad.Controls.Elrarel
{
    public partial class ElrarelFileExportOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Non-null after construction, but can become null if a caller assigns null to Options.
        /// </summary>
        private ElrarelFileExportOptions _Options;
        private PropertyChangedEventHandler PropertyChangedEvent;

        /// <summary>
        /// Hidden from the designer so that forms hosting this control never serialize an options
        /// instance into their generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElrarelFileExportOptions Options
        {
            get
            {
                return _Options;
            }
            set
            {
                // Assigning the same instance again neither rebinds nor raises PropertyChanged.
                if (!ReferenceEquals(_Options, value))
                {
                    _Options = value;
                    if (value is object)
                    {
                        bsElrarelFileOptions.DataSource = value;
                    }
                    else
                    {
                        // A Type as DataSource keeps the binding schema, so bound controls stay
                        // attached while no instance is shown.
                        bsElrarelFileOptions.DataSource = typeof(ElrarelFileExportOptions);
                    }

                    InvokePropertyChanged("Flanie");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var handler = PropertyChangedEvent;
                // Lock-free update: if another thread changed the delegate between the read and
                // CompareExchange, the loop retries with the newer value.
                while (true)
                {
                    var handler2 = handler;
                    var value2 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, value2, handler2);
                    if (handler == handler2)
                    {
                        break;
                    }
                }
            }

            remove
            {
                var handler = PropertyChangedEvent;
                while (true)
                {
                    var handler2 = handler;
                    var value2 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, value2, handler2);
                    if (handler == handler2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void InvokePropertyChanged(string propertyName)
        {
            if (PropertyChangedEvent is not null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components is not null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        public ElrarelFileExportOptionsControl()
        {
            ExtensionCollection ecoll;
            ExportFileCollection fecoll;
            InitializeComponent();
            // Both collections must hold at least one item, or the [0] index throws during
            // construction.
            ecoll = ExtensionCollection.GetAll();
            bsExtension.DataSource = ecoll;
            cboExtensionTypes.SelectedItem = ecoll[0];
            fecoll = ExportFileCollection.GetAll();
            bsExportFile.DataSource = fecoll;
            cboTypeExp.SelectedItem = fecoll[0];
            _Options = new ElrarelFileExportOptions();
            bsElrarelFileOptions.DataSource = _Options;
            // Subscribed after the initial selection, so setting up the combo box does not trigger
            // the handler.
            cboTypeExp.EnabledChanged += Combobox_EnabledChanged;
        }

        private void Combobox_EnabledChanged(object sender, EventArgs e)
        {
            if (cboTypeExp.Enabled == false)
            {
                // Re-enabling the combo box leaves it at 0 rather than restoring the earlier
                // selection.
                cboTypeExp.SelectedValue = 0;
            }
        }
    }
}
