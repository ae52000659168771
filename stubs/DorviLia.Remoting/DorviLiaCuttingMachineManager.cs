// Stand-in for the CAM program's remoting wrapper (DorviLia.Remoting.exe): the cutting machines of the model; only the
// members 026's loaders call.
using System.Collections.Generic;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    public class DorviLiaCuttingMachineManager
    {
        private readonly DorviLiaContext context;

        public DorviLiaCuttingMachineManager(DorviLiaContext dorviLiaContext)
        {
            context = dorviLiaContext;
        }

        public List<DorviLiaCuttingMachine> CuttingMachineList => context.Model.CuttingMachines;
    }
}
