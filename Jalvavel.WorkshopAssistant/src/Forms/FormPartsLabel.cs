/*
 * Sets up a label-printing form on a FormPrintLabel base that adds a part-list tree, an editable
 * count cell and three buttons.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Processes.Base;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public partial class FormPartsLabel : FormPrintLabel
    {
        #region Constructor

        public FormPartsLabel()
        {

            // Creates and lays out every designer control; until this runs, the tree and button
            // fields are null.
            InitializeComponent();
        }

        #endregion
    }
}
