namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nested bar.
	/// </summary>
	public class NestBarDto : INestBarDto, System.ICloneable
	{
		public int AllowBothCut { get; set; }

		public int? Amps { get; set; }

		public int? AreCutAnglesChecked { get; set; }

		public int AreParametersForced { get; set; }

		public int BarNumber { get; set; }

		public int BarType { get; set; }

		public int? BundleId { get; set; }

		public int? BundleOrder { get; set; }

		public int CanBeExported { get; set; }

		public int CheckState { get; set; }

		public string Comment { get; set; }

		public byte[] CompressedCam { get; set; }

		public double? CutWidth { get; set; }

		public double? CutWidthWithNotch { get; set; }

		public double? EndBarOffcut { get; set; }

		public string ExternalId { get; set; }

		public byte[] FileISO { get; set; }

		public byte[] FileSTL { get; set; }

		public double? FrontWaste { get; set; }

		public string GUID { get; set; }

		public int Id { get; set; }

		public int? IsCutWidthAdded { get; set; }

		public int IsExported { get; set; }

		public int IsNotValid { get; set; }

		public int? IsRotated90 { get; set; }

		public double? LengthUsed { get; set; }

		public int? MachineId { get; set; }

		public int? MainTrimCutId { get; set; }

		public double? MaximumCutAngle { get; set; }

		public double? MinLengthBetweenNotchPart { get; set; }

		public double? MinimumCutAngle { get; set; }

		public double? MinimumLengthBetweenNotches { get; set; }

		public int? NestDorrevikId { get; set; }

		public int NestingId { get; set; }

		public double? NotchCutWidth { get; set; }

		public int? NotchMode { get; set; }

		public double? NotchRectangularToolWidth { get; set; }

		public double? NotchSetupNumber { get; set; }

		public double? OffcutLength { get; set; }

		public int? OffcutPosition { get; set; }

		public string PartLocalisation { get; set; }

		public int? Quantity { get; set; }

		public int RecalculateMode { get; set; }

		public int RevisionNumber { get; set; }

		public int? RobotTechnology { get; set; }

		public double? SCLength { get; set; }

		public double? ScrapMaxLength { get; set; }

		public int? SecondaryTrimCutid { get; set; }

		public double? SpaceBetweenCuts { get; set; }

		public int? Stage { get; set; }

		public int State { get; set; }

		public double? Thickness { get; set; }

		public double? ToolExceedingLength { get; set; }

		public double? TotalWaste { get; set; }

		public int TrimCutMode { get; set; }

		public int? Typology { get; set; }

		public int? Umanagement { get; set; }

		public int? ContractId { get; set; }

		public int? ProjectId { get; set; }

		// Another version's copy of a bar that Jalvavel.Logic's PriceEnquiryService (.CreateOrdersFromPriceResponses) splits (a shallow copy: the caller then gives it its own id, number and quantity).
		public object Clone() => MemberwiseClone();
	}
}
