/*
 * Tooling edit form built on the standard form base; its constructor only builds the controls
 * bound to a Tooling_Row binding source.
 */
using System.Windows.Forms;
using NormeLin.Base.Tooling;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed partial class FormTooling : FormStandard
    {
        public FormTooling()
        {
            // Creates every control and the binding source, so it must run before any of them is
            // used.
            InitializeComponent();
        }
    }
}
