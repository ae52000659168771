/*
 * Holds the data for one bar: a guid, remark, program name, numeric id, location and a
 * sub-directory group that only code in the same assembly may set. IsPniCompliant judges the bar
 * by its remark alone.
 */
using System.Linq;

namespace Jalvavel.Interfaces.Plm.PlateNesting.Export
{
    [System.Diagnostics.DebuggerDisplay("BarGuid={this.BarGuid}, PgmName={this.PgmName}, BarRemark={this.BarRemark}")]
    internal class BarInfo
    {
        private string _barGuid;
        private string _barRemark;
        private string _pgmName;
        private int _barId;
        private string _barLoc;
        /// <summary>
        /// Starts as an empty string, so SubDirGroup is not null until something assigns it.
        /// </summary>
        private string subDirGroup = string.Empty;

        public string BarGuid { get => _barGuid; set => _barGuid = value; }
        public string BarRemark { get => _barRemark; set => _barRemark = value; }
        public string PgmName { get => _pgmName; set => _pgmName = value; }
        public int BarId { get => _barId; set => _barId = value; }
        public string BarLoc { get => _barLoc; set => _barLoc = value; }
        public string SubDirGroup { get => subDirGroup; internal set => subDirGroup = value; }

        public bool IsPniCompliant()
        {
            // The hyphen must sit after the first character, so a remark that starts with "-"
            // fails here.
            if (!string.IsNullOrWhiteSpace(BarRemark) && BarRemark.IndexOf("-") > 0)
            {
                if (BarRemark.Length > 1)
                {
                    // Removes every hyphen and needs the rest to be numeric characters; e.g.
                    // "12-34" becomes "1234" and passes, while "A-1" fails.
                    var hasBarIdNumber = BarRemark.Replace("-", string.Empty).All(c => char.IsNumber(c));

                    return hasBarIdNumber;
                }

            }
            return false;
        }
    }
}
