/*
 * Supplies join expressions for a scheduling row, returns an empty string for all four weekly
 * possible-time values, and sets ERROR_CODE to -1 on construction.
 */
using Jalvavel.Logic;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public class SpaceRow : SchedulingBaseRow
    {
        public override string LateLoadingJoinExpression => aps.aicm( 264975 );

        public override string JoinExpression => aps.aicm( 264981);

        /// <summary>
        /// W1 through W4 each return an empty string, so this row holds no possible time for any
        /// week.
        /// </summary>
        public override object W1PossibleTime
        {
            get
            {
                return "";
            }
        }

        public override object W2PossibleTime
        {
            get
            {
                return "";
            }
        }

        public override object W3PossibleTime
        {
            get
            {
                return "";
            }
        }

        public override object W4PossibleTime
        {
            get
            {
                return "";
            }
        }

        public SpaceRow(string[] weeksToolTips) : base(weeksToolTips)
        {
            // This runs after the base constructor, so it replaces any ERROR_CODE value set there.
            ERROR_CODE = -1;
        }
    }
}
