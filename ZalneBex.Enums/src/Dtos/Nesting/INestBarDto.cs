namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nested bar.
	/// </summary>
	public interface INestBarDto
	{
		int AllowBothCut { get; set; }

		int? Amps { get; set; }

		int? AreCutAnglesChecked { get; set; }

		int AreParametersForced { get; set; }

		int BarNumber { get; set; }

		int BarType { get; set; }

		int? BundleId { get; set; }

		int? BundleOrder { get; set; }

		int CanBeExported { get; set; }

		int CheckState { get; set; }

		string Comment { get; set; }

		byte[] CompressedCam { get; set; }

		double? CutWidth { get; set; }

		double? CutWidthWithNotch { get; set; }

		double? EndBarOffcut { get; set; }

		string ExternalId { get; set; }

		byte[] FileISO { get; set; }

		byte[] FileSTL { get; set; }

		double? FrontWaste { get; set; }

		string GUID { get; set; }

		int Id { get; set; }

		int? IsCutWidthAdded { get; set; }

		int IsExported { get; set; }

		int IsNotValid { get; set; }

		int? IsRotated90 { get; set; }

		double? LengthUsed { get; set; }

		int? MachineId { get; set; }

		int? MainTrimCutId { get; set; }

		double? MaximumCutAngle { get; set; }

		double? MinLengthBetweenNotchPart { get; set; }

		double? MinimumCutAngle { get; set; }

		double? MinimumLengthBetweenNotches { get; set; }

		int? NestDorrevikId { get; set; }

		int NestingId { get; set; }

		double? NotchCutWidth { get; set; }

		int? NotchMode { get; set; }

		double? NotchRectangularToolWidth { get; set; }

		double? NotchSetupNumber { get; set; }

		double? OffcutLength { get; set; }

		int? OffcutPosition { get; set; }

		string PartLocalisation { get; set; }

		int? Quantity { get; set; }

		int RecalculateMode { get; set; }

		int RevisionNumber { get; set; }

		int? RobotTechnology { get; set; }

		double? SCLength { get; set; }

		double? ScrapMaxLength { get; set; }

		int? SecondaryTrimCutid { get; set; }

		double? SpaceBetweenCuts { get; set; }

		int? Stage { get; set; }

		int State { get; set; }

		double? Thickness { get; set; }

		double? ToolExceedingLength { get; set; }

		double? TotalWaste { get; set; }

		int TrimCutMode { get; set; }

		int? Typology { get; set; }

		int? Umanagement { get; set; }

		// Another version's copy of a bar that Jalvavel.Logic's PriceEnquiryService (.CreateOrdersFromPriceResponses) splits; written from that caller.
		object Clone();
	}
}
