/*
 * Describes a kind of shipping package: its name, mode, gross and net dimensions, tare weight and
 * maximum load, all as plain settable properties. The DataContract attribute fixes its serialized
 * name and namespace independently of the CLR type.
 */
using System.ComponentModel;
using System.Runtime.Serialization;


namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
	/// <summary>
	/// The contract name and namespace are written into serialized data, so changing either breaks
	/// compatibility with peers that expect the current values, while renaming the class alone does
	/// not.
	/// </summary>
	[DataContract(Name = "PackageType", Namespace = "ShippingMobile")]
	[Description("PackageType")]

	public class PackageType
	{
		#region Properties

		[DataMember]
		[Description("Id du colis.")]
		public int PackageTypeId { get; set; }

		[DataMember]
		[Description("Package Type Name.")]
		public string PackageTypeName { get; set; }

		[DataMember]
		[Description("Hauteur brute du colis")]
		public double PackageTypeGrossHeight { get; set; }

		[DataMember]
		[Description("Package longueur brute.")]
		public double PackageTypeGrossLength { get; set; }

		[DataMember]
		[Description("Largeur brute du colis")]
		public double PackageTypeGrossWidth { get; set; }

		[DataMember]
		[Description("Poids brut du package.")]
		public double PackageTypeGrossWeight { get; set; }

		[DataMember]
		[Description("Package Type Mode.")]
		public string PackageTypeMode { get; set; }

		/// <summary>
		/// Net and gross measurements, tare and maximum load are stored separately; nothing here
		/// checks that net values fit inside gross ones.
		/// </summary>
		[DataMember]
		[Description("Hauteur nette du colis")]
		public double PackageTypeNetHeight { get; set; }

		[DataMember]
		[Description("Longueur net du colis")]
		public double PackageTypeNetLength { get; set; }

		[DataMember]
		[Description("Largeur net du colis")]
		public double PackageTypeNetWidth { get; set; }

		[DataMember]
		[Description("Tare du colis.")]
		public double PackageTypeTarWeight { get; set; }

		[DataMember]
		[Description("Charge maximale du colis.")]
		public double PackageTypeMaxWeight { get; set; }


		#endregion

		#region Constructor

		/// <summary>
		/// Leaves numbers at 0 and strings null until callers or the serializer set them.
		/// </summary>
		public PackageType()
		{
		}

		#endregion
	}
}
