/*
 * Holds one nest bar as a plain set of settable properties with no logic of its own, so every
 * value is stored and read exactly as assigned. Required columns use non-nullable types, while
 * most cutting settings, lengths and link ids are nullable, so a record can leave them unset.
 * Binary payloads are kept as raw byte arrays.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// Represent a nest bar in db and the application.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, NestingId={this.NestingId}, NestDorrevikId={this.NestDorrevikId}")]
    public class NestBar : INestBar, ILogicObject
    {
        /// <summary>
        /// Identity of the bar record. It appears in the debugger display with NestingId and
        /// NestDorrevikId, so renaming any of these three breaks that display string.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// NestingId and BarNumber are non-nullable, so a bar that was never given them reads as
        /// zero rather than as absent.
        /// </summary>
        public int NestingId { get; set; }

        public int BarNumber { get; set; }

        /// <summary>
        /// Nullable, unlike NestingId, so code reading it must handle a bar that has no value here.
        /// </summary>
        public int? NestDorrevikId { get; set; }

        public int? MachineId { get; set; }

        public string Comment { get; set; }

        public double? Thickness { get; set; }

        public double? OffcutLength { get; set; }

        public double? ScrapMaxLength { get; set; }

        public double? SCLength { get; set; }

        public double? CutWidth { get; set; }

        public double? SpaceBetweenCuts { get; set; }

        public double? EndBarOffcut { get; set; }

        /// <summary>
        /// Several settings such as this one are held as nullable ints rather than bools, so
        /// callers compare numbers and must treat null apart from zero.
        /// </summary>
        public int? IsCutWidthAdded { get; set; }

        public int? OffcutPosition { get; set; }

        public int? IsRotated90 { get; set; }

        public int? Quantity { get; set; }

        public int? BundleId { get; set; }

        public int? BundleOrder { get; set; }

        public int? AreCutAnglesChecked { get; set; }

        public double? MinimumCutAngle { get; set; }

        public double? MaximumCutAngle { get; set; }

        public int? NotchMode { get; set; }

        public double? NotchCutWidth { get; set; }

        public double? MinimumLengthBetweenNotches { get; set; }

        public double? ToolExceedingLength { get; set; }

        public double? NotchRectangularToolWidth { get; set; }

        public double? MinLengthBetweenNotchPart { get; set; }

        public double? NotchSetupNumber { get; set; }

        /// <summary>
        /// Stored as given; nothing in this class compresses or expands the bytes, and a null array
        /// is allowed.
        /// </summary>
        public byte[] CompressedCam { get; set; }

        public int RevisionNumber { get; set; }

        public int RecalculateMode { get; set; }

        /// <summary>
        /// IsNotValid, AllowBothCut, IsExported and State are plain ints, so each starts at zero on
        /// a new instance.
        /// </summary>
        public int IsNotValid { get; set; }

        public int AllowBothCut { get; set; }

        public int IsExported { get; set; }

        public int State { get; set; }

        public int? RobotTechnology { get; set; }

        /// <summary>
        /// Kept as a string, so no format check happens when it is assigned.
        /// </summary>
        public string GUID { get; set; }

        public int? Stage { get; set; }

        public string PartLocalisation { get; set; }

        public double? TotalWaste { get; set; }

        public double? FrontWaste { get; set; }

        public double? LengthUsed { get; set; }

        public int BarType { get; set; }

        public int AreParametersForced { get; set; }

        public double? CutWidthWithNotch { get; set; }

        public string ExternalId { get; set; }

        public int CheckState { get; set; }

        public int? Amps { get; set; }

        public int? Typology { get; set; }

        public int? Umanagement { get; set; }

        /// <summary>
        /// FileISO and FileSTL hold raw bytes like CompressedCam; the property keeps a reference to
        /// the array it is given, so changing that array later also changes what the bar holds.
        /// </summary>
        public byte[] FileISO { get; set; }

        public byte[] FileSTL { get; set; }

        public int TrimCutMode { get; set; }

        public int CanBeExported { get; set; }

        public int? MainTrimCutId { get; set; }

        public int? SecondaryTrimCutid { get; set; }

        public int? ContractId { get; set; }

        public int? ProjectId { get; set; }

        /// <summary>
        /// The three cut part ids are independent nullable links; nothing here requires any of them
        /// to be set.
        /// </summary>
        public int? CutPartRatNedId { get; set; }

        public int? CutPartNedId { get; set; }

        public int? CutPartMefId { get; set; }
    }
}
