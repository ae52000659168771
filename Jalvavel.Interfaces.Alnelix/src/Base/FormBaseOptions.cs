/*
 * Options dialog adding connection and nibbling tabs whose fields bind to BaseOptions.
 */
namespace Jalvavel.Interfaces.Alnelix.Base
{
    public partial class FormBaseOptions : Jalvavel.Forms.Data.Link.FormBaseOptions
    {
        public FormBaseOptions()
        {
            // Builds the tabs inside the inherited pnlPrincipal, so the base form must exist
            // first.
            InitializeComponent();
        }
    }
}
