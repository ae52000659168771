#region Using
#region Systèmes
using System.ComponentModel;
using System.Runtime.Serialization;
#endregion
#endregion

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Shipment Service Model for SP Domain more informations on the profile to be chosen 
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "Assembly")]
    [Description("Assembly")]
    public class AssemblyPart
    {
        /// <summary>
        /// the assembly id 
        /// </summary>
        private int assemblyId;
        /// <summary>
        /// the product id
        /// </summary>
        private int productId;
        /// <summary>
        /// the product name
        /// </summary>
        private string productName;
        /// <summary>
        /// the product quantity
        /// </summary>
        private int quantity;
        /// <summary>
        /// the profile name
        /// </summary>
        private string profileName;
        /// <summary>
        /// the profile length
        /// </summary>
        private double profileLength;
        /// <summary>
        /// the profile width
        /// </summary>
        private double profileWidth;
        /// <summary>
        /// the material name
        /// </summary>
        private string materialName;
        /// <summary>
        /// the painting name
        /// </summary>
        private string paintingName;
        /// <summary>
        /// the treatment name
        /// </summary>
        private string treatmentName;
        /// <summary>
        /// the group name
        /// </summary>
        private string groupName;
        /// <summary>
        /// the description
        /// </summary>
        private string description;
        /// <summary>
        /// Comment 1
        /// </summary>
        private string comment1;
        /// <summary>
        /// Comment 2
        /// </summary>
        private string comment2;
        /// <summary>
        /// Comment 3
        /// </summary>
        private string comment3;
        /// <summary>
        /// Comment 4
        /// </summary>
        private string comment4;

        /// <summary>
        /// the assembly id 
        /// </summary>
        [DataMember]
        [Description("Id de l'assemblage à laquelle appartient la pièce")]
        public int AssId
        {
            // The wire name is the property name AssId, not the field name, because DataMember
            // sets no Name. Renaming the property changes the contract that existing mobile
            // clients read. The type goes out as "Assembly" in the "ShippingMobile" namespace.
            get { return this.assemblyId; }
            set { this.assemblyId = value; }
        }
        /// <summary>
        /// the product id 
        /// </summary>
        [DataMember]
        [Description("Id de la piece de l'assemblage")]
        public int PceId
        {
            // When PceId is absent from an incoming message, it keeps its default of 0, because
            // DataMember is not marked IsRequired. So 0 here can mean either "not sent" or a real
            // id of 0.
            get { return this.productId; }
            set { this.productId = value; }
        }
        /// <summary>
        /// the product name 
        /// </summary>
        [DataMember]
        [Description("Nom de la piece de l'assemblage")]
        public string PceName
        {
            // String members stay null unless a value is set or received. Consumers of PceName
            // should expect null as well as empty.
            get { return this.productName; }
            set { this.productName = value; }
        }
        /// <summary>
        /// the product quantity
        /// </summary>
        [DataMember]
        [Description("Quantité")]
        public int Quantity
        {
            // Quantity is a plain int with no range check. Zero and negative values are stored and
            // serialized as given.
            get { return this.quantity; }
            set { this.quantity = value; }
        }
        /// <summary>
        /// the profile name
        /// </summary>
        [DataMember]
        [Description("Nom du profil")]
        public string Profil
        {
            // The member is serialized as "Profil". Its spelling is part of the contract, so
            // correcting it would break clients that bind by name.
            get { return this.profileName; }
            set { this.profileName = value; }
        }
        /// <summary>
        /// the profile length
        /// </summary>
        [DataMember]
        [Description("Longueur de la piece de l'assemblage")]
        public double PceLength
        {
            // PceLength and PceWidth are doubles with no unit or bounds enforced here. An unset
            // value serializes as 0.
            get { return this.profileLength; }
            set { this.profileLength = value; }
        }
        /// <summary>
        /// the profile width
        /// </summary>
        [DataMember]
        [Description("Largeur de la piece de l'assemblage")]
        public double PceWidth
        {
            // Without an Order on DataMember, DataContractSerializer writes members
            // alphabetically, so PceWidth follows PceName and PceLength on the wire.
            get { return this.profileWidth; }
            set { this.profileWidth = value; }
        }
        /// <summary>
        /// the material name
        /// </summary>
        [DataMember]
        [Description("Nom du matériau")]
        public string Material
        {
            // The Description attribute text is metadata for documentation tools only. It does not
            // affect serialization.
            get { return this.materialName; }
            set { this.materialName = value; }
        }
        /// <summary>
        /// the painting name
        /// </summary>
        [DataMember]
        [Description("Nom du matériau")]
        public string Painting
        {
            // Painting holds its own value, separate from Material, even though both carry the
            // same Description text.
            get { return this.paintingName; }
            set { this.paintingName = value; }
        }
        /// <summary>
        /// the treatment name
        /// </summary>
        [DataMember]
        [Description("Traitement")]
        public string Treatment
        {
            // The getter returns the stored field as is, with no trimming or normalization.
            get { return this.treatmentName; }
            set { this.treatmentName = value; }
        }
        /// <summary>
        /// the group name
        /// </summary>
        [DataMember]
        [Description("Nom du groupe de profile")]
        public string Group
        {
            // The member is serialized as "Group" regardless of the groupName field behind it.
            get { return this.groupName; }
            set { this.groupName = value; }
        }
        /// <summary>
        /// the description
        /// </summary>
        [DataMember]
        [Description("Description")]
        public string Description
        {
            // This Description property is unrelated to the System.ComponentModel Description
            // attribute applied above it.
            get { return this.description; }
            set { this.description = value; }
        }
        /// <summary>
        /// Comment 1
        /// </summary>
        [DataMember]
        [Description("Comment 1")]
        public string Comment1
        {
            // Comment1 to Comment4 are four independent free-text slots. No ordering or fill rule
            // is applied between them.
            get { return this.comment1; }
            set { this.comment1 = value; }
        }
        /// <summary>
        /// Comment 2
        /// </summary>
        [DataMember]
        [Description("Comment 2")]
        public string Comment2
        {
            // An unset value is null and is serialized as a nil element by DataContractSerializer.
            get { return this.comment2; }
            set { this.comment2 = value; }
        }
        /// <summary>
        /// Comment 3
        /// </summary>
        [DataMember]
        [Description("Comment 3")]
        public string Comment3
        {
            // Renaming any CommentN property renames its wire member.
            get { return this.comment3; }
            set { this.comment3 = value; }
        }
        /// <summary>
        /// Comment 4
        /// </summary>
        [DataMember]
        [Description("Comment 4")]
        public string Comment4
        {
            // With no Order on DataMember, the serializer sorts alphabetically, so Comment1 to
            // Comment4 precede Description.
            get { return this.comment4; }
            set { this.comment4 = value; }
        }

        /// <summary>
        /// Default contructor
        /// </summary>
        public AssemblyPart()
        {

        }
    }
}
