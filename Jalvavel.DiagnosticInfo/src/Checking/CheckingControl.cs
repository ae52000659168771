using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.DiagnosticInfo.Checking
{
    /// <summary>
    /// Lists the checking items of each category with their result. The checks run when the control
    /// is first shown and again on "Vérifier"; "Corriger" runs the fixing action of the selected
    /// failed item and checks it again.
    /// </summary>
    public class CheckingControl : UserControl
    {
        private readonly ListView list;
        private readonly Button btnCheck;
        private readonly Button btnFix;
        private List<CategoryCheckingBase> categories = new List<CategoryCheckingBase>();
        private bool checkedOnce;

        public CheckingControl()
        {
            list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            list.Columns.Add("Vérification", 320);
            list.Columns.Add("Résultat", 90);
            list.Columns.Add("Message", 420);

            btnCheck = new Button { Text = "Vérifier", Width = 120 };
            btnFix = new Button { Text = "Corriger", Width = 120, Enabled = false };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.Add(btnCheck);
            buttons.Controls.Add(btnFix);

            Controls.Add(list);
            Controls.Add(buttons);

            btnCheck.Click += delegate { RunChecks(); };
            btnFix.Click += delegate { FixSelected(); };
            list.SelectedIndexChanged += delegate { btnFix.Enabled = SelectedFixable() != null; };
            VisibleChanged += delegate
            {
                if (Visible && !checkedOnce && categories.Count > 0)
                    RunChecks();
            };
        }

        /// <summary>
        /// Shows the categories' items, not yet checked.
        /// </summary>
        public void LoadCategory(List<CategoryCheckingBase> categories)
        {
            this.categories = categories ?? new List<CategoryCheckingBase>();
            checkedOnce = false;
            list.Items.Clear();
            list.Groups.Clear();
            foreach (CategoryCheckingBase category in this.categories)
            {
                ListViewGroup group = list.Groups.Add(category.CategoryName, category.CategoryName);
                foreach (CheckingItem item in category.Items)
                {
                    ListViewItem li = new ListViewItem(item.ItemName, group) { Tag = item };
                    li.SubItems.Add(string.Empty);
                    li.SubItems.Add(string.Empty);
                    list.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Runs one item's check and gives its state and message: OK when the check returns;
        /// the state of a CheckingException (with its message when it has one); Error with the
        /// message of any other exception.
        /// </summary>
        public static CheckingState Run(CheckingItem item, out string message)
        {
            message = string.Empty;
            try
            {
                item.Check();
                return CheckingState.OK;
            }
            catch (CheckingException cex)
            {
                if (cex.HaveCustomMessage)
                    message = cex.Message;
                return cex.State;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return CheckingState.Error;
            }
        }

        private void RunChecks()
        {
            checkedOnce = true;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (ListViewItem li in list.Items)
                {
                    ShowResult(li);
                    Application.DoEvents();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private static void ShowResult(ListViewItem li)
        {
            string message;
            CheckingState state = Run((CheckingItem)li.Tag, out message);
            li.SubItems[1].Text = state.ToString();
            li.SubItems[2].Text = message.Replace(Environment.NewLine, " ");
            li.ForeColor = state == CheckingState.Error ? Color.Red
                : state == CheckingState.Warning ? Color.DarkOrange : Color.Green;
        }

        private ListViewItem SelectedFixable()
        {
            if (list.SelectedItems.Count != 1)
                return null;
            ListViewItem li = list.SelectedItems[0];
            CheckingItem item = (CheckingItem)li.Tag;
            return item.HaveFixingAction && li.SubItems[1].Text == CheckingState.Error.ToString() ? li : null;
        }

        private void FixSelected()
        {
            ListViewItem li = SelectedFixable();
            if (li == null)
                return;
            try
            {
                ((CheckingItem)li.Tag).Fix();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, li.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ShowResult(li);
            btnFix.Enabled = SelectedFixable() != null;
        }
    }
}
