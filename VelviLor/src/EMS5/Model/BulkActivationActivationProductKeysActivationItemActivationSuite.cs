using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VelviLor.EMS5.Model
{ 
    /// <summary>
    /// Data contract for a suite entry, pairing the suite with the products activated under it.
    /// Null members are left out of serialized output because EmitDefaultValue is false.
    /// </summary>
    [DataContract]
    public class BulkActivationActivationProductKeysActivationItemActivationSuite : IEquatable<BulkActivationActivationProductKeysActivationItemActivationSuite>, IValidatableObject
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
        public BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts ActivationProducts { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BulkActivationActivationProductKeysActivationItemActivationSuite" /> class.
        /// </summary>
        /// <param name="suite">suite.</param>
        /// <param name="activationProducts">activationProducts.</param>
        public BulkActivationActivationProductKeysActivationItemActivationSuite(ActivationActivationProductKeyActivationItemActivationSuiteSuite suite = default(ActivationActivationProductKeyActivationItemActivationSuiteSuite), BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts activationProducts = default(BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts))
        {
            // Either argument may be null. The constructor stores the references as given and does
            // not check them.
            this.Suite = suite;
            this.ActivationProducts = activationProducts;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(afl.kcm(27045));
            // A null Suite or ActivationProducts appends nothing between its label and separator.
            sb.Append(afl.kcm(27128)).Append( Suite).Append(afl.kcm(26638));
            sb.Append(afl.kcm(26676)).Append( ActivationProducts).Append(afl.kcm(26638));
            sb.Append(afl.kcm(26717));

            return sb.ToString();
        }


        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The output is indented JSON keyed "suite" and "activationProducts", as named in the
            // DataMember attributes.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object that is not this type compares unequal, because the cast yields null and
            // the typed overload rejects null.
            return this.Equals(input as BulkActivationActivationProductKeysActivationItemActivationSuite);
        }

        /// <summary>
        /// Returns true if BulkActivationActivationProductKeysActivationItemActivationSuite instances are equal
        /// </summary>
        /// <param name="input">Instance of BulkActivationActivationProductKeysActivationItemActivationSuite to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BulkActivationActivationProductKeysActivationItemActivationSuite input)
        {
            if ((input == null ? 0 : 1) == 0)
            {
                return false;
            }

            // Skipping Equals when both references match keeps two null suites equal. A null here
            // against a non-null input fails the check.
            if (this.Suite != input.Suite)
            {
                if (this.Suite == null || !this.Suite.Equals(input.Suite))
                {
                    return false;
                }
            }

            // Product equality is delegated to the products wrapper, whose Equals compares its
            // list element by element in order.
            if (this.ActivationProducts != input.ActivationProducts)
            {
                if (this.ActivationProducts != null)
                {
                    return this.ActivationProducts.Equals(input.ActivationProducts);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Same scheme as the other models. Seed 41, and each non-null member multiplies by 59
            // and adds its hash. With both members null the result is 41.
            int num = 41;

            if (this.Suite != null)
            {
                num = num * 59 + this.Suite.GetHashCode();
            }

            if (this.ActivationProducts != null)
            {
                // This uses the wrapper's hash, which is built from its list member's own
                // GetHashCode.
                num = num * 59 + this.ActivationProducts.GetHashCode();
            }

            return num;
        }

        /// <summary>
        /// Always yields no results, so validation never reports an error for a suite entry.
        /// </summary>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
