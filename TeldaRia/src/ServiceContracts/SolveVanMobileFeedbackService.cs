using System.ComponentModel;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    /// <summary>
    /// This contract uses its own namespace, so its messages do not match those of the "EvnoRen"
    /// contracts.
    /// </summary>
    [ServiceContract(Namespace = "MobileFeedback")]
    [OperationsHiddenInWsdlExportExtension]
    [ServiceKnownType(typeof(ServiceIdentity))]
    [ServiceKnownType(typeof(System.DateTime))]
    [ServiceKnownType(typeof(System.TimeSpan))]
    [ServiceKnownType(typeof(RemoteLogInfo))]
    public interface SolveVanMobileFeedbackService
    {
        /// <summary>
        /// Returns the log of this service only.
        /// </summary>
        [OperationContract]
        [Description("Methode Web retournant le log du service")]
        RemoteLogInfo GetLogStream();
    }
}
