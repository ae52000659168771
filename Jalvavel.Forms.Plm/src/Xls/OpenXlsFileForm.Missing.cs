// The spreadsheet template form, which no part holds: written from its manager (OpenXlsFileFormManager.cs), with
// only the controls the manager reads: the spreadsheet view, the part and bar pickers with their clear buttons,
// and OK/Cancel.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Xls;

namespace Jalvavel.Forms.Plm.Xls
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class OpenXlsFileForm : FormBase
    {
        internal XlsDocumentView xlsDocumentView1;
        internal Bar barButtons;
        internal ButtonItem btnSelectPart;
        internal ButtonItem btnClearSelectedPart;
        internal ButtonItem btnSelectBar;
        internal ButtonItem btnClearSelectedBar;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;

        public OpenXlsFileForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            xlsDocumentView1 = new XlsDocumentView();
            barButtons = new Bar();
            btnSelectPart = new ButtonItem();
            btnClearSelectedPart = new ButtonItem();
            btnSelectBar = new ButtonItem();
            btnClearSelectedBar = new ButtonItem();
            btnOk = new ButtonItem();
            btnCancel = new ButtonItem();
            SuspendLayout();
            //
            // xlsDocumentView1: the template's sheet
            //
            xlsDocumentView1.Name = "xlsDocumentView1";
            xlsDocumentView1.Dock = DockStyle.Fill;
            //
            // barButtons: the pickers, then OK and Cancel
            //
            btnSelectPart.Name = "btnSelectPart";
            btnClearSelectedPart.Name = "btnClearSelectedPart";
            btnSelectBar.Name = "btnSelectBar";
            btnClearSelectedBar.Name = "btnClearSelectedBar";
            btnOk.Name = "btnOk";
            btnCancel.Name = "btnCancel";
            barButtons.Name = "barButtons";
            barButtons.Dock = DockStyle.Bottom;
            barButtons.Items.AddRange(new BaseItem[] { btnSelectPart, btnClearSelectedPart, btnSelectBar, btnClearSelectedBar, btnOk, btnCancel });
            //
            // OpenXlsFileForm
            //
            Controls.Add(xlsDocumentView1);
            Controls.Add(barButtons);
            Name = "OpenXlsFileForm";
            KeyPreview = true;
            ResumeLayout(false);
        }
    }
}
