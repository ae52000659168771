// FormEmployeesFeedback: the employees feedback screen that FormEmployeesFeedbackManager drives; it came in no part (its _Tabs.Designer piece is empty), written from its manager.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    /// <summary>
    /// The tabs employee / informations / bars / parts / calendar over the employee filter grid, the information panel,
    /// the bars and parts feedback grids and the attendance/operation calendar; the period tool bar and selector, the
    /// grouping, layer and attendance buttons and the three context menus.
    /// </summary>
    [DesignTimeVisible(false)]
    public partial class FormEmployeesFeedback : Jalvavel.Forms.Data.FormStandard
    {
        internal SpTabStrip spTabStrip1;
        internal ButtonLevel btnLevelEmployee;
        internal ButtonLevel btnLevelInformations;
        internal ButtonLevel btnLevelBars;
        internal ButtonLevel btnLevelParts;
        internal ButtonLevel btnLevelCalendrier;
        internal SP_DataGridView dgvEmployeeFilter;
        internal SP_DataGridView dgvBars;
        internal SP_DataGridView dgvParts;
        internal EmployeeInformationControl employeeInformationControl1;
        internal CalendarView cvSchedule;
        internal DateNavigator dtSchedule;
        internal Slider sldZoom;
        internal System.Windows.Forms.BindingSource bsEmployee;
        internal System.Windows.Forms.BindingSource bsBarFeedbackFbkCsl;
        internal System.Windows.Forms.BindingSource bsPartFeedbackFbkCsl;
        internal ElnoRa.Data.Alridex.PeriodToolBar periodToolBar1;
        internal ElnoRa.Data.Alridex.Plan.PeriodSelector periodSelector;
        internal ValvoNia.UI.WaitAnimControl waitAnimControl1;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnGroupByProject;
        internal ButtonItem btnGroupByWs;
        internal ButtonItem btnShowAttendance;
        internal ButtonItem btnShowOperation;
        internal ButtonItem btnTimeDispatch;
        internal ButtonItem btnAttActivate;
        internal ButtonItem btnAttDeactivate;
        internal ButtonItem btnHistoEmpActivity;
        internal ButtonItem btnEmpActivityFix;
        internal ButtonItem btnCalendarAddOperation;
        internal ButtonItem btnCalendarAddAttendance;
        internal ButtonItem btnCalendarDelAttendance;
        internal ButtonItem btnCalendarEditAttendance;
        internal ButtonItem btnCalendarFixAttendance;
        internal ContextMenuBar cmbEmployee;
        internal ContextMenuBar cmbEmpActivity;
        internal ContextMenuBar cmbCalendar;
        internal ButtonItem cmBtnEmployee;
        internal ButtonItem cmBtnEmpActivity;
        internal ButtonItem cmiCalendar;

        public FormEmployeesFeedback()
        {
            btnLevelEmployee = new ButtonLevel { Name = "btnLevelEmployee" };
            btnLevelInformations = new ButtonLevel { Name = "btnLevelInformations" };
            btnLevelBars = new ButtonLevel { Name = "btnLevelBars" };
            btnLevelParts = new ButtonLevel { Name = "btnLevelParts" };
            btnLevelCalendrier = new ButtonLevel { Name = "btnLevelCalendrier" };
            spTabStrip1 = new SpTabStrip { Name = "spTabStrip1", Dock = DockStyle.Top };
            spTabStrip1.Items.AddRange(new BaseItem[] { btnLevelEmployee, btnLevelInformations, btnLevelBars, btnLevelParts, btnLevelCalendrier });
            bsEmployee = new System.Windows.Forms.BindingSource();
            bsBarFeedbackFbkCsl = new System.Windows.Forms.BindingSource();
            bsPartFeedbackFbkCsl = new System.Windows.Forms.BindingSource();
            dgvEmployeeFilter = new SP_DataGridView { Name = "dgvEmployeeFilter", Dock = DockStyle.Fill, DataSource = bsEmployee };
            dgvBars = new SP_DataGridView { Name = "dgvBars", Dock = DockStyle.Fill, DataSource = bsBarFeedbackFbkCsl };
            dgvParts = new SP_DataGridView { Name = "dgvParts", Dock = DockStyle.Fill, DataSource = bsPartFeedbackFbkCsl };
            employeeInformationControl1 = new EmployeeInformationControl { Name = "employeeInformationControl1", Dock = DockStyle.Fill };
            cvSchedule = new CalendarView { Name = "cvSchedule", Dock = DockStyle.Fill };
            dtSchedule = new DateNavigator { Name = "dtSchedule", Dock = DockStyle.Top };
            sldZoom = new Slider { Name = "sldZoom", Dock = DockStyle.Bottom };
            periodToolBar1 = new ElnoRa.Data.Alridex.PeriodToolBar { Name = "periodToolBar1", Dock = DockStyle.Top };
            periodSelector = new ElnoRa.Data.Alridex.Plan.PeriodSelector();
            waitAnimControl1 = new ValvoNia.UI.WaitAnimControl { Name = "waitAnimControl1", Visible = false };
            btnRefresh = new ButtonItem("btnRefresh");
            btnGroupByProject = new ButtonItem("btnGroupByProject");
            btnGroupByWs = new ButtonItem("btnGroupByWs");
            btnShowAttendance = new ButtonItem("btnShowAttendance") { Checked = true };
            btnShowOperation = new ButtonItem("btnShowOperation") { Checked = true };
            btnTimeDispatch = new ButtonItem("btnTimeDispatch");
            tsBtnTools.SubItems.AddRange(new BaseItem[] { periodSelector, btnRefresh, btnGroupByProject, btnGroupByWs, btnShowAttendance, btnShowOperation, btnTimeDispatch });
            btnAttActivate = new ButtonItem("btnAttActivate");
            btnAttDeactivate = new ButtonItem("btnAttDeactivate");
            cmBtnEmployee = new ButtonItem("cmBtnEmployee");
            cmBtnEmployee.SubItems.AddRange(new BaseItem[] { btnAttActivate, btnAttDeactivate });
            cmbEmployee = new ContextMenuBar();
            cmbEmployee.Items.Add(cmBtnEmployee);
            btnHistoEmpActivity = new ButtonItem("btnHistoEmpActivity");
            btnEmpActivityFix = new ButtonItem("btnEmpActivityFix");
            cmBtnEmpActivity = new ButtonItem("cmBtnEmpActivity");
            cmBtnEmpActivity.SubItems.AddRange(new BaseItem[] { btnHistoEmpActivity, btnEmpActivityFix });
            cmbEmpActivity = new ContextMenuBar();
            cmbEmpActivity.Items.Add(cmBtnEmpActivity);
            btnCalendarAddOperation = new ButtonItem("btnCalendarAddOperation");
            btnCalendarAddAttendance = new ButtonItem("btnCalendarAddAttendance");
            btnCalendarDelAttendance = new ButtonItem("btnCalendarDelAttendance");
            btnCalendarEditAttendance = new ButtonItem("btnCalendarEditAttendance");
            btnCalendarFixAttendance = new ButtonItem("btnCalendarFixAttendance");
            cmiCalendar = new ButtonItem("cmiCalendar");
            cmiCalendar.SubItems.AddRange(new BaseItem[] { btnCalendarAddOperation, btnCalendarAddAttendance, btnCalendarDelAttendance, btnCalendarEditAttendance, btnCalendarFixAttendance });
            cmbCalendar = new ContextMenuBar();
            cmbCalendar.Items.Add(cmiCalendar);
            pnlPrincipal.Controls.Add(dgvEmployeeFilter);
            pnlPrincipal.Controls.Add(employeeInformationControl1);
            pnlPrincipal.Controls.Add(dgvBars);
            pnlPrincipal.Controls.Add(dgvParts);
            pnlPrincipal.Controls.Add(cvSchedule);
            pnlPrincipal.Controls.Add(dtSchedule);
            pnlPrincipal.Controls.Add(sldZoom);
            pnlPrincipal.Controls.Add(waitAnimControl1);
            pnlPrincipal.Controls.Add(periodToolBar1);
            pnlPrincipal.Controls.Add(spTabStrip1);
        }
    }
}
