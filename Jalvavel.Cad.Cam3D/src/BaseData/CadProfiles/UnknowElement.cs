using NormeLin.Lib.Enums;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    /// <summary>
    /// Represents the simplest profile, featuring no height, width, or thickness attributes, and it 
    /// includes only a symbolic profile and a stance line comprised of a single element.
    /// </summary>
    [JsonConverter(typeof(Cam3DItemJsonConverter<UnknowElement>))]
    public class UnknowElement : Profile
    {
        /// <summary>
        /// Gets the serializable category of the element profile.
        /// </summary>
        public override ProfileCategory? Category
        {
            // UnitaryElement is also reported by UnitaryElement, which derives from this type.
            get
            {
                return ProfileCategory.UnitaryElement;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknowElement"/> C class with default values.
        /// </summary>
        public UnknowElement() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknowElement"/> C class with detailed parameters.
        /// </summary>
        /// <param name="name">Profile name.</param>
        public UnknowElement(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknowElement"/> class by copying another instance.
        /// </summary>
        /// <param name="clone">The object to clone.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.NotSupportedException"></exception>
        public UnknowElement(UnknowElement clone) : base(clone)
        {
        }

        /// <summary>
        /// Creates a deep clone of the current instance.
        /// </summary>
        /// <returns>A new object that is a deep copy of this instance.</returns>
        public override object Clone()
        {
            return new UnknowElement(this);
        }

        /// <summary>
        /// Check whether the profile has geometric dimensions.
        /// </summary>
        /// <returns></returns>
        public override bool HasValidDimensions()
        {
            return true;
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

        /// <summary>
        /// Gets the width of the top flange.
        /// </summary>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetTopFlangeWidth()
        {
            return null;
        }

        /// <summary>
        /// Gets the width of the bottom flange.
        /// </summary>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetBottomFlangeWidth()
        {
            return null;
        }

        /// <summary>
        /// Computes the thickness of the web, optionally including the fillet radius.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetWebThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// Computes the thickness of the upper flange, optionally including the fillet radius.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// Computes the thickness of the bottom flange, optionally including the fillet radius.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetBottomFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// Computes the thinnest thickness of the flanges, optionally including the fillet radius.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetMinFlangeThickness(bool includeRadius = false)
        {
            return null;
        }

        /// <summary>
        /// Computes the greatest thickness of the flanges, optionally including the fillet radius.
        /// </summary>
        /// <param name="includeRadius"><see langword="true"/>  to consider the fillet radius; otherwise<see langword="false"/>.</param>
        /// <returns>
        /// Always return <see langword="null"/>.
        /// </returns>
        public override double? GetMaxFlangeThickness(bool includeRadius = false)
        {
            return null;
        }
    }
}
