/*
 * Extends the WPF DocumentViewer so that, once its XAML is loaded, it applies a named style from
 * its own resources, and forwards the base class's master-page-number change as a public event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ElnoRa.Printing
{
    /// <summary>
    /// Logique d'interaction pour WpfDocumentViewer.xaml
    /// </summary>
    public partial class WpfDocumentViewer : System.Windows.Controls.DocumentViewer
    {
        #region Events

        public event EventHandler MasterPageNumberChanged;

        #endregion Events


        public WpfDocumentViewer()
            : base()
        {
            // This must run first, because the resources defined in the XAML only exist after it.
            InitializeComponent();

            // If the resource is missing or is not a Style, the inherited style is kept.
            System.Windows.Style MyStyle = this.Resources["invisibleScrollBarStyle"] as System.Windows.Style;
            if (MyStyle != null)
                this.Style = MyStyle;
        }

        protected override void OnMasterPageNumberChanged()
        {
            base.OnMasterPageNumberChanged();

            // Checking for null skips raising the event when no handler is attached.
            if (MasterPageNumberChanged != null)
            {
                MasterPageNumberChanged(this, new EventArgs());
            }
        }
    }
}
