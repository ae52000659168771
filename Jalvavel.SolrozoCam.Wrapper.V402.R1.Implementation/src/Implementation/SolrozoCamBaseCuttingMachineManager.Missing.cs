using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// The 3D machine list that the wrapper interface (of a later version) asks for; this version holds none. Written as
    /// the 4.1.3 wrapper (042) has it: the entities of the 3D machine type, read once.
    /// </summary>
    public partial class SolrozoCamBaseCuttingMachineManager
    {
        private const string CUT3D_MACHINE_TYPE_KEY = "_CUT3D_MACHINE_TYPE";

        private List<SolrozoCamCuttingMachine> _cutting3DMachineList;

        public List<SolrozoCamCuttingMachine> CuttingMachine3DList
        {
            get
            {
                if (SolrozoCamContext != null)
                {
                    if (_cutting3DMachineList == null)
                    {
                        var entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(CUT3D_MACHINE_TYPE_KEY);
                        entityList.Fill(false);
                        _cutting3DMachineList = entityList.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }
                    return _cutting3DMachineList;
                }
                return null;
            }
        }
    }
}
