// FormAppointmentDetailsManager's cell indexes (in no piece), written from the line layout the dialog's columns rely on: the
// feedback Gantt screen's detail lines (Plan/FormFeedbackProdManager.frmAppointmentDetailsMgr_LoadDetailsRequired: start (the
// node's text), end, project, operation, action, duration, base, page, comment, anomaly type), the only opener whose lines carry
// the project and comment the dialog shows once filled.
namespace Jalvavel.Forms.Plm.Analysis
{
    public partial class FormAppointmentDetailsManager
    {
        // the project cell, filled only when the lines are not grouped by project
        private const int cProject = 2;
        // the operation's description (UsDescFbk), the text the search box looks for
        private const int cDescription = 3;
        // the feedback comment
        private const int cComment = 8;
    }
}
