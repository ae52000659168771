using System.Windows.Forms;
using NormeLin;

namespace Jalvavel.Forms.Data.Link
{
    /// <summary>
    /// Formulaire de base pour les formulaire d'options
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormBaseOptions : FormBaseDialog
    {
        public FormBaseOptions()
            : base()
        {
            // Runs after the base constructor; it adjusts pnlPrincipal and stateBar, which the
            // base creates.
            InitializeComponent();


        }


    }
}
