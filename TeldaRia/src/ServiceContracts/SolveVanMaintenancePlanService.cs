/*
 * Declares one WCF operation that triggers the application-level maintenance plan and reports the
 * outcome as one of three statuses.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    /// <summary>
    /// Listed among the contract's known types so replies can carry it; as a DataContract enum, its
    /// members travel by name, not by number.
    /// </summary>
    [DataContract]
    public enum PerformApplicationLevelMaintenancePlanStatus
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
    [ServiceKnownType(typeof(PerformApplicationLevelMaintenancePlanStatus))]
    [ServiceKnownType(typeof(ServiceIdentity))]
    [ServiceKnownType(typeof(System.DateTime))]
    [ServiceKnownType(typeof(System.TimeSpan))]
    [ServiceKnownType(typeof(RemoteLogInfo))]
    public interface SolveVanMaintenancePlanService
    {
        [OperationContract]
        [OperationHiddenInWsdl]
        [Description("Methode Web permettant de déclencher le plan de maintenance au niveau application (visible uniquement depuis PLM)")]
        PerformApplicationLevelMaintenancePlanStatus PerformApplicationLevelMaintenancePlan();
    }
}
