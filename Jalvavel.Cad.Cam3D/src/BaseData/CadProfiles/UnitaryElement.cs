using NormeLin.Lib.Enums;
using System;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    /// <summary>
    /// Represents the simplest profile, without thickness, characterized by a symbolic profile and a single-element stance line.
    /// </summary>
    [JsonConverter(typeof(Cam3DItemJsonConverter<UnitaryElement>))]
    public sealed class UnitaryElement : UnknowElement
    {
        /// <summary>
        /// Gets the serializable category of the unitary element profile.
        /// </summary>
        public override ProfileCategory? Category
        {
            // This type reports the same UnitaryElement category as UnknowElement, so the category
            // alone cannot tell the two apart.
            get
            {
                return ProfileCategory.UnitaryElement; 
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitaryElement"/> class with default values.
        /// </summary>
        public UnitaryElement() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitaryElement"/> class with detailed parameters.
        /// </summary>
        /// <param name="name">Profile name.</param>
        public UnitaryElement(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitaryElement"/> class by copying another instance.
        /// </summary>
        /// <param name="clone">The object to clone.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.NotSupportedException"></exception>
        public UnitaryElement(UnitaryElement clone) : base(clone)
        {
        }

        /// <summary>
        /// Creates a deep clone of the current instance.
        /// </summary>
        /// <returns>A new object that is a deep copy of this instance.</returns>
        public override object Clone()
        {
            // Only the data held by the base class is copied, because this type adds no fields.
            return new UnitaryElement(this);
        }
    }
}
