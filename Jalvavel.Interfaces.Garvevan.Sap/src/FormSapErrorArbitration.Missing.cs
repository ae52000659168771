using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Written form (in no part; written from FormSapErrorArbitrationManager, which names its controls): the failed
    /// action and the ERP's error, an override result box (shown when a result is needed) and the retry, override and
    /// cancel buttons. Plain layout, no images.
    /// </summary>
    public class FormSapErrorArbitration : FormBaseDialog
    {
        internal TextBoxX tbCurrentAction;
        internal TextBoxX tbError;
        internal LabelX lblResultOverride;
        internal TextBoxX tbResultOverride;
        internal Highlighter highlighter;
        internal ButtonX btnRetry;
        internal ButtonX btnManualOverride;
        internal ButtonX btnCancel;

        public FormSapErrorArbitration()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            tbCurrentAction = new TextBoxX { Name = "tbCurrentAction", ReadOnly = true, Location = new Point(12, 12), Size = new Size(460, 20) };
            tbError = new TextBoxX { Name = "tbError", ReadOnly = true, Multiline = true, Location = new Point(12, 40), Size = new Size(460, 150) };
            lblResultOverride = new LabelX { Name = "lblResultOverride", Location = new Point(12, 200), Size = new Size(460, 20) };
            tbResultOverride = new TextBoxX { Name = "tbResultOverride", Location = new Point(12, 224), Size = new Size(460, 20) };
            btnRetry = new ButtonX { Name = "btnRetry", Location = new Point(12, 254), Size = new Size(140, 24) };
            btnManualOverride = new ButtonX { Name = "btnManualOverride", Location = new Point(172, 254), Size = new Size(140, 24) };
            btnCancel = new ButtonX { Name = "btnCancel", Location = new Point(332, 254), Size = new Size(140, 24) };
            highlighter = new Highlighter { ContainerControl = this };

            PnlPrincipal.Controls.AddRange(new Control[] { tbCurrentAction, tbError, lblResultOverride, tbResultOverride, btnRetry, btnManualOverride, btnCancel });
            ClientSize = new Size(484, 330);
            Name = "FormSapErrorArbitration";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
