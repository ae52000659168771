// FilterTreeView: the filter panel of the stock levels and movements screens (Form.filterTreeView); in no part, written from its callers: BuildFilterTreeView lays the criteria out under their categories at their defaults, and the apply and reset buttons raise FilterApplyButtonClick and FilterResetButtonClick (the reset first puts every criterion back to its default).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FilterTreeView : UserControl
    {
        private readonly TableLayoutPanel _layout;
        private readonly Button _btnApply;
        private readonly Button _btnReset;
        private FilterCriteriaList _criteria = new FilterCriteriaList();

        public event EventHandler FilterApplyButtonClick;

        public event EventHandler FilterResetButtonClick;

        public FilterTreeView()
        {
            _layout = new TableLayoutPanel { Name = "tlpCriteria", Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 1 };
            _btnApply = new Button { Name = "btnApply", Dock = DockStyle.Bottom, Text = Traduction.TradWord("Apply") };
            _btnReset = new Button { Name = "btnReset", Dock = DockStyle.Bottom, Text = Traduction.TradWord("Reset") };
            _btnApply.Click += (sender, e) => OnFilterApplyButtonClick();
            _btnReset.Click += (sender, e) => ResetCriteria();
            Controls.Add(_layout);
            Controls.Add(_btnReset);
            Controls.Add(_btnApply);
        }

        /// <summary>
        /// Shows the criteria grouped by category (in the order each category first comes), each under its label;
        /// each criterion's control takes the criterion's name, and each criterion starts at its default (the criteria
        /// built with a default, such as CriteriaCheckBoxXType(text, default), keep it for SetDefaultValue to apply).
        /// </summary>
        public void BuildFilterTreeView(FilterCriteriaList criteria)
        {
            _criteria = criteria ?? new FilterCriteriaList();
            _layout.SuspendLayout();
            _layout.Controls.Clear();
            _layout.RowStyles.Clear();
            _layout.RowCount = 0;
            foreach (var category in _criteria.GroupBy(c => c.Category))
            {
                AddRow(new Label { Text = Traduction.TradWord(category.Key), Font = new Font(Font, FontStyle.Bold), AutoSize = true });
                foreach (var item in category)
                {
                    item.Criteria.SetControlName(item.Name);
                    item.Criteria.SetDefaultValue();
                    AddRow(new Label { Text = Traduction.TradWord(item.Label), AutoSize = true });
                    var control = item.Criteria.GetControl();
                    control.Dock = DockStyle.Top;
                    AddRow(control);
                }
            }
            _layout.ResumeLayout();
        }

        /// <summary>Puts every criterion back to its default, then raises FilterResetButtonClick.</summary>
        public void ResetCriteria()
        {
            foreach (var item in _criteria)
                item.Criteria.SetDefaultValue();
            FilterResetButtonClick?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnFilterApplyButtonClick()
        {
            FilterApplyButtonClick?.Invoke(this, EventArgs.Empty);
        }

        private void AddRow(Control control)
        {
            _layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            _layout.Controls.Add(control, 0, _layout.RowCount++);
        }
    }
}
