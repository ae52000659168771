/*
 * Two value types each describe one line of monitoring data, a workstation or an employee, with a
 * duration and an optional day. Each defines equality on its id plus the day only, routing
 * Equals(object), IEquatable.Equals and != through its static == operator. Each also builds a
 * display label in ToString.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Pni;
using TeldaRia;

namespace Jalvavel.Forms.Plm.Feedback {
    public class WsInfo : IEquatable<WsInfo>, IMonitorInfo {
        public override bool Equals(Object other) {
            return other is WsInfo && this == (WsInfo)other;
        }

        /// <summary>
        /// A constant hash agrees with == for every pair, since equal instances always share it;
        /// hashed collections then tell entries apart by Equals alone.
        /// </summary>
        public override int GetHashCode() {
            return 0;
        }

        /// <summary>
        /// The casts to object compare references, so these null checks do not call this operator
        /// again and recurse.
        /// </summary>
        public static bool operator ==(WsInfo left, WsInfo right) {
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null || (object)right == null)
                return false;
            DateTime? dayLeft;
            DateTime? dayRight;
            if ((left.WsId == right.WsId)) {
                dayLeft = left.Day;
                dayRight = right.Day;
                // Days match when both are null or both hold the same value. WsId 4 with no day
                // equals WsId 4 with no day, but not WsId 4 with a day set. WsName and Duration
                // are ignored.
                if (dayLeft.HasValue == dayRight.HasValue && (!dayLeft.HasValue || dayLeft.GetValueOrDefault() == dayRight.GetValueOrDefault()))
                    return true;
            }
            return false;
        }

        public static bool operator !=(WsInfo left, WsInfo right) {
            return !(left == right);
        }

        public override string ToString() {
            // A null name becomes empty before trimming. When a day is set, it is appended in
            // angle brackets in the current culture's short date format.
            String str = WsName ?? "";
            str = str.Trim();
            if (Day.HasValue)
                str += " <" + Day.Value.ToShortDateString() + ">";
            return str;
        }
        public bool Equals(WsInfo other)
        {
            return (this == other);
        }

        public int WsId { get; set; }
        public String WsName{ get; set; }
        public double Duration { get; set; }
        public DateTime? Day { get; set; }
    }
    public class EmpInfo : IEquatable<EmpInfo>, IMonitorInfo {
        public override bool Equals(Object other) {
            return other is EmpInfo && this == (EmpInfo)other;
        }

        public override int GetHashCode() {
            return 0;
        }

        public static bool operator ==(EmpInfo left, EmpInfo right) {
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null || (object)right == null)
                return false;
            DateTime? dayLeft;
            DateTime? dayRight;
            if ((left.EmpId == right.EmpId)) {
                dayLeft = left.Day;
                dayRight = right.Day;
                // EmpId must match, and the days must be both absent or equal; the names and
                // Duration play no part.
                if (dayLeft.HasValue == dayRight.HasValue && (!dayLeft.HasValue || dayLeft.GetValueOrDefault() == dayRight.GetValueOrDefault()))
                    return true;
            }
            return false;
        }

        public static bool operator !=(EmpInfo left, EmpInfo right) {
            return !(left == right);
        }

        public override String ToString() {
            // Null name parts concatenate as empty strings, and Trim drops the space left by a
            // missing first name. The day goes in square brackets.
            String str = (Emp1stName + " " + EmpName).Trim();
            if (Day.HasValue)
                str += " [" + Day.Value.ToShortDateString() + "]";
            return str;
        }
        public bool Equals(EmpInfo other)
        {
            return (this == other);
        }

        public int EmpId { get; set; }
        public String EmpName{ get; set; }
        public String Emp1stName { get; set; }
        public double Duration { get; set; }
        public DateTime? Day { get; set; }
    }
}
