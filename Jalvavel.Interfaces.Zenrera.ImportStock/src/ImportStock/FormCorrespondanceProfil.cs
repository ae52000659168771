/*
 * Its constructor only runs the designer setup, which builds the grid and its binding source.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Zenrera.ImportStock {
    public partial class FormCorrespondanceProfil : FormBaseImportOptions {
        public FormCorrespondanceProfil() {
            InitializeComponent();
        }
    }
}
