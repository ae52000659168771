using System;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    /// <summary>
    /// Manager of the date-range dialog that the export's Run opens before it exports (it did not come with the commit:
    /// written from its caller, which loads it, shows it and reads DateStart/DateEnd after OK).
    /// </summary>
    public class FormExportManager : FormManager<FormExport>
    {
        /// <summary>First day of the range (the "Dal:" field).</summary>
        public DateTime DateStart
        {
            get { return Form.DateFrom.Value; }
        }

        /// <summary>Last day of the range (the "Al:" field).</summary>
        public DateTime DateEnd
        {
            get { return Form.DateTo.Value; }
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += BtnOkClick;
            Form.btnCancel.Click += BtnCancelClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= BtnCancelClick;
            Form.btnOk.Click -= BtnOkClick;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.OK;
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }
    }
}
