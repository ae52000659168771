using ValvoNia.Base.Attributes;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

#pragma warning disable
namespace TeldaRia
{
    /// <summary>
    /// Values are powers of two so contract types can be combined as bit flags. A new member needs
    /// the next unused bit, and zero means unknown.
    /// </summary>
    [DataContract]
    public enum ServiceContractType
    {
        [EnumMember]
        [TradKeyWord("UnknownContract")]
        UnknownContract = 0x0,
        [EnumMember]
        [TradKeyWord("Refresh3DContract")]
        Refresh3DContract = 0x1,
        [EnumMember]
        [TradKeyWord("FeedbackContract")]
        FeedbackContract = 0x2,
        [EnumMember]
        [TradKeyWord("BackgroundTasksContract")]
        BackgroundTasksContract = 0x4,
        [EnumMember]
        [TradKeyWord("ProdTallyContract")]
        ProdTallyContract = 0x8,
        [EnumMember]
        [TradKeyWord("MaintenancePlanContract")]
        MaintenancePlanContract = 0x10,
        [EnumMember]
        [TradKeyWord("RestAPIContract")]
        RestAPIContract = 0x20,
        [EnumMember]
        [TradKeyWord("MobileFeedbackRestAPIContract")]
        MobileFeedbackRestAPIContract = 0x40,
        // The name the mobile feedback REST service (145) gives its own contract.
        SpRestAPIService = MobileFeedbackRestAPIContract,
        [EnumMember]
        [TradKeyWord("InterfaceServiceContract")]
        InterfaceServiceContract = 0x80,
        [EnumMember]
        [TradKeyWord("CncServiceContract")]
        CncServiceContract = 0x100,
        // Other-version members that Jalvavel.Forms.Data's services screen (143) names: the back-end services found by mDNS, and the
        // plain service whose configuration shows no contract tab; own values (chosen).
        [EnumMember]
        BackendService = 0x200, // chosen
        [EnumMember]
        Standard = 0x400, // chosen
        // The names the PLM main window (184's SelbeRelPlm) gives the same contracts.
        Refresh3DServicesContract = Refresh3DContract,
        FeedbackServicesContract = FeedbackContract,
        BackgroundTasksServicesContract = BackgroundTasksContract,
        ProdTallyServicesContract = ProdTallyContract,
    }

    /// <summary>
    /// These numeric values cross the wire, so renumbering breaks existing clients and stored
    /// settings.
    /// </summary>
    [DataContract]
    public enum RecurrenceType
    {
        [EnumMember]
        [TradKeyWord("Desactiver")]
        Disable = 0,
        [EnumMember]
        [TradKeyWord("Minutes")]
        Minutes = 1,
        [EnumMember]
        [TradKeyWord("Semaines")]
        Weeks = 2,
    }

    [DataContract]
    public enum ServiceDiagnosticStatus
    {
        [EnumMember]
        OK,
        [EnumMember]
        Warning,
        [EnumMember]
        Error,
        // Other-version member the Feedback service (045) reports when its work folder is missing; the highest, so OveralStatus takes it over Error.
        [EnumMember]
        Critical,
        // The names the mobile REST service (145) gives the same states: Ok and Running for OK (its overall check wants Running), Stopped for its "NOK" states.
        Ok = OK,
        Running = OK,
        Stopped = Error,
        // The state the mobile REST service (145) cancels its web API on (a licence removed); own value (chosen), above Critical.
        [EnumMember]
        Removed = Critical + 1,
        // The state the PLM main window (184's SelbeRelPlm) leaves a service out of its count for (no answer); own value (chosen).
        [EnumMember]
        Unavailable = Removed + 1,
    }

    /// <summary>
    /// This has no data contract, so it is never exchanged through the service.
    /// </summary>
    public enum InteractiveMode
    {
        Install,
        Uninstall,
        Test,
    }

    /// <summary>
    /// Any type passed as object, as in GetConfiguration and SetConfiguration, must be listed as a
    /// known type here, or serialization fails at call time.
    /// </summary>
    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    [ServiceKnownType(typeof(ServiceIdentity))]
    [ServiceKnownType(typeof(ServiceParams.BackgroundTasksServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.Refresh3DServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.FeedbackServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.ProdTallyWSServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.MaintenancePlanServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.RestAPIServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.BackgroundTasksServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.InterfaceServiceParams))]
    [ServiceKnownType(typeof(ServiceParams.CncServiceParams))]
    [ServiceKnownType(typeof(RecurrenceType))]
    [ServiceKnownType(typeof(WeekRecurrenceDescription))]
    [ServiceKnownType(typeof(ServiceDiagnostic))]
    [ServiceKnownType(typeof(ServiceDiagnostics))]
    [ServiceKnownType(typeof(ServiceDiagnosticStatus))]
    [ServiceKnownType(typeof(ServiceContractType))]
    public interface SolveVanServiceBase
    {
        [OperationContract]
        ServiceIdentity GetIdentity();

        /// <summary>
        /// Hidden operations stay callable but are left out of the exported WSDL.
        /// </summary>
        [OperationContract]
        [OperationHiddenInWsdl]
        int LoadConfiguration();

        [OperationContract]
        [OperationHiddenInWsdl]
        bool WriteConfiguration();

        [OperationContract]
        [OperationHiddenInWsdl]
        object GetConfiguration();

        [OperationContract]
        [OperationHiddenInWsdl]
        bool SetConfiguration(object config);

        [OperationContract]
        [OperationHiddenInWsdl]
        ServiceDiagnostics GetDiagnostic();

        [OperationContract]
        [OperationHiddenInWsdl]
        string GetLog(DateTime startDate);

        [OperationContract]
        [OperationHiddenInWsdl]
        bool QueryStop();

        [OperationContract]
        [OperationHiddenInWsdl]
        void PerformReccuringTask();

        /// <summary>
        /// Only the getters are operations, so clients can read these flags but never set them.
        /// </summary>
        bool CanUseRecurrence { [OperationContract] get; }

        bool NeedProtection { [OperationContract] get; }
    }
}
