/*
 * Exposes the shared cutting machine manager from DorviLiaManager. Each construction stores it in
 * a static field, so the newest front changes the target for all others, and every member forwards
 * to it. The one-argument constructor first runs the parameterless one to fetch the instance, then
 * hands it the given context through the DorviLiaContext setter.
 */
using Jalvavel.DorviLia.Wrapper.Model;
using Jalvavel.DorviLia.Wrapper.Interface;
using Jalvavel.DorviLia.Wrapper.InterfaceDorviLia;
using System.Collections.Generic;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    public class DorviLiaCuttingMachineManager : DorviLiaBase, IDorviLiaCuttingMachineManager
    {
        static IDorviLiaCuttingMachineManager _instance;

        public IDorviLiaContext DorviLiaContext
        {
            get { return _instance?.DorviLiaContext ?? null; }
            // With no shared instance the assignment is dropped and the getter keeps returning
            // null.
            set { if (_instance != null) _instance.DorviLiaContext = value; }
        }

        public List<DorviLiaCuttingMachine> CuttingMachineList
        {
            get { return _instance?.CuttingMachineList ?? null; }
        }

        public List<DorviLiaCuttingMachine> CuttingMachine3DList
        {
            get { return _instance?.CuttingMachine3DList ?? null; }
        }

        public DorviLiaCuttingMachineManager()
        {
            _instance = DorviLiaManager.GetDorviLiaCuttingMachineManagerInstance();
        }

        public DorviLiaCuttingMachineManager(IDorviLiaContext dorviLiaContext) : this()
        {
            this.DorviLiaContext = dorviLiaContext;
        }

        public ICutMachine GetCutMachine(long machineId)
        {
            return _instance?.GetCutMachine(machineId) ?? null;
        }
        
        public IEntityList GetToolClassList(long machineId)
        {
            return _instance?.GetToolClassList(machineId) ?? null;
        }
    }
}
