using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.ProfileItems
{

  /// <summary>
  /// Represents a profile such as channel, angle, pipe, etc.
  /// </summary>
  [DebuggerDisplay("ID={this.Id} | Name={this.GetProfile()?.Name} ProfileId={this.ProfileId} Length={this.Length} Width={this.Width}")]
  [JsonConverter(typeof(Cam3DItemJsonConverter<ProfileItem>))]
  public partial class ProfileItem : Cam3DItem, ICloneable
  {
    /// <summary>
    /// Gets or sets the Profile unique identifier.
    /// </summary>
    public int? ProfileId { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="ProfileItem"/> length.
    /// </summary>
    /// <value>
    /// The length.
    /// </value>
    public double Length { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="ProfileItem"/> width, if has value.
    /// </summary>
    /// <value>
    /// The width.
    /// </value>
    public double? Width { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProfileItem"/> class.
    /// </summary>
    public ProfileItem() : this(null, 0, null) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProfileItem"/> class for a profile, a length and an optional width.
    /// </summary>
    public ProfileItem(int? profileId, double length, double? width = null)
    {
      ProfileId = profileId;
      Length = length;
      Width = width;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProfileItem"/> class.
    /// </summary>
    /// <param name="clone">The <see cref="ProfileItem"/> clone.</param>
    public ProfileItem(ProfileItem clone)
    {
      // Only Length and Width are copied; ProfileId and the inherited members are left to the
      // default constructor chain.
      Length = clone.Length;
      Width = clone.Width;
    }

    /// <summary>
    /// Returns a new ProfileItem built through the copy constructor, so it carries only Length and
    /// Width.
    /// </summary>
    public object Clone()
    {
      return new ProfileItem(this);
    }

    /// <summary>
    /// Check if this instance and profileItem are equals.
    /// </summary>
    /// <param name="other">The <see cref="ICam3DItem"/> to compare.</param>
    /// <returns><c>true</c> if equals, <c>false</c> otherwise.</returns>
    public override bool Equals(ICam3DItem? other)
    {
      var e = other as ProfileItem;
      // Widths match when both are null or both are set and within 0.000001. ProfileId must be
      // equal. Lengths count as equal within 0.000001, so 2.0 and 2.0000005 match.
      if (e is object && ProfileId == e.ProfileId &&
        ((Width is null && e.Width is null) || (Width is object && e.Width is object && Math.Abs(Width.Value - e.Width.Value) < 0.000001)) &&
        Math.Abs(Length - e.Length) < 0.000001)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Gets the Profile associated with this instance, if exists.
    /// </summary>
    public Profile? GetProfile()
    {
      if (ProfileId is null)
      {
        return null;
      }

      if (Cam3D is null)
      {
        return null;
      }

      // GetById receives the nullable ProfileId as is; the null case has already returned above.
      return Cam3D.BaseData.Profiles.GetById(ProfileId);
    }

    /// <summary>
    /// Gets the <see cref="Part"/> instances associated with this instance, if exists any.
    /// </summary>
    public List<Part>? GetParts()
    {
      if (Cam3D is null)
      {
        return [];
      }

      // Parts are matched by ProfileItemId against this Id; Distinct drops repeated references to
      // the same part.
      var list = Cam3D.ProjectStructure.Parts.Where(p => p.ProfileItemId == Id)
        .Distinct()
        .ToList();

      return list ?? [];
    }
  }
}
