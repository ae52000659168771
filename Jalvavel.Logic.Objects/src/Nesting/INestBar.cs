/*
 * Describes one bar in a nesting: its nesting and bar number, optional machine and bundle
 * placement, cut and notch settings, stored CAM and file bytes, and state, export, check and
 * trim-cut values, plus optional contract and project links.
 */
using Jalvavel.Logic.Objects.Nesting;

namespace Jalvavel.Logic.Objects.Nesting
{
    public interface INestBar : ILogicObject
    {
        #region SQL PROPERTIES

        int Id { get; set; }
        int NestingId { get; set; }

        int BarNumber { get; set; }

        int? NestDorrevikId { get; set; }

        int? MachineId { get; set; }

        string Comment { get; set; }
        double? Thickness { get; set; }
        double? OffcutLength { get; set; }

        double? ScrapMaxLength { get; set; }

        double? SCLength { get; set; }

        double? CutWidth { get; set; }
        double? SpaceBetweenCuts { get; set; }
        double? EndBarOffcut { get; set; }

        /// <summary>
        /// IsCutWidthAdded, IsRotated90 and AreCutAnglesChecked are nullable ints rather than
        /// bools, so readers must handle null apart from every integer value.
        /// </summary>
        int? IsCutWidthAdded { get; set; }

        int? OffcutPosition { get; set; }

        int? IsRotated90 { get; set; }

        int? Quantity { get; set; }

        int? BundleId { get; set; }
        int? BundleOrder { get; set; }

        int? AreCutAnglesChecked { get; set; }

        double? MinimumCutAngle { get; set; }

        double? MaximumCutAngle { get; set; }

        /// <summary>
        /// NotchMode is a nullable int, so a bar can carry no notch mode at all.
        /// </summary>
        int?  NotchMode { get; set; }

        double? NotchCutWidth { get; set; }
        double? MinimumLengthBetweenNotches { get; set; }
        double? ToolExceedingLength { get; set; }
        double? NotchRectangularToolWidth { get; set; }

        double? MinLengthBetweenNotchPart { get; set; }

        double? NotchSetupNumber { get; set; }

        /// <summary>
        /// Raw bytes, and this contract does not define the compression format.
        /// </summary>
        byte[] CompressedCam { get; set; }

        int RevisionNumber { get; set; }

        int RecalculateMode { get; set; }

        /// <summary>
        /// IsNotValid, AllowBothCut, IsExported, AreParametersForced and CanBeExported are
        /// non-nullable ints, unlike the nullable flag members above.
        /// </summary>
        int IsNotValid { get; set; }

        int AllowBothCut { get; set; }

        int IsExported { get; set; }

        int State { get; set; }

        int? RobotTechnology { get; set; }

        string GUID { get; set; }

        int? Stage { get; set; }

        string PartLocalisation { get; set; }

        /// <summary>
        /// TotalWaste, FrontWaste and LengthUsed are nullable, so each may be unknown for a bar.
        /// </summary>
        double? TotalWaste { get; set; }

        double? FrontWaste { get; set; }

        double?  LengthUsed { get; set; }

        int BarType { get; set; }

        int AreParametersForced { get; set; }

        double? CutWidthWithNotch { get; set; }

        string ExternalId { get; set; }

        int CheckState { get; set; }

        int? Amps { get; set; }

        int? Typology { get; set; }

        int? Umanagement { get; set; }

        /// <summary>
        /// FileISO and FileSTL are byte arrays held beside CompressedCam.
        /// </summary>
        byte[] FileISO { get; set; }

        byte[] FileSTL { get; set; }

        int TrimCutMode { get; set; }

        int CanBeExported { get; set; }

        int? MainTrimCutId { get; set; }

        /// <summary>
        /// The name ends in a lowercase "id", so implementers must match this spelling exactly.
        /// </summary>
        int? SecondaryTrimCutid { get; set; }

        int? ContractId { get; set; }

        int? ProjectId { get; set; }

        int? CutPartRatNedId { get; set; }

        int? CutPartNedId { get; set; }

        int? CutPartMefId { get; set; }

        #endregion
    }
}
