/*
 * Carries the settings and data tables for a simulation export as settable properties with no
 * checks. Silent starts false, SourcePPM null, and SelectionId and SimulationStatus zero, while
 * NestingIdList and every table stay null until a caller assigns them.
 */
using NormeLin.Plm.FabjobPi;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Production;
using NormeLin.Plm.ProcessingTtsTime;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Link
{
    public class FabJobSimulationExportParameters : Processes.Api.Model.Link.ILinkExportParameters
    {
        public int SelectionId { get; set; }
        public List<int> NestingIdList { get; set; }
        public bool Silent { get; set; } = false;

        //FabJob
        public ProcessProductionManager SourcePPM { get; set; } = null;
        public FabjobPi_Table FabJobPiTable { get; set; }
        public NestBar_Table NestBarTable { get; set; }
        public NestItem_Table NestItemTable { get; set; }
        public NestDetViewTable NestDetViewTable { get; set; }
        public ProcessingTtsTime_Table PttTable { get; set; }
        public int SimulationStatus { get; set; }
    }
}
