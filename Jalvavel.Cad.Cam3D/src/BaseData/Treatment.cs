using Jalvavel.Cad.Cam3D.BaseData;
using System;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Base class for a Treatment.
    /// </summary>
    [DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
    [JsonConverter(typeof(Cam3DItemJsonConverter<Treatment>))]
    public class Treatment : Cam3DItem, ICloneable
    {

        #region Properties

        /// <summary>
        /// A Treatment is valid as soon as Name is non-empty; Description is optional.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Returns whether the Treatment is valid.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(this.Name);

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new Treatment.
        /// </summary>
        public Treatment() : this(string.Empty)
        {
        }

        /// <summary>
        /// Instantiates a new Treatment.
        /// </summary>
        /// <param name="name">The Treatment name.</param>
        public Treatment(string name)
        {
            this.Name = name;
            this.Description = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clone this object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public object Clone()
        {
            // The copy has no Id or Cam3D link, only Name and Description.
            return new Treatment { Name = this.Name, Description = this.Description };
        }

        /// <summary>
        /// Returns whether two items are equal.
        /// </summary>
        /// <param name="other">The item to compare.</param>
        /// <returns>Whether the items are equal.</returns>
        public override bool Equals(ICam3DItem other)
        {
            // Name is compared ignoring case, Description exactly and case-sensitively; a null
            // Name on this side throws.
            var otherTreatment = other as Treatment;

            return otherTreatment != null &&
                   this.Name.Equals(otherTreatment.Name, StringComparison.OrdinalIgnoreCase) &&
                   this.Description == otherTreatment.Description;
        }

        #endregion
    }
}
