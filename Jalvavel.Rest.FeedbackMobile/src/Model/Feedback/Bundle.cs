/*
 * Data contract for one production bundle, extending ProductionEntity with its nesting and bundle
 * identifiers, lock state, workstation name, quantity figures and the list of parts in the bundle.
 * All properties carry DataMember, so each one is sent to and read from mobile clients.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "Bundle")]
    [Description("Bundle")]
    public class Bundle : ProductionEntity
    {
        [DataMember]
        [Description("IsMefLocked")]
        public bool IsMefLocked { get; set; }

        [DataMember]
        [Description("WsName")]
        public string WsName { get; set; }

        [DataMember]
        [Description("MefId")]
        public int MefId { get; set; }

        [DataMember]
        [Description("MefName")]
        public string MefName { get; set; }

        [DataMember]
        [Description("BundleNesId")]
        public int BundleNesId { get; set; }

        [DataMember]
        [Description("BundleNesBond")]
        public int BundleNesBond { get; set; }

        [DataMember]
        [Description("BundleId")]
        public int BundleId { get; set; }

        [DataMember]
        [Description("BundleOrd")]
        public int BundleOrd { get; set; }

        /// <summary>
        /// Held as text rather than as two numbers, so callers must build and parse it themselves;
        /// nothing here enforces its format.
        /// </summary>
        [DataMember]
        [Description("RemainingAndTotalQuantity")]
        public string RemainingAndTotalQuantity { get; set; }

        [DataMember]
        [Description("Casting")]
        public string Casting { get; set; }

        /// <summary>
        /// The internal setter limits writes to this assembly, but DataContractSerializer still
        /// fills the value during deserialization because it sets members by reflection.
        /// </summary>
        [DataMember]
        [Description("PcsQuantity")]
        public int PcsQuantity { get; internal set; }

        /// <summary>
        /// Not initialized by any constructor, so it is null unless assigned or present in the
        /// incoming payload.
        /// </summary>
        [DataMember]
        [Description("BundleParts")]
        public List<BundleParts> BundleParts { get; set; }

        /// <summary>
        /// These three quantities refer to the previous workstation; they are independent integers
        /// and no relation between them is checked here.
        /// </summary>
        [DataMember]
        [Description("Quantité à produire sur le poste de travail précédent")]
        public int PreviousQty { get; set; }

        [DataMember]
        [Description("Quantité produite sur le poste de travail précédent")]
        public int PreviousMonitorQty { get; set; }

        [DataMember]
        [Description("Quantité produite en sortie sur le poste de travail précédent")]
        public int PreviousMonitorOutputQty { get; set; }
    }
}
