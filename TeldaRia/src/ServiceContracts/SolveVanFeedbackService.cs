/*
 * Exposes one WCF operation that forces feedback data collection at once and returns an int
 * result.
 */
using System.ComponentModel;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    public interface SolveVanFeedbackService
    {
        [OperationContract]
        [Description("Force collection of feedback data")]
        int ForceDataCollection();
    }
}
