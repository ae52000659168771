/*
 * Wraps calls into a separately loaded SolrozoCam library. Every public method takes a remoting
 * context and a cutting machine, sets up the remote SolrozoCamRemotingRscEditor construction
 * through SetSolrozoCamConstructor, then invokes one named method through SolrozoCamMethod and
 * converts the untyped result. Each wrapper repeats the constructor setup right before its own
 * method call, so no call depends on setup left by an earlier one. A null cutting machine never
 * reaches the remote side; each method then returns its own fallback of null, false or an empty
 * collection. The typed wrappers drop remote results of an unexpected type the same way.
 */
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.SolrozoCam.Loader
{
    /// <summary>
    /// Each method builds a fresh pair of constructor argument types from the context's
    /// SolrozoCamType and the runtime type of the machine's SolrozoCamItem, so the remote
    /// constructor is matched against the actual item class rather than a declared type; a null
    /// SolrozoCamItem therefore throws NullReferenceException at GetType.
    /// </summary>
    public class SolrozoCamRemotingRscEditor : SolrozoCamRemotingBase
    {

        /// <summary>
        /// dllPath and modelName are handed unchanged to the base class.
        /// </summary>
        public SolrozoCamRemotingRscEditor(string dllPath, string modelName = "") : base(dllPath, modelName)
        {
        }

        /// <summary>
        /// Returns the remote value as text, or null when cuttingMachine is null or the remote call
        /// yields null; context is dereferenced without a check, so a null context throws
        /// NullReferenceException.
        /// </summary>
        public string GetParameter(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, string parameterKey)
        {
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[0];
                object res = null;

                argsType = new Type[2];
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                // The constructor argument values, the context's item followed by the machine's
                // item, are kept in the same order as argsType.
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "GetParameter", new object[] { parameterKey });
                // Booleans are turned into integers before ToString, so true comes back as "1" and
                // false as "0" rather than "True" or "False"; any other type uses its own
                // ToString.
                if (res?.GetType().FullName == "System.Boolean")
                {
                    res = (bool)res ? 1 : 0;
                }
                return res?.ToString() ?? null;
            }

            return null;
        }

        /// <summary>
        /// Same flow as GetParameter but calls the remote GetUserParameter, and the
        /// boolean-to-"1"/"0" conversion applies here too.
        /// </summary>
        public string GetUserParameter(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, string parameterKey)
        {
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[0];
                object res = null;

                argsType = new Type[2];
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "GetUserParameter", new object[] { parameterKey });
                if (res?.GetType().FullName == "System.Boolean")
                {
                    res = (bool)res ? 1 : 0;
                }
                return res?.ToString() ?? null;
            }

            return null;
        }


        /// <summary>
        /// Never returns null: a null machine or a result that is not a GenericToolList yields the
        /// empty list created up front. The trace marker "2" is logged only when the remote list is
        /// returned, "1" for the fallback.
        /// </summary>
        public GenericToolList GetToolList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, ToolType[] toolTypes)
        {
            Log.WriteLog(LogEventType.TRACE);
            GenericToolList toolList = new GenericToolList();
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[2];
                object res = null;
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "GetToolList", new object[] { toolTypes });

                if (res is GenericToolList)
                {
                    Log.WriteLog(LogEventType.TRACE, "2");
                    return res as GenericToolList;
                }
            }
            Log.WriteLog(LogEventType.TRACE, "1");
            return toolList;
        }

        /// <summary>
        /// Returns null rather than an empty object when the machine is null or the remote result
        /// is not a TrapDoor, so callers must check for null.
        /// </summary>
        public TrapDoor GetMachineTrapDoor(SolrozoCamRemotingContext context, RemoteItem cuttingMachine)
        {
            TrapDoor trapDoor = null;
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[2];
                object res = null;
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "GetMachineTrapDoor");

                if (res is TrapDoor)
                {
                    trapDoor = res as TrapDoor;
                }
            }
            return trapDoor;
        }

        public Dictionary<string, List<string>> GetPartListTools(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, string[] partGuidList)
        {
            Dictionary<string, List<string>> listPartTools = null;
            // A null or empty GUID array skips the remote call entirely and the method returns
            // null, as it also does for a result of another type; for example an empty string[]
            // gives null, not an empty dictionary.
            if (partGuidList != null && partGuidList.Count() > 0 && cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[2];
                object res = null;
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "GetPartListTools", new object[] { partGuidList });

                if (res is Dictionary<string, List<string>>)
                {
                    listPartTools = res as Dictionary<string, List<string>>;
                }
            }
            return listPartTools;

        }

        public bool IsSlaveToolPresent(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, string parentIdentString, ToolType[] toolTypes)
        {
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;
                Type[] argsType = new Type[2];
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                object res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "IsSlaveToolPresent", new object[] { parentIdentString, toolTypes });
                // A null result becomes false, while a non-null result that is not a boolean
                // throws InvalidCastException from the unboxing cast.
                return (bool) (res ?? false);
            }

            return false;
        }

        /// <summary>
        /// Like GetToolList, falls back to the new empty GenericTechnoParamsList instead of null
        /// when the machine is null or the result has another type.
        /// </summary>
        public GenericTechnoParamsList GetTechnoParametersList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine)
        {
            GenericTechnoParamsList paramList = new GenericTechnoParamsList();
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[2];
                object res = null;
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "GetTechnoParametersList");

                if (res is GenericTechnoParamsList)
                {
                    return res as GenericTechnoParamsList;
                }
            }
            return paramList;
        }

        /// <summary>
        /// fixValue is forwarded as the single remote argument, and the result follows the same
        /// null-to-false rule and cast as IsSlaveToolPresent.
        /// </summary>
        public bool CheckMachineConfiguration(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, bool fixValue)
        {
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[0];
                object res = null;

                argsType = new Type[2];
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "CheckMachineConfiguration", new object[] { fixValue });
                return (bool)(res ?? false);
            }

            return false;
        }

        /// <summary>
        /// Passes fixValue and paramFile to the remote method in that order; paramFile gets no null
        /// or existence check here before it is forwarded.
        /// </summary>
        public bool CheckMachineUserParamConfiguration(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, bool fixValue, string paramFile)
        {
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[0];
                object res = null;

                argsType = new Type[2];
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "CheckMachineUserParamConfiguration", new object[] { fixValue, paramFile });
                return (bool)(res ?? false);
            }

            return false;
        }

        /// <summary>
        /// Returns the remote TechnoStyleList when the result has that type, otherwise the empty
        /// list created before the call, so the result is never null.
        /// </summary>
        public TechnoStyleList GetTechnoStyleList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine)
        {
            TechnoStyleList styleList = new TechnoStyleList();
            if (cuttingMachine != null)
            {
                DorviLiaRemotingItem remoteContext = context.RemotingContext;

                Type[] argsType = new Type[2];
                object res = null;
                argsType[0] = remoteContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor("SolrozoCamRemotingRscEditor", argsType, new object[] { remoteContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem });
                res = SolrozoCamMethod("SolrozoCamRemotingRscEditor", "GetTechnoStyleList");

                if (res is TechnoStyleList)
                {
                    return res as TechnoStyleList;
                }
            }
            return styleList;
        }
    }

}
