namespace ElnoRa.Printing
{
    /// <summary>
    /// What the markup build makes of WpfDocumentViewer.xaml, which this SDK does not compile: the XAML declares
    /// the root DocumentViewer and nothing inside it, so there is no component to set up.
    /// </summary>
    public partial class WpfDocumentViewer
    {
        private void InitializeComponent()
        {
        }
    }
}
