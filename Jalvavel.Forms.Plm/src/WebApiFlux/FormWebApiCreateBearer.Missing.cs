// The bearer-token dialog's form, in no part: written from its manager (FormWebApiCreateBearerManager): a FormBaseDialog with the user and password boxes and OK/Cancel in the state bar.
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Forms.Plm.WebApiFlux
{
    public class FormWebApiCreateBearer : FormBaseDialog
    {
        internal TextBoxX tbUser;
        internal TextBoxX tbPwd;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;

        public FormWebApiCreateBearer()
        {
            tbUser = new TextBoxX { Name = "tbUser", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(210, 20) };
            tbPwd = new TextBoxX { Name = "tbPwd", Location = new System.Drawing.Point(12, 40), Size = new System.Drawing.Size(210, 20), UseSystemPasswordChar = true };
            btnOk = new ButtonItem { Name = "btnOk", Text = "OK", ItemAlignment = eItemAlignment.Far };
            btnCancel = new ButtonItem { Name = "btnCancel", Text = "Cancel", ItemAlignment = eItemAlignment.Far };
            SuspendLayout();
            stateBar.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
            pnlPrincipal.Controls.Add(tbUser);
            pnlPrincipal.Controls.Add(tbPwd);
            ClientSize = new System.Drawing.Size(240, 110);
            Name = "FormWebApiCreateBearer";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Bearer token (PLM)";
            ResumeLayout(false);
        }
    }
}
