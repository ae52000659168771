/*
 * Serializable data contract for one part nested in a bar, carrying its position in the bar, the
 * project labels it belongs to, how many are needed and its dimensions. Every member except
 * UniqueId has a DataMember attribute, so only those travel when a DataContractSerializer writes
 * the object.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "BarPart")]
    [Description("BarPart")]
    public class BarParts
    {
        /// <summary>
        /// Without DataMember in an opt-in DataContract, this value is never written or read by the
        /// serializer, so it stays Guid.Empty on any deserialized instance unless code sets it
        /// afterwards.
        /// </summary>
        public Guid UniqueId { get; set; }

        /// <summary>
        /// NessBarId and BarId are separate integers; neither one is derived from the other here.
        /// </summary>
        [DataMember]
        [Description("Id de la barre dans laquelle est faite l'imbrication")]
        public int NessBarId { get; set; }

        [DataMember]
        [Description("Id de la barre")]
        public int BarId { get; set; }

        [DataMember]
        [Description("Ordre")]
        public int ItemOrd { get; set; }

        [DataMember]
        [Description("Nom du projet")]
        public string Project { get; set; }

        [DataMember]
        [Description("Repere")]
        public string Drawing { get; set; }

        [DataMember]
        [Description("Repere principal")]
        public string Assembly { get; set; }

        [DataMember]
        [Description("Repere secondaire")]
        public string Component { get; set; }

        [DataMember]
        [Description("Quantité")]
        public int Quantity { get; set; }

        [DataMember]
        [Description("Longueur")]
        public double Length { get; set; }

        [DataMember]
        [Description("Largeur")]
        public double Width { get; set; }
    }
}
