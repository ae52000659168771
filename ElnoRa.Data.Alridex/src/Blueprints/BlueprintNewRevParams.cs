/*
 * A user control whose constructor builds the revision number input, its label and the Créer
 * button.
 */
using System.Windows.Forms;
using Core = ValvoNia;

namespace ElnoRa.Data.Alridex.Blueprints
{
    public partial class BlueprintNewRevParams : Core.UI.SpUserControl
    {
        public BlueprintNewRevParams()
        {
            InitializeComponent();
        }
    }
}
