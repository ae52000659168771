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
    /// Represents a product suite for this activation.
    /// </summary>
    [DataContract]
    public class ActivationActivationProductKeyActivationItemActivationSuite : IEquatable<ActivationActivationProductKeyActivationItemActivationSuite>, IValidatableObject
    {

        /// <summary>
        /// Gets or Sets Suite
        /// </summary>
        [DataMember(Name="suite", EmitDefaultValue=false)]
        public ActivationActivationProductKeyActivationItemActivationSuiteSuite Suite { get; set; }

        /// <summary>
        /// Gets or Sets ActivationProducts
        /// </summary>
        [DataMember(Name="activationProducts", EmitDefaultValue=false)]
        public ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts ActivationProducts { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationActivationProductKeyActivationItemActivationSuite" /> class.
        /// </summary>
        /// <param name="suite">suite.</param>
        /// <param name="activationProducts">activationProducts.</param>
        public ActivationActivationProductKeyActivationItemActivationSuite(
            ActivationActivationProductKeyActivationItemActivationSuiteSuite suite = null, 
            ActivationActivationProductKeyActivationItemActivationSuiteActivationProducts activationProducts = null
        )
        {
            // Both arguments are optional and left null when omitted.
            this.Suite = suite;
            this.ActivationProducts = activationProducts;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // A null Suite or null ActivationProducts appends nothing after its label. Nested
            // objects insert their own multi-line text.
            sb.Append("Class ActivationActivationProductKeyActivationItemActivationSuite {\n");
            sb.Append("  Suite: ").Append(Suite).Append("\n");
            sb.Append("  ActivationProducts: ").Append(ActivationProducts).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The JSON keys are "suite" and "activationProducts", and null members are left out of
            // the output.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or a value of any other type turns into null and returns false, never an
            // exception.
            return this.Equals(input as ActivationActivationProductKeyActivationItemActivationSuite);
        }

        /// <summary>
        /// Returns true if ActivationActivationProductKeyActivationItemActivationSuite instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivationActivationProductKeyActivationItemActivationSuite to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivationActivationProductKeyActivationItemActivationSuite input)
        {
            if (input == null)
                return false;

            // Fields match when both are null or when the nested Equals holds, so equality depends
            // on the nested types' own Equals implementations. A null on one side alone makes the
            // result false.
            return 
                (
                    this.Suite == input.Suite ||
                    (this.Suite != null &&
                        this.Suite.Equals(input.Suite))
                ) && 
                (
                    this.ActivationProducts == input.ActivationProducts ||
                    (this.ActivationProducts != null &&
                        this.ActivationProducts.Equals(input.ActivationProducts))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Each non-null field applies hash * 59 + fieldHash, starting from 41. With only Suite
            // set, this gives 2419 + Suite.GetHashCode(). With both fields set, it gives (2419 +
            // Suite hash) * 59 + products hash, and any overflow wraps silently.
            unchecked // Overflow is fine, just wrap
            {
                // The properties are settable, so the hash follows the current field values.
                // Changing a field while the instance is in a hashed collection breaks lookups.
                int hashCode = 41;
                if (this.Suite != null)
                    hashCode = hashCode * 59 + this.Suite.GetHashCode();
                if (this.ActivationProducts != null)
                    hashCode = hashCode * 59 + this.ActivationProducts.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Explicit IValidatableObject implementation that yields no results. Any instance passes
        /// validation, including one with a null suite and null products.
        /// </summary>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
