/*
 * Calls a dynamically loaded DxfExport type in the RscTubeEditor assembly to get the default
 * technology parameters for a cutting machine, building it from the job item and the machine item,
 * and returns an empty list when nothing usable comes back.
 */
using System;


using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using Jalvavel.SolrozoCam.Loader;
namespace Jalvavel.DorviLia.Loader
{
    public class DorviLiaRemotingRscTubeEditor : DorviLiaRemotingBase
    {
        public DorviLiaRemotingRscTubeEditor(string dllPath, string modelName = "") :
            base(dllPath, modelName)
        {
        }

        public GenericTechnoParamsList GetTechnoParametersList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine)
        {

            GenericTechnoParamsList lTechList = new GenericTechnoParamsList();

            // With no machine, the remote call is skipped and an empty list is returned, never
            // null.
            if (cuttingMachine != null)
            {
                var job = context.RemotingContext;

                // The constructor is looked up by the runtime types of the job item and the
                // machine item, in that order.
                Type[] args = new Type[2];
                args[0] = job.DorviLiaType;
                args[1] = cuttingMachine.DorviLiaItem.GetType();

                SetDorviLiaConstructor("Jalvavel.Solrozo.RscTubeEditor.DxfExport", args, new object[] { job.DorviLiaItem, cuttingMachine.DorviLiaItem });

                object returnObj = DorviLiaMethod("Jalvavel.Solrozo.RscTubeEditor.DxfExport", "GetDefaultParametersList", null);

                // A null or differently typed result fails this check and falls through to the
                // empty list.
                if (returnObj is GenericTechnoParamsList)
                    return returnObj as GenericTechnoParamsList;
            }

            return lTechList;
        }
    }
}
