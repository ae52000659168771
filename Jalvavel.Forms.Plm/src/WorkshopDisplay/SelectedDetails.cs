using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkshopDisplay.Options;
using DrawingStatusValue = ValvoNia.Base.Enums.DrawingStatus;
using WorkshopDisplayFilter = NormeLin.Plm.Enums.WorkshopDisplay;

namespace Jalvavel.Forms.Plm.WorkshopDisplay
{
    /// <summary>
    /// The side editor of the workshop display screen: it edits the element selected in the
    /// screen's list in place (its display time and comment, a document's path, and the project or
    /// drawing-status filter of a 3D view or a balance) and raises ValuesChanged after each edit, so
    /// that the screen refreshes the row and the saved list.
    /// </summary>
    public class SelectedDetails : UserControl
    {
        private WorkshopObject item;
        private DataTable projects;
        private bool filling;

        internal LongTimeSpanEdit tbTime;
        internal TextBox tbDoc;
        internal TextBox tbComment;
        internal ComboBox cbFilter;
        internal CheckedListBox clbFilter;
        private Label lblTime, lblDoc, lblComment, lblFilter;

        public event EventHandler ValuesChanged;

        public SelectedDetails()
        {
            lblTime = new Label { Text = Traduction.TradWord("Temps"), Location = new Point(3, 6), AutoSize = true };
            tbTime = new LongTimeSpanEdit { Location = new Point(80, 3), Width = 140 };
            lblDoc = new Label { Text = Traduction.TradWord("Path"), Location = new Point(3, 33), AutoSize = true };
            tbDoc = new TextBox { Location = new Point(80, 30), Width = 140 };
            lblComment = new Label { Text = Traduction.TradWord("Commentaire"), Location = new Point(3, 60), AutoSize = true };
            tbComment = new TextBox { Location = new Point(80, 57), Width = 140 };
            lblFilter = new Label { Text = Traduction.TradWord("3dFilter"), Location = new Point(3, 87), AutoSize = true };
            cbFilter = new ComboBox { Location = new Point(80, 84), Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
            clbFilter = new CheckedListBox { Location = new Point(3, 111), Size = new Size(217, 240), CheckOnClick = true, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            Controls.AddRange(new Control[] { lblTime, tbTime, lblDoc, tbDoc, lblComment, tbComment, lblFilter, cbFilter, clbFilter });

            tbTime.TextChanged += (s, e) => { if (!filling && item != null) { item.DisplayTime = tbTime.TimeSpanValue; OnValuesChanged(); } };
            tbDoc.TextChanged += (s, e) => { if (!filling && item is WorkshopDocument document) { document.Path = tbDoc.Text; OnValuesChanged(); } };
            tbComment.TextChanged += (s, e) => { if (!filling && item != null) { item.Comment = tbComment.Text; OnValuesChanged(); } };
            cbFilter.SelectedIndexChanged += (s, e) =>
            {
                if (filling || !(item is WorkshopObjectWithFilter withFilter) || cbFilter.SelectedItem == null) return;
                withFilter.Filter = (WorkshopDisplayFilter)cbFilter.SelectedItem;
                FillFilterList();
                OnValuesChanged();
            };
            clbFilter.ItemCheck += (s, e) => ReadFilterList(e.Index, e.NewValue == CheckState.Checked);
            FillFields();
        }

        /// <summary>The company whose projects the project filter offers (0: all of the table).</summary>
        [DefaultValue(0)]
        public int CpyId { get; set; }

        /// <summary>Whether drawing statuses are kept here: the status filter is offered only then.</summary>
        [DefaultValue(false)]
        public bool DrawingStatus { get; set; }

        /// <summary>The project names (Project_Factory.GetAllProjectNames: PrjId, PrjName, CpyId) the project filter offers.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Projects
        {
            get => projects;
            set { projects = value; FillFilterList(); }
        }

        /// <summary>The element edited, or null when none (or several) is selected.</summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public WorkshopObject Item
        {
            get => item;
            set { item = value; FillFields(); }
        }

        private void FillFields()
        {
            filling = true;
            try
            {
                Enabled = item != null;
                tbTime.TimeSpanValue = item?.DisplayTime ?? TimeSpan.Zero;
                tbComment.Text = item?.Comment ?? string.Empty;
                tbDoc.Text = (item as WorkshopDocument)?.Path ?? string.Empty;
                lblDoc.Visible = tbDoc.Visible = item is WorkshopDocument;

                WorkshopObjectWithFilter withFilter = item as WorkshopObjectWithFilter;
                lblFilter.Visible = cbFilter.Visible = clbFilter.Visible = withFilter != null;
                cbFilter.Items.Clear();
                if (withFilter != null)
                {
                    if (DrawingStatus || withFilter.Filter == WorkshopDisplayFilter.Status)
                        cbFilter.Items.Add(WorkshopDisplayFilter.Status);
                    cbFilter.Items.Add(WorkshopDisplayFilter.Project);
                    cbFilter.SelectedItem = withFilter.Filter;
                }
            }
            finally
            {
                filling = false;
            }
            FillFilterList();
        }

        // Lists the projects of the company, or the drawing statuses, checking those of the filter.
        private void FillFilterList()
        {
            filling = true;
            try
            {
                clbFilter.Items.Clear();
                WorkshopObjectWithFilter withFilter = item as WorkshopObjectWithFilter;
                if (withFilter?.FilterParam is WorkshopProjectFilter projectFilter && projects != null)
                {
                    foreach (DataRow row in projects.Rows)
                    {
                        if (CpyId > 0 && row["CpyId"].ToInt32() != CpyId) continue;
                        Project project = new Project { Id = row["PrjId"].ToInt32(), Name = row["PrjName"].ToString() };
                        clbFilter.Items.Add(new FilterEntry(project, project.Name), projectFilter.ProjectList.Contains(project));
                    }
                }
                else if (withFilter?.FilterParam is WorkshopStatusFilter statusFilter)
                {
                    foreach (DrawingStatusValue status in Enum.GetValues(typeof(DrawingStatusValue)))
                        clbFilter.Items.Add(new FilterEntry(status, Traduction.TradWord(status.ToString())), statusFilter.List.Contains(status));
                }
            }
            finally
            {
                filling = false;
            }
        }

        // Writes the checked entries back into the filter; ItemCheck comes before the entry's own
        // check state changes, so that entry counts with its new state.
        private void ReadFilterList(int index, bool isChecked)
        {
            if (filling || !(item is WorkshopObjectWithFilter withFilter)) return;
            var values = Enumerable.Range(0, clbFilter.Items.Count)
                .Where(i => i == index ? isChecked : clbFilter.GetItemChecked(i))
                .Select(i => ((FilterEntry)clbFilter.Items[i]).Value).ToList();
            if (withFilter.FilterParam is WorkshopProjectFilter projectFilter)
                projectFilter.ProjectList = new BindingList<Project>(values.Cast<Project>().ToList());
            else if (withFilter.FilterParam is WorkshopStatusFilter statusFilter)
                statusFilter.List = new BindingList<DrawingStatusValue>(values.Cast<DrawingStatusValue>().ToList());
            OnValuesChanged();
        }

        protected virtual void OnValuesChanged()
        {
            ValuesChanged?.Invoke(this, EventArgs.Empty);
        }

        private sealed class FilterEntry
        {
            public FilterEntry(object value, string text) { Value = value; Text = text; }
            public object Value { get; }
            public string Text { get; }
            public override string ToString() => Text;
        }
    }
}
