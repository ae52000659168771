/*
 * Carries one employee's id and two attendance durations as a plain data holder, shown together by
 * DebuggerDisplay.
 */
using System.Diagnostics;

namespace NormeLin.Plm.EmployeeActivity
{
    [DebuggerDisplay("EmpId={this.EmpId}, LastAttendanceDuration={this.LastAttendanceDuration}, TodayAttendanceDuration={this.TodayAttendanceDuration}")]
    public class EmployeeActivityInfo   
    {
        private int iLastAttendanceDuration ;
        private int iTodayAttendanceDuration;
        private int iEmpId ;
        public int LastAttendanceDuration
        {
            get { return iLastAttendanceDuration; }
            set { iLastAttendanceDuration = value; }
        }
        public int TodayAttendanceDuration
        {
            get { return iTodayAttendanceDuration; }
            set { iTodayAttendanceDuration = value; }
        }

        public int EmpId
        {
            get { return iEmpId; }
            set { iEmpId = value; }
        }
        public EmployeeActivityInfo()
        {
            // Both durations start at -1, so an unset duration differs from a real zero, while
            // EmpId keeps its default of 0.
            LastAttendanceDuration = -1 ;
            TodayAttendanceDuration = -1;
        }
    }
}
