using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// Represents the activation item for a product key.
    /// </summary>
    [DataContract]
    public class ActivationActivationProductKeyActivationItem : IEquatable<ActivationActivationProductKeyActivationItem>, IValidatableObject
    {

        /// <summary>
        /// Gets or Sets ActivationSuite
        /// </summary>
        [DataMember(Name="activationSuite", EmitDefaultValue=false)]
        public ActivationActivationProductKeyActivationItemActivationSuite ActivationSuite { get; set; }

        /// <summary>
        /// Gets or Sets ActivationProduct
        /// </summary>
        [DataMember(Name="activationProduct", EmitDefaultValue=false)]
        public ActivationProduct ActivationProduct { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationActivationProductKeyActivationItem" /> class.
        /// </summary>
        /// <param name="activationSuite">activationSuite.</param>
        /// <param name="activationProduct">activationProduct.</param>
        public ActivationActivationProductKeyActivationItem(
            ActivationActivationProductKeyActivationItemActivationSuite activationSuite = null, 
            ActivationProduct activationProduct = null
        )
        {
            // Both arguments default to null, so an item may carry a suite, a product, both or
            // neither.
            this.ActivationSuite = activationSuite;
            this.ActivationProduct = activationProduct;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // A null member appends nothing after its label, and nested objects insert their own
            // multi-line text.
            sb.Append("Class ActivationActivationProductKeyActivationItem {\n");
            sb.Append("  ActivationSuite: ").Append(ActivationSuite).Append("\n");
            sb.Append("  ActivationProduct: ").Append(ActivationProduct).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The output uses the "activationSuite" and "activationProduct" keys and omits null
            // members because of EmitDefaultValue=false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or a value of another type becomes null through "as" and gives false without
            // an exception.
            return this.Equals(input as ActivationActivationProductKeyActivationItem);
        }

        /// <summary>
        /// Returns true if ActivationActivationProductKeyActivationItem instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivationActivationProductKeyActivationItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivationActivationProductKeyActivationItem input)
        {
            if (input == null)
                return false;

            // Both fields are compared in turn. Two nulls match, and otherwise the nested types'
            // own Equals decides. An item holding a suite never equals one holding only a product.
            return 
                (
                    this.ActivationSuite == input.ActivationSuite ||
                    (this.ActivationSuite != null &&
                        this.ActivationSuite.Equals(input.ActivationSuite))
                ) && 
                (
                    this.ActivationProduct == input.ActivationProduct ||
                    (this.ActivationProduct != null &&
                        this.ActivationProduct.Equals(input.ActivationProduct))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The start value 41 and the factor 59 spread the fields apart. With only
            // ActivationProduct set, the result is 2419 + ActivationProduct.GetHashCode(). A null
            // field leaves the hash unchanged, so an empty item hashes to 41.
            unchecked // Overflow is fine, just wrap
            {
                // The hash is built from settable properties. Changing one of them after the item
                // is stored in a hashed collection makes it unreachable there.
                int hashCode = 41;
                if (this.ActivationSuite != null)
                    hashCode = hashCode * 59 + this.ActivationSuite.GetHashCode();
                if (this.ActivationProduct != null)
                    hashCode = hashCode * 59 + this.ActivationProduct.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Explicit interface implementation, reached only through IValidatableObject. It yields
        /// nothing, so any instance is valid, including one with neither suite nor product set.
        /// </summary>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
