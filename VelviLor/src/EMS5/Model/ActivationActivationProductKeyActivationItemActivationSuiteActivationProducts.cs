using RestSharp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts
    /// </summary>
    [DataContract]
    public class ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts : IEquatable<ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts" /> class.
        /// </summary>
        /// <param name="activationProduct">activationProduct.</param>
        public ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts(List<ActivationProduct> activationProduct = default(List<ActivationProduct>))
        {
            // The caller's list is stored by reference, not copied, so later changes to it show
            // through this instance.
            this.ActivationProduct = activationProduct;
        }
        
        /// <summary>
        /// Gets or Sets ActivationProduct
        /// </summary>
        [DataMember(Name = "activationProduct", EmitDefaultValue = false)]
        public List<ActivationProduct> ActivationProduct { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts {\n");
            // List<T>.ToString gives the type name, not the items, so the text shows no product
            // details.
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
            // With DataContract and EmitDefaultValue = false, Newtonsoft leaves out
            // "activationProduct" when the list is null instead of writing null.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object of another type, or null, becomes null here and so compares unequal.
            return this.Equals(input as ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts);
        }

        /// <summary>
        /// Returns true if ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts input)
        {
            if (input == null)
                return false;

            // Lists match when they are the same reference (including both null) or hold equal
            // items in the same order; item order matters, so [a, b] and [b, a] differ.
            return 
                (
                    this.ActivationProduct == input.ActivationProduct ||
                    this.ActivationProduct != null &&
                    input.ActivationProduct != null &&
                    this.ActivationProduct.SequenceEqual(input.ActivationProduct)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The result stays 41 when the list is null; otherwise each item's hash is folded in
            // order.
            int hashCode = 41;
            if (this.ActivationProduct != null)
                foreach (var item in this.ActivationProduct)
                    hashCode = unchecked(hashCode * 59 + (item == null ? 0 : item.GetHashCode()));
            return hashCode;
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No property rules are declared, so validation never reports a result for this type.
            yield break;
        }
    }
}
