// The resource schedule form, which no part holds: written from its manager (FormResourceScheduleManager.cs), with only
// the controls the manager reads beside FormStandard's own (the company and resource key boxes ecCle0/ecCle1): the
// schedule picker, the view selector (in the tools menu, as the resource calendar holds it), the calendar with its date navigator and context menu (new/edit/delete event),
// and the binding sources of the company-schedule link row and of the resource's events.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.WorkResource
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormResourceSchedule : FormStandard
    {
        internal ElnoRa.Data.DBSearchTextBox dbstbSchedule;
        internal ElnoRa.Data.Alridex.Plan.CalendarViewSelector calendarViewSelector;
        internal CalendarView calendarView;
        internal DateNavigator dateNavigator1;
        internal ContextMenuBar cmbCalendar;
        internal ButtonItem biContextMenu;
        internal ButtonItem biCtxNewEvent;
        internal ButtonItem biCtxUpdEvent;
        internal ButtonItem biCtxDelEvent;
        internal BindingSource resourceCompanyScheduleTableBindingSource;
        internal BindingSource ResourceEvent_TableBindingSource;
        private System.ComponentModel.IContainer components;

        public FormResourceSchedule()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dbstbSchedule = new ElnoRa.Data.DBSearchTextBox();
            calendarViewSelector = new ElnoRa.Data.Alridex.Plan.CalendarViewSelector();
            calendarView = new CalendarView();
            dateNavigator1 = new DateNavigator();
            cmbCalendar = new ContextMenuBar();
            biContextMenu = new ButtonItem();
            biCtxNewEvent = new ButtonItem();
            biCtxUpdEvent = new ButtonItem();
            biCtxDelEvent = new ButtonItem();
            resourceCompanyScheduleTableBindingSource = new BindingSource(components);
            ResourceEvent_TableBindingSource = new BindingSource(components);
            resourceCompanyScheduleTableBindingSource.DataSource = typeof(NormeLin.Plm.WorkResource.ResourceCompanySchedule.ResourceCompanySchedule_Row);
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // dbstbSchedule: the schedule linked to the company and resource (SCD_ID of the link row)
            //
            dbstbSchedule.Name = "dbstbSchedule";
            dbstbSchedule.Dock = DockStyle.Right;
            dbstbSchedule.DataBindings.Add(new Binding("ValeurCleInt", resourceCompanyScheduleTableBindingSource, "SCD_ID", true, DataSourceUpdateMode.OnPropertyChanged));
            //
            // calendarViewSelector
            //
            calendarViewSelector.GlobalItem = false;
            calendarViewSelector.Name = "calendarViewSelector";
            tsBtnTools.SubItems.Add(calendarViewSelector);
            //
            // dateNavigator1: it shows the calendar's dates
            //
            dateNavigator1.Name = "dateNavigator1";
            dateNavigator1.Dock = DockStyle.Top;
            dateNavigator1.CalendarView = calendarView;
            //
            // calendarView
            //
            calendarView.Name = "calendarView";
            calendarView.Dock = DockStyle.Fill;
            //
            // the calendar's context menu: new, edit and delete an event
            //
            biContextMenu.Name = "biContextMenu";
            biContextMenu.AutoExpandOnClick = true;
            biCtxNewEvent.Name = "biCtxNewEvent";
            biCtxUpdEvent.Name = "biCtxUpdEvent";
            biCtxDelEvent.Name = "biCtxDelEvent";
            biContextMenu.SubItems.AddRange(new BaseItem[] { biCtxNewEvent, biCtxUpdEvent, biCtxDelEvent });
            cmbCalendar.Name = "cmbCalendar";
            cmbCalendar.Items.Add(biContextMenu);
            cmbCalendar.SetContextMenuEx(calendarView, biContextMenu);
            //
            // pnlRecherche, pnlPrincipal
            //
            pnlRecherche.Controls.Add(dbstbSchedule);
            pnlPrincipal.Controls.Add(calendarView);
            pnlPrincipal.Controls.Add(dateNavigator1);
            Controls.Add(cmbCalendar);
            //
            // FormResourceSchedule
            //
            Name = "FormResourceSchedule";
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
