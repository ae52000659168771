using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written form (in no part; written from FormWsActivityManager, which names its controls): the workshop-activity
    /// module. Its upper half is the workstation's presence (check-in and check-out tiles, the last start and end dates,
    /// the last and today's attendance durations), its lower half the employee's; the message button opens the operator's
    /// messages. Plain layout, no resources.
    /// </summary>
    public class FormWsActivity : Jalvavel.Forms.Base.WA.FormDialog
    {
        internal MetroTilePanel tilesWs;
        internal MetroTilePanel tilesEmp;
        internal MetroTileItem btnCheckInWs;
        internal MetroTileItem btnCheckOutWs;
        internal MetroTileItem btnCheckInEmp;
        internal MetroTileItem btnCheckOutEmp;
        internal TextBoxX tbStartDateWs;
        internal TextBoxX tbEndDateWs;
        internal TextBoxX tbStartDateEmp;
        internal TextBoxX tbEndDateEmp;
        internal LabelX lblLastAttendanceDurWs;
        internal LabelX lblTodayAttendanceDurWs;
        internal LabelX lblLastAttendanceDurEmp;
        internal LabelX lblTodayAttendanceDurEmp;
        internal ButtonX btnMessage;

        public FormWsActivity()
        {
            InitializeComponent();
        }

        public ButtonX BtnMessage => btnMessage;

        private void InitializeComponent()
        {
            tilesWs = new MetroTilePanel();
            tilesEmp = new MetroTilePanel();
            btnCheckInWs = new MetroTileItem { Name = "btnCheckInWs", TitleText = "Arrivée poste" };
            btnCheckOutWs = new MetroTileItem { Name = "btnCheckOutWs", TitleText = "Départ poste" };
            btnCheckInEmp = new MetroTileItem { Name = "btnCheckInEmp", TitleText = "Arrivée employé" };
            btnCheckOutEmp = new MetroTileItem { Name = "btnCheckOutEmp", TitleText = "Départ employé" };
            tbStartDateWs = new TextBoxX { Name = "tbStartDateWs", ReadOnly = true };
            tbEndDateWs = new TextBoxX { Name = "tbEndDateWs", ReadOnly = true };
            tbStartDateEmp = new TextBoxX { Name = "tbStartDateEmp", ReadOnly = true };
            tbEndDateEmp = new TextBoxX { Name = "tbEndDateEmp", ReadOnly = true };
            lblLastAttendanceDurWs = new LabelX { Name = "lblLastAttendanceDurWs" };
            lblTodayAttendanceDurWs = new LabelX { Name = "lblTodayAttendanceDurWs" };
            lblLastAttendanceDurEmp = new LabelX { Name = "lblLastAttendanceDurEmp" };
            lblTodayAttendanceDurEmp = new LabelX { Name = "lblTodayAttendanceDurEmp" };
            btnMessage = new ButtonX { Name = "btnMessage", Text = "Messages", Dock = DockStyle.Left, Width = 150 };

            tilesWs.Items.AddRange(new BaseItem[] { btnCheckInWs, btnCheckOutWs });
            tilesEmp.Items.AddRange(new BaseItem[] { btnCheckInEmp, btnCheckOutEmp });

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 4 };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            AddRow(grid, 0, tilesWs, tbStartDateWs, tbEndDateWs);
            AddRow(grid, 1, null, lblLastAttendanceDurWs, lblTodayAttendanceDurWs);
            AddRow(grid, 2, tilesEmp, tbStartDateEmp, tbEndDateEmp);
            AddRow(grid, 3, null, lblLastAttendanceDurEmp, lblTodayAttendanceDurEmp);

            pnlMain.Controls.Add(grid);
            layoutControl.Controls.Add(btnMessage);
            Name = "FormWsActivity";
            Size = new Size(800, 500);
        }

        private static void AddRow(TableLayoutPanel grid, int row, Control first, Control second, Control third)
        {
            if (first != null)
            {
                first.Dock = DockStyle.Fill;
                grid.Controls.Add(first, 0, row);
            }
            second.Dock = DockStyle.Fill;
            third.Dock = DockStyle.Fill;
            grid.Controls.Add(second, 1, row);
            grid.Controls.Add(third, 2, row);
        }
    }
}
