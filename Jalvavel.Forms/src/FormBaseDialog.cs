/*
 * Base dialog with a fixed-height bottom status bar and a main panel filling the rest of the form.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public partial class FormBaseDialog : FormBase
    {
        #region Properties
        /// <summary>
        /// Hidden from the property grid and from designer serialization, so this read-only panel
        /// reference is not written into derived forms' designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control PnlPrincipal { get { return pnlPrincipal; } }
        #endregion

        #region Ctor
        public FormBaseDialog()
        {
            InitializeComponent();
        }
        #endregion
    }
}
