using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Lib.Helpers;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using NormeLin.Lib.Enums;
using System;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    /// <summary>
    /// Represents a T-shaped beam profile with a rolled flange.
    /// </summary>
    /// <remarks>
    /// A T-shaped profile is composed of a flange and a central web.
    /// </remarks>
    [JsonConverter(typeof(Cam3DItemJsonConverter<TBeam>))]
    public sealed class TBeam : BaseT
    {
        /// <summary>
        /// Gets the serializable category of the T-Beam profile.
        /// </summary>
        public override ProfileCategory? Category
        {
            // Unlike StandardTBeam, this type reports the TBeam category and carries only one
            // fillet radius.
            get
            {
                return ProfileCategory.TBeam;
            }
        }
        /// <summary>
        /// Gets or sets the radius of the webbing fillets.
        /// </summary>
        public double WebRadius
        {
            get => TryGetDim(nameof(WebRadius), 0);
            set
            {
                if (value != WebRadius)
                {
                    if (dimensions.ContainsKey(nameof(WebRadius)))
                    {
                        dimensions[nameof(WebRadius)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(WebRadius), value);
                    }
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TBeam"/> class with default values.
        /// </summary>
        public TBeam() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TBeam"/> class with detailed parameters.
        /// </summary>
        /// <param name="name">Profile name.</param>
        public TBeam(string name) : base(name)
        {
            // Writing 0 through the setter creates the WebRadius entry, so it is always present in
            // dimensions for a new instance.
            this.WebRadius = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TBeam"/> class by copying another instance.
        /// </summary>
        /// <param name="clone">The object to clone.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.NotSupportedException"></exception>
        public TBeam(TBeam clone) : base(clone)
        {
        }

        /// <summary>
        /// Creates a deep clone of the current instance.
        /// </summary>
        /// <returns>A new object that is a deep copy of this instance.</returns>
        public override object Clone()
        {
            return new TBeam(this);
        }

        /// <summary>
        /// Checks whether the profile has valid dimensions.
        /// </summary>
        /// <returns></returns>
        public override bool HasValidDimensions()
        {
            return base.HasValidDimensions() && WebRadius < (Width - WebThickness) / 2 && WebRadius < Height - FlangeThickness;
        }
    }
}
