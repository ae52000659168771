/*
 * Dialog whose designer half lays out web API host, port, URL, authentication and media-type
 * fields.
 */
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WebApiFlux
{
    public partial class FormWebApiCreateParam : Jalvavel.Forms.FormBaseDialog
    {
        public FormWebApiCreateParam()
        {
            // Creates every control; the internal fields stay null until this runs.
            InitializeComponent();
        }
    }
}
