using Jalvavel.Cad.Lib.Helpers;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Enums.Geometry;
using NormeLin.Lib.Enums;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    /// <summary>
    /// Represents a welded I-shaped beam profile, extending <see cref="BaseI"/>.
    /// This class adds properties for flange thickness, width, offsets and slopes.
    /// </summary>
    [JsonConverter(typeof(Cam3DItemJsonConverter<WeldedIBeam>))]
    public sealed partial class WeldedIBeam : BaseI
    {
        /// <summary>
        /// Gets the serializable category of the I-Beam profile.
        /// </summary>
        public override ProfileCategory? Category
        {
            get
            {
                return ProfileCategory.WeldedIBeam; 
            }
        }
        /// <summary>
        /// Gets the width of the profile.
        /// </summary>
        public double Width
        {
            get => this.GetWidth() ?? 0;
        }

        /// <summary>
        /// Gets the greatest thickness of the flanges.
        /// </summary>
        public double FlangeThickness
        {
            get => this.GetMaxFlangeThickness() ?? 0;
        }

        /// <summary>
        /// Gets or sets the width of the upper flange.
        /// </summary>
        public double TopFlangeWidth
        {
            get => TryGetDim(nameof(TopFlangeWidth), 0);
            set
            {
                if (value != TopFlangeWidth)
                {
                    if (dimensions.ContainsKey(nameof(TopFlangeWidth)))
                    {
                        dimensions[nameof(TopFlangeWidth)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(TopFlangeWidth), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the thickness of the upper flange.
        /// </summary>
        public double TopFlangeThickness
        {
            get => TryGetDim(nameof(TopFlangeThickness), 0);
            set
            {
                if (value != TopFlangeThickness)
                {
                    if (dimensions.ContainsKey(nameof(TopFlangeThickness)))
                    {
                        dimensions[nameof(TopFlangeThickness)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(TopFlangeThickness), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the offset of the upper web from the upper edge of the beam.
        /// </summary>
        public double TopFlangeOffset
        {
            get => TryGetDim(nameof(TopFlangeOffset), 0);
            set
            {
                if (value != TopFlangeOffset)
                {
                    if (dimensions.ContainsKey(nameof(TopFlangeOffset)))
                    {
                        dimensions[nameof(TopFlangeOffset)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(TopFlangeOffset), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the slope of the upper flange, in percent.
        /// </summary>
        public double TopFlangeSlope
        {
            get => TryGetDim(nameof(TopFlangeSlope), 0);
            set
            {
                if (value != TopFlangeSlope)
                {
                    if (dimensions.ContainsKey(nameof(TopFlangeSlope)))
                    {
                        dimensions[nameof(TopFlangeSlope)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(TopFlangeSlope), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the width of the bottom flange.
        /// </summary>
        public double BottomFlangeWidth
        {
            get => TryGetDim(nameof(BottomFlangeWidth), 0);
            set
            {
                if (value != BottomFlangeWidth)
                {
                    if (dimensions.ContainsKey(nameof(BottomFlangeWidth)))
                    {
                        dimensions[nameof(BottomFlangeWidth)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(BottomFlangeWidth), value);
                    }
                }

            }
        }
        /// <summary>
        /// Gets or sets the thickness of the bottom flange.
        /// </summary>
        public double BottomFlangeThickness
        {
            get => TryGetDim(nameof(BottomFlangeThickness), 0);
            set
            {
                if (value != BottomFlangeThickness)
                {
                    if (dimensions.ContainsKey(nameof(BottomFlangeThickness)))
                    {
                        dimensions[nameof(BottomFlangeThickness)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(BottomFlangeThickness), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the offset of the bottom web from the bottom edge of the beam.
        /// </summary>
        public double BottomFlangeOffset
        {
            get => TryGetDim(nameof(BottomFlangeOffset), 0);
            set
            {
                if (value != BottomFlangeOffset)
                {
                    if (dimensions.ContainsKey(nameof(BottomFlangeOffset)))
                    {
                        dimensions[nameof(BottomFlangeOffset)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(BottomFlangeOffset), value);
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets the slope of the bottom flange, in percent.
        /// </summary>
        public double BottomFlangeSlope
        {
            get => TryGetDim(nameof(BottomFlangeSlope), 0);
            set
            {
                if (value != BottomFlangeSlope)
                {
                    if (dimensions.ContainsKey(nameof(BottomFlangeSlope)))
                    {
                        dimensions[nameof(BottomFlangeSlope)] = value;
                    }
                    else
                    {
                        dimensions.Add(nameof(BottomFlangeSlope), value);
                    }
                }

            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeldedIBeam"/> class with default values.
        /// </summary>
        public WeldedIBeam() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeldedIBeam"/> class with the given name.
        /// </summary>
        public WeldedIBeam(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeldedIBeam"/> class as a copy of an existing instance.
        /// </summary>
        /// <param name="clone">The welded I-Beam instance to copy.</param>
        public WeldedIBeam(WeldedIBeam clone) : base(clone)
        {
        }

        /// <summary>
        /// Creates a deep clone of the current instance.
        /// </summary>
        /// <returns>A new object that is a deep copy of this instance.</returns>
        public override object Clone()
        {
            return new WeldedIBeam(this);
        }

        /// <summary>
        /// Gets the width of the top flange.
        /// </summary>
        /// <returns></returns>
        public override double? GetTopFlangeWidth()
        {
            return TryGetDim(nameof(TopFlangeWidth));
        }

        /// <summary>
        /// Gets the thickness of the top flange.
        /// </summary>
        /// <param name="includeRadius">This parameter is not used.</param>
        /// <returns></returns>
        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            return TryGetDim(nameof(TopFlangeThickness));
        }

        /// <summary>
        /// Gets the thickness of the bottom flange.
        /// </summary>
        /// <param name="includeRadius">This parameter is not used.</param>
        /// <returns></returns>
        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            return TryGetDim(nameof(BottomFlangeThickness));
        }
    }
}
