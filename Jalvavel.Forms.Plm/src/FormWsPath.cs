/*
 * Editing form whose constructor only builds the designer-defined, data-bound controls.
 */
namespace Jalvavel.Forms.Plm
{
    public partial class FormWsPath : Jalvavel.Forms.Data.FormStandard
    {
        public FormWsPath()
        {
            InitializeComponent();
        }
    }
}
