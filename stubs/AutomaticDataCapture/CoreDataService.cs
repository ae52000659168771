// Stand-in for FabTrol Pro's core data access (FabTrol Pro is not served by any registry).
// It reads FabTrol Pro's assembly tables, which this stand-in does not hold.
using System;
using Fabtrol.AutomaticDataCapture.Core.ViewModel;

namespace Fabtrol.AutomaticDataCapture
{
    public class CoreDataService
    {
        public AssemblyDetail GetAssemblyInstance(UserSession session, Guid assemblyInstanceKey)
        {
            throw new NotSupportedException("FabTrol Pro's assembly tables are not part of this stand-in.");
        }
    }
}
