using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Fenêtre de propriété d'un stock multiple
    /// </summary>
    public partial class FormNestDorrevikMulti : FormBaseDialog
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public FormNestDorrevikMulti()
        {
            // Builds the controls and bindings; the manager attaches the stock item afterwards.
            InitializeComponent();
        }
    }
}
