using Jalvavel.Cad.Cam3D.ProjectStructure;
using NormeLin.Lib.Enums;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    /// <summary>
    /// Represents a BentZ profile. A BentZ is a Z (zed) profile that has been bent.
    /// The default Z profile has top flange, middle web, and bottom flange.
    /// A BentZ has top flange, an angled web, and a bottom flange.
    /// Top and bottom flange widths can be configured independently,
    /// and a Radius describes the corner geometry.
    /// </summary>
    [JsonConverter(typeof(Cam3DItemJsonConverter<BentZ>))]
    public partial class BentZ : BaseZ
    {
        #region GenericBasicMembers

        /// <summary>
        /// Gets the category of this item.
        /// </summary>
        public override ProfileCategory? Category
        {
            // The category is fixed for this type and does not depend on any stored dimension.
            get { return ProfileCategory.BentZBeam; }
        }

        #endregion GenericBasicMembers

        /// <summary>
        /// Gets the flange width. Alias used in some code paths.
        /// </summary>
        public double FlangeWidth { get { return GetWidth() ?? 0.0; } }

        /// <summary>
        /// Gets or sets the top flange width.
        /// </summary>
        public double TopFlangeWidth { get { return TryGetDim(nameof(TopFlangeWidth)) ?? 0.0; } set { if (TopFlangeWidth != value) { if (!dimensions.ContainsKey(nameof(TopFlangeWidth))) dimensions.Add(nameof(TopFlangeWidth), value); else dimensions[nameof(TopFlangeWidth)] = value; } } }

        /// <summary>
        /// Gets or sets the bottom flange width.
        /// </summary>
        public double BottomFlangeWidth { get { return TryGetDim(nameof(BottomFlangeWidth)) ?? 0.0; } set { if (BottomFlangeWidth != value) { if (!dimensions.ContainsKey(nameof(BottomFlangeWidth))) dimensions.Add(nameof(BottomFlangeWidth), value); else dimensions[nameof(BottomFlangeWidth)] = value; } } }

        /// <summary>
        /// Gets the web thickness. Alias used in some code paths.
        /// </summary>
        public double WebThickness { get { return Thickness; } }

        /// <summary>
        /// Gets the flange thickness. Alias used in some code paths.
        /// </summary>
        public double FlangeThickness { get { return Thickness; } }

        /// <summary>
        /// Gets or sets the material thickness used for all flanges.
        /// </summary>
        public double Thickness { get { return TryGetDim(nameof(Thickness)) ?? 0.0; } set { if (Thickness != value) { if (!dimensions.ContainsKey(nameof(Thickness))) dimensions.Add(nameof(Thickness), value); else dimensions[nameof(Thickness)] = value; } } }

        /// <summary>
        /// Gets or sets the radius of corners.
        /// </summary>
        public double Radius { get { return TryGetDim(nameof(Radius)) ?? 0.0; } set { if (Radius != value) { if (!dimensions.ContainsKey(nameof(Radius))) dimensions.Add(nameof(Radius), value); else dimensions[nameof(Radius)] = value; } } }

        /// <summary>
        /// Constructor for BentZ.
        /// </summary>
        public BentZ() : this(string.Empty) { }
        /// <summary>
        /// Clone constructor.
        /// </summary>
        /// <param name="clone">The instance to clone.</param>
        public BentZ(BentZ clone) : base(clone) { }

        /// <summary>
        /// Clones this item using a new BentZ.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public override object Clone()
        {
            // The clone constructor adds nothing of its own, so all copied state comes from the
            // base class.
            return new BentZ(this);
        }

        /// <summary>
        /// Checks if this item has valid dimensions.
        /// This is true if height, flange width, web thickness and flange thickness are positive,
        /// the web and flange thicknesses are less than the height,
        /// and the web and flange thicknesses are less than the flange width.
        /// </summary>
        /// <returns>True if the item has valid dimensions, false otherwise.</returns>
        public override bool HasValidDimensions()
        {
            // Missing dimensions read as 0.0 through the properties, so an unset height, width or
            // thickness fails the positivity checks. Web and flange thickness both read Thickness,
            // so each pair of comparisons tests the same value. For example, height 100, flange
            // width 50 and thickness 3 pass, while thickness 60 fails against the flange width.
            return (Height > 0.0) &&
                (FlangeWidth > 0.0) &&
                (WebThickness > 0.0) &&
                (FlangeThickness > 0.0) &&
                (WebThickness < Height) &&
                (FlangeThickness < Height) &&
                (WebThickness < FlangeWidth) &&
                (FlangeThickness < FlangeWidth);
        }

        /// <summary>
        /// Gets the top flange width.
        /// </summary>
        /// <returns>The top flange width as a nullable double.</returns>
        public override double? GetTopFlangeWidth()
        {
            // Unlike the TopFlangeWidth property, which reports 0.0 when unset, this returns null,
            // so callers can tell a missing value from a zero one.
            return TryGetDim(nameof(TopFlangeWidth));
        }

        /// <summary>
        /// Gets the web thickness of the bent profile, optionally including the radius.
        /// When includeRadius = false, returns only the nominal web core thickness.
        /// When includeRadius = true, returns web core + Radius.
        /// </summary>
        /// <param name="includeRadius">Whether to include the corner radius in the measurement.</param>
        /// <returns>The web thickness, or null if not available.</returns>
        public override double? GetWebThickness(bool includeRadius = false)
        {
            // This reads the dimension stored under the WebThickness key, falling back to the
            // Thickness key, and yields null when both keys are absent.
            double? core = TryGetDim(nameof(WebThickness)) ?? TryGetDim(nameof(Thickness));

            // Without the radius, a missing core value is passed through as null.
            if (!includeRadius)
                return core;

            // Radius is read as nullable here, so a missing radius is not added as 0.0 but handled
            // by the fallback below.
            double? r = TryGetDim(nameof(Radius));
            // The radius is added only when both values exist. For example, a core of 3 and a
            // radius of 4 give 7.
            if (core.HasValue && r.HasValue)
                return core.GetValueOrDefault() + r.GetValueOrDefault();

            // If Radius is missing but core exists, return core as a safe fallback
            return core;
        }

        /// <summary>
        /// Gets the top flange thickness of the bent profile, optionally including the radius.
        /// When includeRadius = false, returns only the nominal top flange thickness.
        /// When includeRadius = true, returns top flange thickness + Radius.
        /// </summary>
        /// <param name="includeRadius">Whether to include the corner radius in the measurement.</param>
        /// <returns>The top flange thickness, or null if not available.</returns>
        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            // This reads the dimension stored under the TopFlangeThickness key, falling back to
            // the Thickness key, and yields null when both keys are absent.
            double? core = TryGetDim(nameof(TopFlangeThickness)) ?? TryGetDim(nameof(Thickness));

            // As with the web, a missing core value without the radius comes back as null.
            if (!includeRadius)
                return core;

            double? r = TryGetDim(nameof(Radius));
            // The sum needs both values. A core of 2.5 with a radius of 5 gives 7.5, and a missing
            // radius returns the core unchanged.
            if (core.HasValue && r.HasValue)
                return core.GetValueOrDefault() + r.GetValueOrDefault();

            // If Radius is missing but core exists, return core as a safe fallback
            return core;
        }


    }
}
