using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using ZalneBex.Core;

using System.Diagnostics;

namespace ZalneBex.Default.Entities.Common.Profile;

/// <summary>
/// Represents a profile with its properties and geometry.
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}, Category = {Category}")]
public sealed class ProfileEntity : BaseIdEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// Gets or sets the name of the profile.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the description of the profile.
    /// </summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the category of the profile.
    /// </summary>
    public ProfileCategoryEntity Category { get; set; } = ProfileCategoryEntity.StandardIBeam;
    
    /// <summary>
    /// Gets or sets the unit system of the profile.
    /// </summary>
    public UnitSystemEntity Unit { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the profile is visible.
    /// </summary>
    public bool Visible { get; set; } = true;

    /// <summary>
    /// Gets or sets the maximum scrap of the profile.
    /// </summary>
    public double MaximumScrap { get; set; }

    /// <summary>
    /// Gets or sets the height of the profile.
    /// </summary>
    public double? H { get; set; }

    /// <summary>
    /// Gets or sets the width of the profile.
    /// </summary>
    public double? B { get; set; }

    /// <summary>
    /// Gets or sets the thickness of the profile.
    /// </summary>
    public double? C { get; set; }

    /// <summary>
    /// Gets or sets the thickness of the profile.
    /// </summary>
    public double? A { get; set; }

    /// <summary>
    /// Gets or sets the radius of the profile.
    /// </summary>
    public double? E { get; set; }

    /// <summary>
    /// Gets or sets the radius of the profile.
    /// </summary>
    public double? R { get; set; }

    /// <summary>
    /// Gets or sets the height of the profile.
    /// </summary>
    public double? H1 { get; set; }

    /// <summary>
    /// Gets or sets the width of the profile.
    /// </summary>
    public double? B1 { get; set; }

    /// <summary>
    /// Gets or sets the thickness of the profile.
    /// </summary>
    public double? C1 { get; set; }

    /// <summary>
    /// Gets or sets the thickness of the profile.
    /// </summary>
    public double? A1 { get; set; }

    /// <summary>
    /// Gets or sets the radius of the profile.
    /// </summary>
    public double? E1 { get; set; }

    /// <summary>
    /// Gets or sets the radius of the profile.
    /// </summary>
    public double? R1 { get; set; }

    /// <summary>
    /// Gets or sets the radius of the profile.
    /// </summary>
    public double? R2 { get; set; }

    /// <summary>
    /// Nullable with no initializer, so it stays null until assigned. Like the other optional
    /// dimensions, null is a distinct state from zero and should be kept apart from 0.
    /// </summary>
    public double? Ex { get; set; }

    /// <summary>
    /// Nullable with no initializer, so it stays null until assigned. Code reading it alongside Ex
    /// has to handle either one being null on its own.
    /// </summary>
    public double? Ey { get; set; }

    /// <summary>
    /// Nullable with no initializer, so it stays null unless set. Unlike MaximumScrap or
    /// LinearWeight, it has no zero default to fall back on.
    /// </summary>
    public double? Tr { get; set; }

    /// <summary>
    /// Paired by name with Tr, following the H/H1 and B/B1 pattern, but set independently. One can
    /// be null while the other holds a value.
    /// </summary>
    public double? Tr1 { get; set; }

    /// <summary>
    /// Nullable with no initializer, so it stays null until assigned. Any arithmetic on it must
    /// deal with null first; C# lifted operators on double? return null rather than throw.
    /// </summary>
    public double? Prc { get; set; }

    /// <summary>
    /// Paired by name with Prc but stored independently, so either may be null while the other is
    /// set. Copying a profile means copying both.
    /// </summary>
    public double? Prc1 { get; set; }

    /// <summary>
    /// Gets or sets the geometry of the profile.
    /// </summary>
    public byte[]? Geometry { get; set; }

    /// <summary>
    /// Gets or sets the image of the profile.
    /// </summary>
    public byte[]? Image { get; set; }

    /// <summary>
    /// Gets or sets the category of the parametric representation of the profile.
    /// </summary>
    public ProfilePrsCategoryEntity? PrsType { get; set; }

    /// <summary>
    /// Gets or sets the first dimension of the profile.
    /// </summary>
    public double? PrsDim1 { get; set; }

    /// <summary>
    /// Gets or sets the second dimension of the profile.
    /// </summary>
    public double? PrsDim2 { get; set; }

    /// <summary>
    /// Gets or sets the third dimension of the profile.
    /// </summary>
    public double? PrsDim3 { get; set; }

    /// <summary>
    /// Gets or sets the fourth dimension of the profile.
    /// </summary>
    public double? PrsDim4 { get; set; }

    /// <summary>
    /// Gets or sets the category of the nesting type of the profile.
    /// </summary>
    public ProfileNestingTypeEntity NestingType { get; set; }

    /// <summary>
    /// Gets or sets the linear weight of the profile.
    /// </summary>
    public double LinearWeight { get; set; }

    /// <summary>
    /// Gets or sets the linear surface of the profile.
    /// </summary>
    public double LinearSurface { get; set; }

    /// <summary>
    /// Gets or sets the section of the profile.
    /// </summary>
    public double Section { get; set; }

    /// <inheritdoc />
    public DateTime CreationDate { get; set; } = DateTime.Now;

    /// <inheritdoc />
    public DateTime ModificationDate { get; set; } = DateTime.Now;

    /// <inheritdoc />
    public int? CreationUserId { get; set; } = -1;

    /// <inheritdoc />
    public int? ModificationUserId { get; set; } = -1;

    /// <inheritdoc />
    public UserEntity? CreationUser { get; set; }

    /// <inheritdoc />
    public UserEntity? ModificationUser { get; set; }

    // Relationships

    /// <summary>
    /// Gets or sets the collection of offcuts in which this profile is cutted.
    /// </summary>
    public ICollection<PlateOffcutEntity>? PlateOffcuts { get; set; }

    /// <summary>
    /// Gets or sets the collection of stock articles associated with the profile.
    /// </summary>
    public ICollection<StockArticleEntity>? StockArticles { get; set; }
}
