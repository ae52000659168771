/*
 * Import-options form whose constructor only builds its designer layout.
 */
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
    {
    public partial class FormImportPlate : FormBaseImportOptions
        {
        public FormImportPlate()
            {
            // stateBar and pnlPrincipal must already exist here, since this layout adjusts but
            // never creates them.
            InitializeComponent();
            }
        }
    }
