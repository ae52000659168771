using Jalvavel.Cad.Cam3D.BaseData;
using System;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Base class for Paintings.
    /// </summary>
    [DebuggerDisplay("ID={this.Id} | Name={this.Name}, Thickness={this.Thickness}")]
    [JsonConverter(typeof(Cam3DItemJsonConverter<Painting>))]
    public partial class Painting : Cam3DItem, ICloneable
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Must be above zero for IsValid to hold.
        /// </summary>
        public double Thickness { get; set; }

        /// <summary>
        /// Returns whether the Painting is valid.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(this.Name) && this.Thickness > 0;

        /// <summary>
        /// Instantiates a new Painting.
        /// </summary>
        public Painting() : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Instantiates a new Painting with the given name and thickness.
        /// </summary>
        public Painting(string name, double thickness)
        {
            this.Name = name;
            this.Thickness = thickness;
        }

        /// <summary>
        /// Clone this object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public object Clone()
        {
            // Id and Cam3D link are not copied, only the descriptive values.
            return new Painting()
            {
                Name = this.Name,
                Description = this.Description,
                Thickness = this.Thickness
            };
        }

        /// <summary>
        /// Returns whether two items are equal.
        /// </summary>
        /// <param name="other">The item to compare.</param>
        /// <returns>Whether the items are equal.</returns>
        public override bool Equals(ICam3DItem other)
        {
            // Thicknesses within 1e-06 count as equal, so 2.0 and 2.0000005 match.
            var otherPainting = other as Painting;

            return otherPainting != null &&
                   this.Name.Equals(otherPainting.Name, StringComparison.OrdinalIgnoreCase) &&
                   this.Description == otherPainting.Description &&
                   Math.Abs(this.Thickness - otherPainting.Thickness) < 1e-06;
        }
    }
}
