using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data;

namespace Jalvavel.Forms.Data.Link
{
    /// <summary>
    /// Form de base pour les options des liens d'imports
    /// </summary>
    public class FormBaseImportOptions : FormBaseOptions
    {
        /// <summary>
        /// Form de base pour les options des liens d'imports.
        /// </summary>
        public FormBaseImportOptions()
        {
            // The icon is set in code, so every import options dialog uses the same one.
            this.InitializeComponent();
        }

        private void InitializeComponent ()
        {
            this.Icon = LinkResources.link_import;
        }
    }
}
