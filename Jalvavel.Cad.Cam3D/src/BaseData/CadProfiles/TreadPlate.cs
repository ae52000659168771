using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    /// <summary>
    /// Represents a textured sheet profile
    /// </summary>
    /// <remarks>
    /// A textured plate is made up of a sheet along with a surface finishing.
    /// </remarks>
    [JsonConverter(typeof(Cam3DItemJsonConverter<TreadPlate>))]
    public class TreadPlate : Plate
    {
        /// <summary>
        /// Gets the serializable category of the tread plate profile.
        /// </summary>
        public override ProfileCategory? Category
        {
            // The category is fixed, so it identifies a tread plate regardless of its dimensions.
            get
            {
                return ProfileCategory.TreadPlate;
            }
        }
        /// <summary>
        /// Gets or sets the thickness of the surface finishing.
        /// </summary>
        public double SurfacingThickness
        {
            get => TryGetDim(nameof(SurfacingThickness), 0);
            set
            {
                if (value != SurfacingThickness)
                {
                    if (dimensions.ContainsKey(nameof(SurfacingThickness)))
                    {
                        dimensions[nameof(SurfacingThickness)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(SurfacingThickness), value);
                    }
                }

            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreadPlate"/> C class with default values.
        /// </summary>
        public TreadPlate() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreadPlate"/> C class with detailed parameters.
        /// </summary>
        /// <param name="name">Profile name.</param>
        public TreadPlate(string name) : base(name)
        {
            // Writing 0 through the setter creates the SurfacingThickness entry, so a new plate
            // starts out failing HasValidDimensions.
            this.SurfacingThickness = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreadPlate"/> class by copying another instance.
        /// </summary>
        /// <param name="clone">The object to clone.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.NotSupportedException"></exception>
        public TreadPlate(TreadPlate clone) : base(clone)
        {
        }

        /// <summary>
        /// Creates a deep clone of the current instance.
        /// </summary>
        /// <returns>A new object that is a deep copy of this instance.</returns>
        public override object Clone()
        {
            return new TreadPlate(this);
        }

        /// <summary>
        /// Check whether the profile has geometric dimensions.
        /// </summary>
        /// <returns></returns>
        public override bool HasValidDimensions()
        {
            return this.SurfacingThickness > 0;
        }

        /// <summary>
        /// Gets the profile height.
        /// </summary>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetHeight()
        {
            return null;
        }

        /// <summary>
        /// Gets the profile width.
        /// </summary>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetWidth()
        {
            return null;
        }
    }
}
