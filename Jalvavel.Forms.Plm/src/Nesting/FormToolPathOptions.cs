/*
 * Options dialog whose constructor only builds its layout: an options control above Ok and Cancel
 * buttons.
 */
using System.Windows.Forms;
using ElnoRa.ToolPath.File;
using ElnoRa.ToolPath;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormToolPathOptions : FormBaseDialog 
    {
        public FormToolPathOptions()
        {
            // Creates toolPathOptionsControl, btnOk and btnCancel, so these fields stay null until
            // this runs.
            InitializeComponent();
        }
    }
}
