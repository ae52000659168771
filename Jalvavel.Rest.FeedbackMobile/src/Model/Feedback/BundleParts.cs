/*
 * Data contract describing one piece inside a bundle: its nesting id, order in the bundle, the bar
 * it comes from, its length, width and remnant, and its profile, grade and treatment text.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "BundleParts")]
    [Description("BundleParts")]
    public class BundleParts
    {
        /// <summary>
        /// Has no DataMember attribute, so the serializer skips it and a deserialized instance
        /// carries Guid.Empty here.
        /// </summary>
        public Guid UniqueId { get; set; }

        [DataMember]
        [Description("Id du nesting")]
        public int NesId { get; set; }

        [DataMember]
        [Description("Ordre dans le lot")]
        public int BdlOrd { get; set; }

        /// <summary>
        /// BarId and BarIdt are two distinct integers for the same bar; neither is computed from
        /// the other here.
        /// </summary>
        [DataMember]
        [Description("Id de la barre")]
        public int BarId { get; set; }

        [DataMember]
        [Description("Numéro de la barre")]
        public int BarIdt { get; set; }

        [DataMember]
        [Description("Longueur")]
        public double Length { get; set; }

        [DataMember]
        [Description("Largeur")]
        public double Width { get; set; }

        [DataMember]
        [Description("Chute")]
        public double Remnant { get; set; }

        [DataMember]
        [Description("Profil")]
        public string Profil { get; set; }

        [DataMember]
        [Description("Grade")]
        public string Material { get; set; }

        [DataMember]
        [Description("Treatment")]
        public string Treatment { get; set; }
    }
}
