/*
 * Builds the export options dialog. The base constructor runs first, then the designer code places
 * the Bloc, Cast and path controls on the inherited panel.
 */
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Model.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        #region CONSTRUCTOR
        public FormExportOptions()
            : base()
        {
            InitializeComponent();
        }
        #endregion
    }
}
