using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// ProductFeatures
    /// </summary>
    [DataContract]
    public class ProductFeatures : IEquatable<ProductFeatures>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductFeatures" /> class.
        /// </summary>
        /// <param name="productFeature">.</param>
        public ProductFeatures(List<ProductFeature> productFeature = null)
        {
            // The given list is stored as is, not copied, so later changes made by the caller show
            // up here.
            ProductFeature = productFeature;
        }
        
        /// <summary>
        /// Gets or Sets ProductFeature
        /// </summary>
        [DataMember(Name="productFeature", EmitDefaultValue=false)]
        public List<ProductFeature> ProductFeature { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ProductFeatures {\n");
            // Appending a List writes its type name, not the features it holds.
            sb.Append("  ProductFeature: ").Append(ProductFeature).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Property names follow the DataMember names, so the list appears under
            // "productFeature".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object that is not a ProductFeatures, or is null, compares as not equal.
            return this.Equals(input as ProductFeatures);
        }

        /// <summary>
        /// Returns true if ProductFeatures instances are equal
        /// </summary>
        /// <param name="input">Instance of ProductFeatures to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProductFeatures input)
        {
            if (input == null)
                return false;

            // Two null lists count as equal through the reference check. Otherwise the lists must
            // hold equal items in the same order, compared item by item with each item's own
            // Equals.
            return 
                (
                    this.ProductFeature == input.ProductFeature ||
                    this.ProductFeature != null &&
                    input.ProductFeature != null &&
                    this.ProductFeature.SequenceEqual(input.ProductFeature)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // With no list the hash stays 41. With a list each item's hash code is folded in,
                // in order, and the sum may wrap around.
                int hashCode = 41;
                if (this.ProductFeature != null)
                    foreach (var item in this.ProductFeature)
                        hashCode = hashCode * 59 + (item == null ? 0 : item.GetHashCode());
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Yields no results, so validation of this object always succeeds.
            yield break;
        }
    }
}
