/*
 * Defines the interface service's WCF contract: two status enums and operations for a status
 * summary and the current log. RunImportStatus is listed as a known type even though no operation
 * here returns it directly, so replies that carry it inside another type can still be
 * deserialized.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    [DataContract]
    public enum InterfaceServiceStatus
    {
        [EnumMember]
        Idle,
        [EnumMember]
        InProgress,
        [EnumMember]
        Error,
        [EnumMember]
        Unknown,
    }

    /// <summary>
    /// Unlike InterfaceServiceStatus it has no Unknown member, and OK takes the implicit value 0.
    /// </summary>
    [DataContract]
    public enum RunImportStatus
    {
        [EnumMember]
        OK,
        [EnumMember]
        InProgress,
        [EnumMember]
        Error,
    }

    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    [ServiceKnownType(typeof(ServiceIdentity))]
    [ServiceKnownType(typeof(RunImportStatus))]
    [ServiceKnownType(typeof(InterfaceServiceStatusResponse))]
    [ServiceKnownType(typeof(InterfaceServiceStatus))]
    [ServiceKnownType(typeof(System.DateTime))]
    [ServiceKnownType(typeof(System.TimeSpan))]
    [ServiceKnownType(typeof(RemoteLogInfo))]
    public interface SolveVanInterfaceService
    {
        [OperationContract]
        [Description("Methode Web donnant un résumé de l'état du service.")]
        InterfaceServiceStatusResponse GetStatus();

        [OperationContract]
        [Description("Methode Web retournant le log en cours.")]
        RemoteLogInfo GetLogStream();
    }
}
