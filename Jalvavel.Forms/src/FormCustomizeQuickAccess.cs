/*
 * Dialog built on FormBaseDialog that shows a quick access customization panel in its main panel,
 * with Ok and Cancel buttons on the status bar.
 */
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Forms
{
    public partial class FormCustomizeQuickAccess : FormBaseDialog
    {
        #region Properties
        public QatCustomizePanel QatCustomizePanel { get { return qatCustomizePanel; } }
        #endregion

        #region Ctor
        public FormCustomizeQuickAccess()
        {
            InitializeComponent();
        }
        #endregion
    }
}
