/*
 * Builds the resource category form by running its designer setup.
 */
namespace Jalvavel.Forms.Plm.WorkResource
{
    public partial class FormResourceCategory
    {
        public FormResourceCategory()
        {
            InitializeComponent();
        }
    }
}
