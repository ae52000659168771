/*
 * Carries the feedback-mobile settings as one flat data contract with no behavior of its own.
 * Callers fill the properties, and the serializer exchanges every DataMember-marked one under the
 * FeedbackMobile namespace, with Description attributes supplying display labels. A member missing
 * from an incoming payload keeps its default of false, 0 or null. The constant mirrors a
 * workstation parameter key from WsParamGetter and is not serialized.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;

namespace Jalvavel.Rest.FeedbackMobile.Model
{
    /// <summary>
    /// The contract name and namespace are set explicitly, so renaming the class or its namespace
    /// leaves the serialized name unchanged. Only members marked DataMember are written, which
    /// keeps the constant out of the payload.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "ConfigurationFbk")]
    [Description("ConfigurationFbk")]
    public class ConfigurationFbk
    {
        /// <summary>The workstation parameter that keeps the last assembly tracking (read back by WsParamGetter.GetLastCastInput).</summary>
        public const string LAST_ASSY_TRACK_ID = NormeLin.Plm.WSPARAM.WsParamGetter.FbkKeepCastInput;

        /// <summary>
        /// Activation du temps de production individuel ou non des contrats
        /// </summary>
        [DataMember]
        [Description("IsIndivProdTime")]
        public bool IsIndivProdTime { get ; set ; }

        /// <summary>
        /// This is a free-form string that nothing here restricts, so any check on its values
        /// belongs to the code that reads it.
        /// </summary>
        [DataMember]
        [Description("Casting Status")]
        public string CastingStatus { get ; set ; }

        [DataMember]
        [Description("Package Component")]
        public string PackageComponent { get ; set ; }

        [DataMember]
        [Description("Package Auto")]
        public string PackageAuto { get ; set ; }

        /// <summary>
        /// Gestion des colis
        /// </summary>
        [DataMember]
        [Description("Package Management")]
        public bool PackageManagement { get ; set ; }

        [DataMember]
        [Description("Contract Management")]
        public bool Contract { get ; set ; }

        /// <summary>
        /// It is kept as a string rather than an enum, so an unexpected mode still deserializes
        /// without error and has to be handled by whoever reads it.
        /// </summary>
        [DataMember]
        [Description("Priority Mode")]
        public string PriorityMode { get ; set ; }

        [DataMember]
        [Description("Next Previous Workstations")]
        public bool NextPrevWorkstations { get ; set ; }

        /// <summary>
        /// It is 0 when not set or absent from the payload, and nothing here validates it.
        /// </summary>
        [DataMember]
        [Description("Company Id")]
        public int CompanyId { get ; set ; }

        /// <summary>
        /// Gestion des documents
        /// </summary>
        [DataMember]
        [Description("Gestion des documents")]
        public bool DocumentManagement { get ; internal set ; }

        /// <summary>
        /// Mode pointage
        /// </summary>
        [DataMember]
        [Description("Mode Pointage")]
        public bool CheckingProduction { get ; set ; }

        [DataMember]
        [Description("Mode de représentation des repères pour les expéditions et le colisage")]
        public string PackageComponentsView { get; set; }

        [DataMember]
        [Description("Carriage Auto Num")]
        public bool CarriageAutoNum { get ; set ; }

        [DataMember]
        [Description("Phase and job management")]
        public bool PhaseAndJobManagement { get ; set ; }

        /// <summary>
        /// Analyse présence des employés
        /// </summary>
        [DataMember]
        [Description("Employee attendance analysis")]
        public bool EmployeeAttendanceAnalysis { get ; set ; }

        [DataMember]
        [Description("Attendance-based Operations")]
        public bool OperationsBasedOnAttendance { get ; set ; }

        [DataMember]
        [Description("Preparation Degree Management")]
        public bool PreparationDegreeManagement { get ; set ; }
    }
}
