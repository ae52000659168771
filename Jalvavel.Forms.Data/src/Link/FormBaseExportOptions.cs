using ElnoRa.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data.Link
{
    /// <summary>
    /// Form de base pour les options des liens d'exports
    /// </summary>
    public class FormBaseExportOptions : FormBaseOptions
    {
        /// <summary>
        /// Form de base pour les options des liens d'exports.
        /// </summary>
        public FormBaseExportOptions()
        {
            // The icon is set in code, so every export options dialog uses the same one.
            this.InitializeComponent();
        }

        private void InitializeComponent ()
        {
            this.Icon = LinkResources.link_export;
        }
    }
}
