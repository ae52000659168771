/*
 * Translates nest bar records between the domain interface in Objects.Nesting and the DTO
 * interface in ZalneBex.Nesting by copying each property by name onto a newly created concrete
 * object. ToPoco.NestBarDto goes from DTO to domain object, ToDto.NestBar goes the other way, and
 * ToDto.NestBarList applies ToDto.NestBar to each element of a list. The single-object methods
 * turn a null input into a null result instead of throwing, while the list method always returns a
 * list. No state is kept between calls, so the methods can be called in any order.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Nesting 
{
    /// <summary>
    /// Groups the two mapping directions as nested static classes, so callers write
    /// NestBarMapper.ToPoco.NestBarDto(...) or NestBarMapper.ToDto.NestBar(...).
    /// </summary>
    internal static class NestBarMapper
    {
        /// <summary>
        /// Direction DTO to domain object; the method here is named after its input type.
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            /// Builds a new Objects.Nesting.NestBar and fills it with the DTO's values; the caller
            /// receives it typed as INestBar, so later code sees only the interface members.
            /// </summary>
            internal static Objects.Nesting.INestBar NestBarDto(ZalneBex.Nesting.INestBarDto nestBarDto)
            {
                // Starts as null so that a missing DTO yields a null result rather than an
                // exception; callers have to check the return value.
                Objects.Nesting.INestBar nestBar = null;
                if (nestBarDto != null)
                {
                    // The initializer copies each listed property one to one with no checks, so a
                    // value such as a negative Quantity passes through unchanged. ContractId and
                    // ProjectId are not set here although ToDto.NestBar copies them, so a DTO to
                    // object conversion does not carry those two values across.
                    nestBar = new Objects.Nesting.NestBar
                    {
                        Id = nestBarDto.Id,
                        NestingId = nestBarDto.NestingId,
                        BarNumber = nestBarDto.BarNumber,
                        NestDorrevikId = nestBarDto.NestDorrevikId,
                        MachineId = nestBarDto.MachineId,
                        Comment = nestBarDto.Comment,
                        Thickness = nestBarDto.Thickness,
                        OffcutLength = nestBarDto.OffcutLength,
                        ScrapMaxLength = nestBarDto.ScrapMaxLength,
                        SCLength = nestBarDto.SCLength,
                        CutWidth = nestBarDto.CutWidth,
                        SpaceBetweenCuts = nestBarDto.SpaceBetweenCuts,
                        EndBarOffcut = nestBarDto.EndBarOffcut,
                        IsCutWidthAdded = nestBarDto.IsCutWidthAdded,
                        OffcutPosition = nestBarDto.OffcutPosition,
                        IsRotated90 = nestBarDto.IsRotated90,
                        Quantity = nestBarDto.Quantity,
                        BundleId = nestBarDto.BundleId,
                        BundleOrder = nestBarDto.BundleOrder,
                        AreCutAnglesChecked = nestBarDto.AreCutAnglesChecked,
                        MinimumCutAngle = nestBarDto.MinimumCutAngle,
                        MaximumCutAngle = nestBarDto.MaximumCutAngle,
                        NotchMode = nestBarDto.NotchMode,
                        NotchCutWidth = nestBarDto.NotchCutWidth,
                        MinimumLengthBetweenNotches = nestBarDto.MinimumLengthBetweenNotches,
                        ToolExceedingLength = nestBarDto.ToolExceedingLength,
                        NotchRectangularToolWidth = nestBarDto.NotchRectangularToolWidth,
                        MinLengthBetweenNotchPart = nestBarDto.MinLengthBetweenNotchPart,
                        NotchSetupNumber = nestBarDto.NotchSetupNumber,
                        CompressedCam = nestBarDto.CompressedCam,
                        RevisionNumber = nestBarDto.RevisionNumber,
                        RecalculateMode = nestBarDto.RecalculateMode,
                        IsNotValid = nestBarDto.IsNotValid,
                        AllowBothCut = nestBarDto.AllowBothCut,
                        IsExported = nestBarDto.IsExported,
                        State = nestBarDto.State,
                        RobotTechnology = nestBarDto.RobotTechnology,
                        GUID = nestBarDto.GUID,
                        Stage = nestBarDto.Stage,
                        PartLocalisation = nestBarDto.PartLocalisation,
                        TotalWaste = nestBarDto.TotalWaste,
                        FrontWaste = nestBarDto.FrontWaste,
                        LengthUsed = nestBarDto.LengthUsed,
                        BarType = nestBarDto.BarType,
                        AreParametersForced = nestBarDto.AreParametersForced,
                        CutWidthWithNotch = nestBarDto.CutWidthWithNotch,
                        ExternalId = nestBarDto.ExternalId,
                        CheckState = nestBarDto.CheckState,
                        Amps = nestBarDto.Amps,
                        Typology = nestBarDto.Typology,
                        Umanagement = nestBarDto.Umanagement,
                        FileISO = nestBarDto.FileISO,
                        FileSTL = nestBarDto.FileSTL,
                        TrimCutMode = nestBarDto.TrimCutMode,
                        CanBeExported = nestBarDto.CanBeExported,
                        MainTrimCutId = nestBarDto.MainTrimCutId,
                        SecondaryTrimCutid = nestBarDto.SecondaryTrimCutid
                    };
                }
                // Either the filled object or null, depending only on whether the DTO was null.
                return nestBar;
            }
        }

        /// <summary>
        /// Direction domain object to DTO, with a single-item method and a list method built on it.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            /// Mirror of ToPoco.NestBarDto that creates a concrete ZalneBex.Nesting.NestBarDto; it
            /// is also the per-element step of NestBarList.
            /// </summary>
            internal static ZalneBex.Nesting.INestBarDto NestBar(Objects.Nesting.INestBar nestBar)
            {
                // A null nestBar therefore returns null, which NestBarList then stores as a null
                // list entry.
                ZalneBex.Nesting.INestBarDto nestBarDto = null;
                if (nestBar != null)
                {
                    // Copies the same properties as ToPoco.NestBarDto in the same order, plus
                    // ContractId and ProjectId at the end; a property added to both types has to
                    // be added to this initializer and to the one in ToPoco to survive a round
                    // trip.
                    nestBarDto = new ZalneBex.Nesting.NestBarDto
                    {
                        Id = nestBar.Id,
                        NestingId = nestBar.NestingId,
                        BarNumber = nestBar.BarNumber,
                        NestDorrevikId = nestBar.NestDorrevikId,
                        MachineId = nestBar.MachineId,
                        Comment = nestBar.Comment,
                        Thickness = nestBar.Thickness,
                        OffcutLength = nestBar.OffcutLength,
                        ScrapMaxLength = nestBar.ScrapMaxLength,
                        SCLength = nestBar.SCLength,
                        CutWidth = nestBar.CutWidth,
                        SpaceBetweenCuts = nestBar.SpaceBetweenCuts,
                        EndBarOffcut = nestBar.EndBarOffcut,
                        IsCutWidthAdded = nestBar.IsCutWidthAdded,
                        OffcutPosition = nestBar.OffcutPosition,
                        IsRotated90 = nestBar.IsRotated90,
                        Quantity = nestBar.Quantity,
                        BundleId = nestBar.BundleId,
                        BundleOrder = nestBar.BundleOrder,
                        AreCutAnglesChecked = nestBar.AreCutAnglesChecked,
                        MinimumCutAngle = nestBar.MinimumCutAngle,
                        MaximumCutAngle = nestBar.MaximumCutAngle,
                        NotchMode = nestBar.NotchMode,
                        NotchCutWidth = nestBar.NotchCutWidth,
                        MinimumLengthBetweenNotches = nestBar.MinimumLengthBetweenNotches,
                        ToolExceedingLength = nestBar.ToolExceedingLength,
                        NotchRectangularToolWidth = nestBar.NotchRectangularToolWidth,
                        MinLengthBetweenNotchPart = nestBar.MinLengthBetweenNotchPart,
                        NotchSetupNumber = nestBar.NotchSetupNumber,
                        CompressedCam = nestBar.CompressedCam,
                        RevisionNumber = nestBar.RevisionNumber,
                        RecalculateMode = nestBar.RecalculateMode,
                        IsNotValid = nestBar.IsNotValid,
                        AllowBothCut = nestBar.AllowBothCut,
                        IsExported = nestBar.IsExported,
                        State = nestBar.State,
                        RobotTechnology = nestBar.RobotTechnology,
                        GUID = nestBar.GUID,
                        Stage = nestBar.Stage,
                        PartLocalisation = nestBar.PartLocalisation,
                        TotalWaste = nestBar.TotalWaste,
                        FrontWaste = nestBar.FrontWaste,
                        LengthUsed = nestBar.LengthUsed,
                        BarType = nestBar.BarType,
                        AreParametersForced = nestBar.AreParametersForced,
                        CutWidthWithNotch = nestBar.CutWidthWithNotch,
                        ExternalId = nestBar.ExternalId,
                        CheckState = nestBar.CheckState,
                        Amps = nestBar.Amps,
                        Typology = nestBar.Typology,
                        Umanagement = nestBar.Umanagement,
                        FileISO = nestBar.FileISO,
                        FileSTL = nestBar.FileSTL,
                        TrimCutMode = nestBar.TrimCutMode,
                        CanBeExported = nestBar.CanBeExported,
                        MainTrimCutId = nestBar.MainTrimCutId,
                        SecondaryTrimCutid = nestBar.SecondaryTrimCutid,
                        ContractId = nestBar.ContractId,
                        ProjectId = nestBar.ProjectId
                    };
                }
                return nestBarDto;
            }

            /// <summary>
            /// Maps a list element by element, keeping order and count: for an input of three bars
            /// where the second is null, the result has three entries with null in the middle.
            /// </summary>
            internal static List<ZalneBex.Nesting.INestBarDto> NestBarList(List<Objects.Nesting.INestBar> nestBars)
            {
                // Created before the checks so that a null or empty input yields an empty list,
                // never null; NestingMapper.NestingListToNestingListDto instead returns null for a
                // null input.
                var nestBarDtos = new List<ZalneBex.Nesting.INestBarDto>();
                // The Count test only skips a loop that would add nothing for an empty list
                // anyway; the null test is what keeps foreach from throwing a
                // NullReferenceException.
                if ((nestBars != null) && (nestBars.Count > 0))
                {
                    foreach (var nestBar in nestBars)
                        nestBarDtos.Add(NestBar(nestBar));
                }
                // Each call returns a new list, so adding to or removing from it does not change
                // the input list.
                return nestBarDtos;
            }
        }
    }
}
