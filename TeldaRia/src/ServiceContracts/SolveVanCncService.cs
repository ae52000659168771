/*
 * Defines the CNC service's WCF contract: a status enum and three operations that return a status
 * summary, the current log and that log's file path. The ServiceKnownType list lets the serializer
 * accept the reply types, plus DateTime and TimeSpan values inside them.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    [DataContract]
    public enum CncServiceStatus
    {
        /// <summary>
        /// EnumMember makes each status travel by its member name, so renaming a member changes
        /// what clients receive.
        /// </summary>
        [EnumMember]
        Idle,
        [EnumMember]
        InProgress,
        [EnumMember]
        Error,
        [EnumMember]
        Unknown,
    }

    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    [ServiceKnownType(typeof(ServiceIdentity))]
    [ServiceKnownType(typeof(CncServiceStatusResponse))]
    [ServiceKnownType(typeof(CncServiceStatus))]
    [ServiceKnownType(typeof(System.DateTime))]
    [ServiceKnownType(typeof(System.TimeSpan))]
    [ServiceKnownType(typeof(RemoteLogInfo))]
    public interface SolveVanCncService
    {
        [OperationContract]
        [Description("Methode Web donnant un résumé de l'état du service.")]
        CncServiceStatusResponse GetStatus();

        [OperationContract]
        [Description("Methode Web retournant le log en cours.")]
        RemoteLogInfo GetLogStream();

        [OperationContract]
        [Description("Methode Web retournant le chemin du log en cours.")]
        string GetServiceLogPath();
    }
}
