using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    /// <summary>
    /// Results of triggering a run. InProgress lets a caller tell that a run was already active
    /// from a failure.
    /// </summary>
    [DataContract]
    public enum PerformApplicationLevelRefresh3DStatus
    {
        [EnumMember]
        OK,
        [EnumMember]
        InProgress,
        [EnumMember]
        Error,
        // Other-version member that Jalvavel.Forms.Data's services screen (143) names (no run was needed); own value (chosen).
        [EnumMember]
        NotNeeded = 3, // chosen
    }

    /// <summary>
    /// Unknown is a separate member from Error, so clients can tell an unknown state apart from a
    /// failure.
    /// </summary>
    [DataContract]
    public enum Refresh3DStatus
    {
        [EnumMember]
        Idle,
        [EnumMember]
        InProgress, 
        [EnumMember]
        Error,
        [EnumMember]
        Unknown,
        // Other-version state that the 3D refresh service (068) sets when a run ends; own value (chosen).
        [EnumMember]
        Completed,
        // Other-version status that 082's message checkers (MessageCheckers) report as an error (the service has no queue); own value (chosen).
        [EnumMember]
        NoQueue
    }

    /// <summary>
    /// Response types and the values nested in them must be listed here to serialize.
    /// </summary>
    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    [ServiceKnownType(typeof(ServiceIdentity))]
    [ServiceKnownType(typeof(PerformApplicationLevelRefresh3DStatus))]
    [ServiceKnownType(typeof(Refresh3DGetStatusResponse))]
    [ServiceKnownType(typeof(Refresh3DStatus))]
    [ServiceKnownType(typeof(System.DateTime))]
    [ServiceKnownType(typeof(System.TimeSpan))]
    [ServiceKnownType(typeof(RemoteLogInfo))]
    public interface SolveVanRefresh3DService
    {
        /// <summary>
        /// Hidden from WSDL, so only clients that already know this contract can trigger it.
        /// </summary>
        [OperationContract]
        [OperationHiddenInWsdl]
        [Description("Methode Web permettant de déclencher un Refresh3D au niveau application (visible uniquement depuis PLM)")]
        PerformApplicationLevelRefresh3DStatus PerformApplicationLevelRefresh3D(); 
        
        /// <summary>
        /// Covers the last Refresh3D run, or the current one while it is in progress.
        /// </summary>
        [OperationContract]
        [Description("Methode Web donnant un résumé de l'état du dernier/en cours Refresh3D")]
        Refresh3DGetStatusResponse GetStatus();
        
        [OperationContract]
        [Description("Methode Web retournant le log du dernier/en cours Refresh3D")]
        RemoteLogInfo GetLogStream();
    }
}
