namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// AssemblyPart
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Assembly")]
    [Description("Assembly")]
    public class AssemblyPart
    {
        /// <summary>
        /// Gets or sets the Assembly Id   
        /// </summary>
        [DataMember]
        [Description("Id de l'assemblage à laquelle appartient la pièce")]
        public int AssId { get; set; }

        /// <summary>
        /// Gets or sets the Pce id
        /// </summary>
        [DataMember]
        [Description("Id de la piece de l'assemblage")]
        public int PceId { get; set; }
        /// <summary>
        /// Gets or sets the PceName
        /// </summary>
        [DataMember]
        [Description("Nom de la piece de l'assemblage")]
        public string PceName { get; set; }

        /// <summary>
        /// Gets or sets the Quantity
        /// </summary>
        [DataMember]
        [Description("Quantité")]
        public int Quantity { get; set; }

        /// <summary>
        /// Gets or sets the ProfilName
        /// </summary>
        [DataMember]
        [Description("Nom du profil")]
        public string Profil { get; set; }

        /// <summary>
        /// Gets or sets the piece length
        /// </summary>
        [DataMember]
        [Description("Longueur de la piece de l'assemblage")]
        public double PceLength { get; set; }

        /// <summary>
        /// Gets or sets the piece width
        /// </summary>
        [DataMember]
        [Description("Largeur de la piece de l'assemblage")]
        public double PceWidth { get; set; }

        /// <summary>
        /// Gets or sets the Material
        /// </summary>
        [DataMember]
        [Description("Nom du matériau")]
        public string Material { get; set; }

        /// <summary>
        /// Gets or sets the Painting
        /// </summary>
        [DataMember]
        [Description("Nom du matériau")]
        public string Painting { get; set; }

        /// <summary>
        /// Gets or sets the Treatment
        /// </summary>
        [DataMember]
        [Description("Traitement")]
        public string Treatment { get; set; }

        /// <summary>
        /// Gets or sets the Group
        /// </summary>
        [DataMember]
        [Description("Nom du groupe de profile")]
        public string Group { get; set; }

        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        [DataMember]
        [Description("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the Comment1
        /// </summary>
        [DataMember]
        [Description("Comment 1")]
        public string Comment1 { get; set; }

        /// <summary>
        /// Gets or sets the Comment2
        /// </summary>
        [DataMember]
        [Description("Comment 2")]
        public string Comment2 { get; set; }

        /// <summary>
        /// Gets or sets the Comment3
        /// </summary>
        [DataMember]
        [Description("Comment 3")]
        public string Comment3 { get; set; }

        /// <summary>
        /// Gets or sets the Comment4
        /// </summary>
        [DataMember]
        [Description("Comment 4")]
        public string Comment4 { get; set; }
    }
}
