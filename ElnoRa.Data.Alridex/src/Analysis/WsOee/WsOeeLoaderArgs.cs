/*
 * Carries the inputs of one WsOeeLoader run. WsId and CpyId look up the workstation's schedule and
 * resource ids, and WsId also selects the rows LoadTn sums. StartDate picks the schedule day and,
 * with EndDate, bounds the duration query when no schedule intervals replace them.
 */
using System;

namespace ElnoRa.Data.Alridex.Analysis.WsOee
{
    public class WsOeeLoaderArgs
    {
        private int wsId;
        private int cpyId;
        private DateTime startDate;
        private DateTime endDate;

        public int WsId
        {
            get
            {
                return wsId;
            }
            set
            {
                this.wsId = value;
            }
        }
        public int CpyId
        {
            get
            {
                return cpyId;
            }
            set
            {
                this.cpyId = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                this.startDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                this.endDate = value;
            }
        }

    }
}
