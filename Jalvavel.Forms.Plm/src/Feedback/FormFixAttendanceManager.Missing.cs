// FormFixAttendanceManager: the attendance-fix screen's manager over its form FormFixAttendance, which the feedback main
// screen's attendance button opens through the ribbon (FormFeedbackMainManager.btnAttendance_Click); in no part, written
// from that caller, which only names its type. No piece shows its work, so opening it throws.
using System;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    public sealed class FormFixAttendanceManager : FormStandardManager<FormFixAttendance>
    {
        public FormFixAttendanceManager()
        {
            throw new NotImplementedException("FormFixAttendanceManager: no piece shows the attendance fix screen's work");
        }
    }
}
