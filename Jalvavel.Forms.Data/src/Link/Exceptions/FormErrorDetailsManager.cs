using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data.Link.Exceptions
{
    /// <summary>
    /// Shows a list of import errors in FormErrorDetails: one grid column a column info, then the error message;
    /// Copy puts the grid's text on the clipboard, Close closes.
    /// </summary>
    public class FormErrorDetailsManager : FormManager<FormErrorDetails>
    {
        public void SetDetails(IList details, List<ErrorDetailsColumnInfo> columnInfos)
        {
            Form.dgvDetails.Columns.Clear();
            if (columnInfos != null)
            {
                foreach (var info in columnInfos)
                {
                    AddColumn(info.Name, info.Text, info.Width);
                }
            }
            AddColumn(nameof(IErrorDetails.ErrorMessage), "Message", 300);
            Form.dgvDetails.DataSource = details;
        }

        private void AddColumn(string name, string text, int width)
        {
            var column = new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = text };
            if (width > 0) column.Width = width;
            Form.dgvDetails.Columns.Add(column);
        }

        private void OnCopy(object sender, System.EventArgs e)
        {
            var text = new StringBuilder();
            foreach (DataGridViewRow row in Form.dgvDetails.Rows)
            {
                var cells = new List<string>();
                foreach (DataGridViewCell cell in row.Cells) cells.Add(System.Convert.ToString(cell.Value));
                text.AppendLine(string.Join("\t", cells));
            }
            if (text.Length > 0) Clipboard.SetText(text.ToString());
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            Close();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCopy.Click += OnCopy;
            Form.btnClose.Click += OnClose;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCopy.Click -= OnCopy;
            Form.btnClose.Click -= OnClose;
        }
    }
}
