/*
 * Dialog that lays out a production part's details as a multi-column tree; the constructor only
 * builds the designer layout.
 */
using System.Windows.Forms;

using Jalvavel.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public partial class FormProductionPartDetails : FormBaseDialog
    {        

        /// <summary> Costruttore classe </summary>
        public FormProductionPartDetails()
        {
            // Creates tvData, its five columns, its fixed node hierarchy and btnClose; these
            // fields stay null until this runs.
            this.InitializeComponent();
        }
    }
}
