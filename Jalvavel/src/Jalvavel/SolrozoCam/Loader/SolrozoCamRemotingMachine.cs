/*
 * Reads cutting machine lists from a SolrozoCamRemotingContext. Each public method first registers
 * a "DorviLiaCuttingMachineManager" constructor whose single argument is the context's own
 * remoting item, then reads one list property from that manager and converts the result into a new
 * RemoteItem list. The registration has to come before the property read.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Loader
{
    /// <summary>
    /// Remote Unit SolrozoCam Machine
    /// </summary>
    public class SolrozoCamRemotingMachine : SolrozoCamRemotingBase
    {
        /// <summary>
        /// Create SolrozoCam Remoting
        /// </summary>
        public SolrozoCamRemotingMachine(string dllPath, string modelName = "") : base(dllPath, modelName)
        { }

        /// <summary>
        /// Get Machine list
        /// </summary>
        /// <returns></returns>
        public List<RemoteItem> GetCuttingMachineList(SolrozoCamRemotingContext context)
        {
            List<RemoteItem> list = new List<RemoteItem>();
            object result;
            DorviLiaRemotingItem ctx = context.RemotingContext;
            Type[] type = new Type[] { ctx.SolrozoCamType };
            // The parameter type is taken from the context item itself, so the declared type
            // matches the argument passed in.
            SetSolrozoCamConstructor("DorviLiaCuttingMachineManager", type, new object[] { ctx.SolrozoCamItem });
            result = this.SolrozoCamProperty("DorviLiaCuttingMachineManager", "CuttingMachineList");
            // ConvertRemoteItemList fills the list created above in place, and that same list is
            // returned.
            ConvertRemoteItemList(list, result);
            return list;
        }

        /// <summary>
        /// Same steps as GetCuttingMachineList, but reads the "CuttingMachine3DList" property
        /// instead.
        /// </summary>
        public List<RemoteItem> GetCuttingMachine3DList(SolrozoCamRemotingContext context)
        {
            List<RemoteItem> list = new List<RemoteItem>();
            object result;
            DorviLiaRemotingItem ctx = context.RemotingContext;
            Type[] type = new Type[] { ctx.SolrozoCamType };
            SetSolrozoCamConstructor("DorviLiaCuttingMachineManager", type, new object[] { ctx.SolrozoCamItem });
            result = this.SolrozoCamProperty("DorviLiaCuttingMachineManager", "CuttingMachine3DList");
            ConvertRemoteItemList(list, result);
            return list;
        }
    }
}
