// Stand-in for FabTrol Pro's part on a bar, with its DSTV data (FabTrol Pro is not served by any registry).
using System;

namespace Fabtrol.McKenzie.DataAbstraction.WorkCompletion.SupportClasses
{
    public class PartDetail
    {
        public Guid AssemblyInstanceGUID { get; set; }

        public string ProjectName { get; set; }

        public string PartPhaseIdentification { get; set; }

        public string PieceIdentification { get; set; }

        public string CNCData { get; set; }
    }
}
