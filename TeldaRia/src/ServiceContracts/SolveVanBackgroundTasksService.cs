/*
 * Exposes one WCF operation, ForcePerform, that runs the background tasks at once while, per its
 * Description, leaving the normal schedule untouched.
 */
using System.ComponentModel;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    public interface SolveVanBackgroundTasksService
    {
        [OperationContract]
        [Description("Perform tasks, normal schedule is untouched")]
        void ForcePerform();
    }
}
