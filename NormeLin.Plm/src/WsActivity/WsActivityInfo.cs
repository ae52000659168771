/*
 * Holds a workstation id with its last and today attendance durations, plain values set by callers
 * with no link to the database.
 */
using NormeLin.Tbl_Histo_Rev;
using System;
using System.Diagnostics;
using Jalvavel.Fnc;

namespace NormeLin.Plm.WsActivity
{
    [DebuggerDisplay("WsId={this.WsId}, LastAttendanceDuration={this.LastAttendanceDuration}, TodayAttendanceDuration={this.TodayAttendanceDuration}")]
    public class WsActivityInfo
    {
        private Int32 _lastAttendanceDuration;
        private Int32 _todayAttendanceDuration;
        private Int32 _wsId;

        #region Properties
        public Int32 LastAttendanceDuration
        {
            get { return _lastAttendanceDuration; }
            set { _lastAttendanceDuration = value; }
        }
        public Int32 TodayAttendanceDuration
        {
            get { return _todayAttendanceDuration; }
            set { _todayAttendanceDuration = value; }
        }
        public Int32 WsId
        {
            get { return _wsId; }
            set { _wsId = value; }
        }
        #endregion Properties

        /// <summary>
        /// -1 marks each duration as not yet known, so it can be told apart from a real 0; WsId
        /// stays at its default 0 until a caller sets it.
        /// </summary>
        public WsActivityInfo()
        {
            LastAttendanceDuration = -1;
            TodayAttendanceDuration = -1;
        }
    }
}
