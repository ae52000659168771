/*
 * Dialog whose constructor only runs InitializeComponent, showing one tab over a read-only rich
 * text box.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public partial class FormCncFile : FormDialog
    {
        public FormCncFile()
        {

            InitializeComponent();

        }
    }
}
