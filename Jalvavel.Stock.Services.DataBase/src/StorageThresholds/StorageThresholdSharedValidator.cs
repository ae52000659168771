/*
 * Builds the FluentValidation rules for any IStorageThresholdShared: Length and Width must be
 * present and non-negative, Minimum and Maximum must each be positive when set, and two
 * whole-object checks run through CheckRange and CheckSecondRange.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using FluentValidation;
using ZalneBex.Core.SqlData;
using Jalvavel.Stock.StorageThresholds;
using cp = Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Services.DataBase.StorageThresholds;

/// <inheritdoc />
[SuppressMessage("ReSharper", "StringLiteralTypo")]
public partial class StorageThresholdSharedValidator : AbstractValidator<IStorageThresholdShared>
{
    /// <summary>
    /// Создает новый объект для действия с моделью типа <see cref="IStorageThresholdShared"/>.
    /// </summary>
    public StorageThresholdSharedValidator()
    {
        #region Устанавливаем правила

        // WithMessage attaches only to GreaterThanOrEqualTo, so a null Length reports NotNull's
        // default message; 0 passes, -1 fails.
        RuleFor(x => x.Length)
            .NotNull()
            .GreaterThanOrEqualTo(0)
            .WithMessage(cp.Localize.Default.AdditionalValidator_PropertyIsNotNullAndGreaterThanOrEqual);
        
        RuleFor(x => x.Width)
            .NotNull()
            .GreaterThanOrEqualTo(0)
            .WithMessage(cp.Localize.Default.AdditionalValidator_PropertyIsNotNullAndGreaterThanOrEqual);

        // CheckRange is reached only when both bounds are set; with either one null this rule is
        // skipped.
        RuleFor(x => x)
            .Must(x => CheckRange(x))
            .When(x => x.Minimum.HasValue && x.Maximum.HasValue)
            .WithMessage(cp.Localize.Default.Threshold_Minimum_And_Maximum_Range_Is_Invalid);

        // With no When condition, CheckSecondRange runs on every object, whether bounds are null
        // or not.
        RuleFor(x => x)
            .Must(x => CheckSecondRange(x))
            .WithMessage(cp.Localize.Default.Threshold_Must_Have_Minimum_Or_Maximum_Or_Both);

        // The When guard keeps a null Minimum from failing, since a lifted null > 0 is false; 0
        // fails, 5 passes.
        RuleFor(x => x)
            .Must(x => x.Minimum > 0)
            .When(x => x.Minimum.HasValue)
            .WithMessage(cp.Localize.Default.ValidationTemplate_Thresholds_Greater_Minimum_0);

        // Same as Minimum: a set Maximum of 0 fails, while a null Maximum is skipped.
        RuleFor(x => x)
            .Must(x => x.Maximum > 0)
            .When(x => x.Maximum.HasValue)
            .WithMessage(cp.Localize.Default.ValidationTemplate_Thresholds_Greater_Maximum_0);

        #endregion
    }
}
