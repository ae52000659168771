/*
 * A dialog whose constructor only builds the designer layout: a tile panel filling the main panel,
 * with the OK button hidden.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using ValvoNia.Base;
    using ValvoNia.UI;
    using Jalvavel.Forms.Base.WA;

    public partial class FormSelectWorkstation: FormDialog
    {
        public FormSelectWorkstation()
        {
            this.InitializeComponent();
        }
    }
}
