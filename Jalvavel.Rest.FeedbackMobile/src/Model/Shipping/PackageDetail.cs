/*
 * Holds one line of a shipping package's contents as a serializable data object: ids linking it to
 * the package, drawing, assembly, part, workstation, phase and job, plus names, quantities,
 * dimensions and weights. Every property is a plain auto-property except PackageIdStr and
 * ComIdStr, which rebuild a string form of their id on each read. No property checks or derives
 * from another, so keeping quantities, ids and names consistent is up to whoever fills the object.
 * The debugger view shows only PackageId.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;


namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
	[DebuggerDisplay("PackageId={PackageId}")]
	public partial class PackageDetail
	{
		#region Properties

		/// <summary>
		/// The id properties are nullable, so null means "not set" instead of a sentinel such as 0.
		/// </summary>
		[DataMember]
		[Description("Id de l'objet")]
		public int? PackageDetailId { get; set; }

		[DataMember]
		[Description("Id du bordereau")]
		public int? PackageId { get; set; }

		/// <summary>
		/// Has no setter and stores nothing; it reflects PackageId at read time. A null PackageId
		/// does not throw here, because Nullable&lt;int&gt;.ToString handles the no-value case.
		/// </summary>
		[DataMember]
		[Description("Identifiant du package associé, au format chaine.")]
		public string PackageIdStr
		{
			get { return PackageId.ToString(); }
		}

		[DataMember]
		[Description("Id du plan")]
		public int? DrawingId { get; set; }

		[DataMember]
		[Description("Id de l'assemblage")]
		public int? AssemblyId { get; set; }

		[DataMember]
		[Description("Id de la pièce")]
		public int? PceId { get; set; }

		/// <summary>
		/// These three quantities are independent stored values; none is computed from the others
		/// or from Quantity and QuantityLeft in this class.
		/// </summary>
		[DataMember]
		[Description("Quantité associée")]
		public int PackageDetailQty { get; set; }

		[DataMember]
		[Description("Quantité associée")]
		public int PackageDetailPceQty { get; set; }

		[DataMember]
		[Description("Quantité associée")]
		public int PackageDetailAssQty { get; set; }

		[DataMember]
		[Description("Révision")]
		public int PackageDetailRev { get; set; }

		[DataMember]
		[Description("Identifiant du poste de travail associé")]
		public int? WsId { get; set; }

		[DataMember]
		[Description("Identifiant de la phase associée")]
		public int? PhaseId { get; set; }

		[DataMember]
		[Description("Identifiant du lancement associé")]
		public int? JobId { get; set; }

		[DataMember]
		[Description("Identifiant du fabdet associé")]
		public int? LmfId { get; set; }

		[DataMember]
		[Description("Nom du lancement associé.")]
		public int? ShippingFreeProduct { get; set; }

		[DataMember]
		[Description("Identifiant de l'affaire associé.")]
		public int ComId { get; set; }

		/// <summary>
		/// Reads ComId on each call; since ComId is a non-nullable int, an unset value gives the
		/// text of 0 instead of being empty.
		/// </summary>
		[DataMember]
		[Description("Identifiant de l'affaire associée au format chaine.")]
		public string ComIdStr
		{
			get { return ComId.ToString(); }
		}

		[DataMember]
		[Description("Nom de l'affaire associée.")]
		public string ComName { get; set; }

		[DataMember]
		[Description("Nom du plan associé")]
		public string DrawingName { get; set; }

		[DataMember]
		[Description("Nom de l'assemblage associé.")]
		public string AssemblyName { get; set; }

		[DataMember]
		[Description("Identifiant de la pièce maitre.")]
		public int AssemblyPri { get; set; }

		[DataMember]
		[Description("Nom de la pièce associée.")]
		public string PceName { get; set; }

		[DataMember]
		[Description("Nom du profil associé")]
		public string ProfilName { get; set; }

		[DataMember]
		[Description("Poids brut")]
		public double GrossWeight { get; set; }

		[DataMember]
		[Description("Poids net")]
		public double NetWeight { get; set; }

		[DataMember]
		[Description("Longueur.")]
		public double Length { get; set; }

		[DataMember]
		[Description("Largeur.")]
		public double Width { get; set; }

		[DataMember]
		[Description("Profondeur.")]
		public double Depth { get; set; }

		[DataMember]
		[Description("Description")]
		public string Description { get; set; }

		[DataMember]
		[Description("Commentaire")]
		public string Commentaire { get; set; }

		[DataMember]
		[Description("Surface.")]
		public double Surface { get; set; }

		[DataMember]
		[Description("Quantité.")]
		public int Quantity { get; set; }

		[DataMember]
		[Description("Quantité restante.")]
		public int QuantityLeft { get; set; }

		[DataMember]
		[Description("Id de la Mef.")]
		public int? DetId { get; set; }

		[DataMember]
		[Description("Nom de la Mef.")]
		public string DetName { get; set; }

		[DataMember]
		[Description("Id de la pièce maitre.")]
		public int? AssMsrOrFinishedId { get; set; }

		[DataMember]
		[Description("Indicateur de présence d'un document associé au colis")]
		public int PackageDocumentFlag { get; set; }

		/// <summary>
		/// These flags, unlike the surrounding properties, carry no DataMember attribute, and
		/// nothing in this class keeps them mutually exclusive.
		/// </summary>
		public bool IsAssembly { get; set; }

		public bool IsPackage { get; set; }

		public bool IsPart { get; set; }

		public bool IsFreeProduct { get; set; }

		public bool IsBooProduct { get; set; }

		public bool IsAvailable { get; set; }

		[DataMember]
		public int PackageQuantity { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every member at its default: nullable ids null, ints and doubles 0, strings null
		/// and flags false.
		/// </summary>
		public PackageDetail()
		{
		}

		#endregion
	}
}
