/*
 * Declares one WCF operation returning the service's log as RemoteLogInfo; the known-type list
 * lets replies carry ServiceIdentity, DateTime and TimeSpan values.
 */
using System.ComponentModel;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    [ServiceKnownType(typeof(ServiceIdentity))]
    [ServiceKnownType(typeof(System.DateTime))]
    [ServiceKnownType(typeof(System.TimeSpan))]
    [ServiceKnownType(typeof(RemoteLogInfo))]
    public interface SolveVanRestAPIService
    {
        [OperationContract]
        [Description("Methode Web retournant le log du service")]
        RemoteLogInfo GetLogStream();
    }
}
