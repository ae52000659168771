using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Layout;

namespace Jalvavel.Forms.Base.WA
{
    /// <summary>
    /// Base of the operator dialogs (written from its subclasses and FormDialogManager, no piece
    /// held it): the subclass fills pnlMain; layoutControl below it holds the OK and Cancel buttons,
    /// which the manager clicks for the Save and Cancel barcodes.
    /// </summary>
    public class FormDialog : WaMetroUserControl
    {
        protected internal PanelEx pnlMain;
        protected internal LayoutControl layoutControl;
        protected internal ButtonX btnOk;
        protected internal ButtonX btnCancel;
        private bool buttonOkVisible = true;
        private bool buttonCancelVisible = true;

        public FormDialog()
        {
            pnlMain = new PanelEx();
            layoutControl = new LayoutControl();
            btnOk = new ButtonX();
            btnCancel = new ButtonX();
            layoutControl.SuspendLayout();
            SuspendLayout();

            btnOk.Name = "btnOk";
            btnOk.Text = "Ok";
            btnOk.Dock = DockStyle.Right;
            btnOk.Width = 150;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Annuler";
            btnCancel.Dock = DockStyle.Right;
            btnCancel.Width = 150;

            layoutControl.Name = "layoutControl";
            layoutControl.Dock = DockStyle.Bottom;
            layoutControl.Height = 55;
            layoutControl.Controls.Add(btnOk);
            layoutControl.Controls.Add(btnCancel);

            pnlMain.Name = "pnlMain";
            pnlMain.Dock = DockStyle.Fill;

            Controls.Add(pnlMain);
            Controls.Add(layoutControl);
            layoutControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        public ButtonX BtnOk => btnOk;

        public ButtonX BtnCancel => btnCancel;

        public bool ButtonOkVisible
        {
            get { return buttonOkVisible; }
            set { buttonOkVisible = value; btnOk.Visible = value; }
        }

        public bool ButtonCancelVisible
        {
            get { return buttonCancelVisible; }
            set { buttonCancelVisible = value; btnCancel.Visible = value; }
        }

        /// <summary>
        /// Title of the dialog, shown by the host as the control's text.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
