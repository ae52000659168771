/*
 * Builds the import options form on top of its base options form by adding an Options tab holding
 * a single Site text box. The designer binds that box's Text to the Site property of whatever
 * object the inherited bsOptions binding source holds, and forces the input to upper case with a
 * maximum of 31 characters.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Velrevia.Base;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Velrevia.StockImport
{
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.Label.set_Text(System.String)")]
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.Form.set_Text(System.String)")]
    [SuppressMessage("Globalization", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class FormImportOptions : FormImportBaseOptions
    {
        public FormImportOptions()
        {
            // This must run in the constructor because it uses the inherited bsOptions, stateBar
            // and pnlPrincipal, which the base constructor has already created.
            InitializeComponent();
        }
    }
}
