namespace ElnoRa.SelectTextBox
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using Jalvavel.Processes.Api.Model.ViewModels;
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// The dialog of the select box: lists the entities by their display name, narrows the list to the names that
    /// hold the text typed above it, and gives back the one chosen (OK or a double click).
    /// </summary>
    public class FrmSelectTextBox : Form
    {
        private readonly List<IViewModelObjectBase> entities;

        private readonly TextBox filterBox = new TextBox();

        private readonly ListBox listBox = new ListBox();

        private readonly Button btnOk = new Button();

        private readonly Button btnCancel = new Button();

        public FrmSelectTextBox(IEnumerable<IViewModelObjectBase> entities, string titleTradKey)
        {
            this.entities = entities != null ? entities.ToList() : new List<IViewModelObjectBase>();

            Text = string.IsNullOrWhiteSpace(titleTradKey) ? "" : Traduction.TradWord(titleTradKey);
            MinimumSize = new Size(300, 300);
            Size = new Size(400, 500);
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;

            filterBox.Dock = DockStyle.Top;
            filterBox.TextChanged += (s, e) => FillList();

            listBox.Dock = DockStyle.Fill;
            listBox.DisplayMember = nameof(IViewModelObjectBase.DisplayName);
            listBox.SelectedIndexChanged += (s, e) => btnOk.Enabled = listBox.SelectedItem != null;
            listBox.DoubleClick += (s, e) =>
            {
                if (listBox.SelectedItem != null)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };

            btnOk.Text = Traduction.TradWord("OK");
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Enabled = false;
            btnCancel.Text = Traduction.TradWord("Annuler");
            btnCancel.DialogResult = DialogResult.Cancel;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);

            Controls.Add(listBox);
            Controls.Add(filterBox);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            FillList();
        }

        /// <summary>The rights of the screen that opened the dialog.</summary>
        public Function Function { get; set; }

        /// <summary>The entity chosen, null while none is selected.</summary>
        public IViewModelObjectBase SelectedEntity => listBox.SelectedItem as IViewModelObjectBase;

        private void FillList()
        {
            string filter = filterBox.Text.Trim();
            listBox.BeginUpdate();
            listBox.Items.Clear();
            foreach (IViewModelObjectBase entity in entities)
            {
                if (filter.Length == 0 || (entity.DisplayName ?? "").IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    listBox.Items.Add(entity);
            }
            listBox.EndUpdate();
            btnOk.Enabled = listBox.SelectedItem != null;
        }
    }
}
