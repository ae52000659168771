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
    /// Data contract for one activation item, holding a suite, a single product, both or neither.
    /// Nothing here requires exactly one to be set. Only members marked DataMember are serialized,
    /// under the given names. EmitDefaultValue=false drops null members from the output.
    /// </summary>
    [DataContract]
    public class BulkActivationActivationProductKeysActivationItem : IEquatable<BulkActivationActivationProductKeysActivationItem>, IValidatableObject
    { 
        /// <summary>
        /// Gets or Sets ActivationSuite
        /// </summary>
        [DataMember(Name="activationSuite", EmitDefaultValue=false)]
        public BulkActivationActivationProductKeysActivationItemActivationSuite ActivationSuite { get; set; }

        /// <summary>
        /// Gets or Sets ActivationProduct
        /// </summary>
        [DataMember(Name="activationProduct", EmitDefaultValue=false)]
        public BulkActivationProduct ActivationProduct { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BulkActivationActivationProductKeysActivationItem" /> class.
        /// </summary>
        /// <param name="activationSuite">activationSuite.</param>
        /// <param name="activationProduct">activationProduct.</param>
        public BulkActivationActivationProductKeysActivationItem(BulkActivationActivationProductKeysActivationItemActivationSuite activationSuite = default(BulkActivationActivationProductKeysActivationItemActivationSuite), BulkActivationProduct activationProduct = default(BulkActivationProduct))
        {
            // Both arguments default to null, so an item built with no arguments serializes with
            // neither member present.
            this.ActivationSuite = activationSuite;
            this.ActivationProduct = activationProduct;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(afl.kcm(5248));
            // StringBuilder.Append(object) adds nothing for null, so an unset member leaves its
            // label with an empty value.
            sb.Append(afl.kcm(5924)).Append( ActivationSuite).Append(afl.kcm(5870));
            sb.Append(afl.kcm(26907)).Append(this.ActivationProduct).Append(afl.kcm(5870));
            sb.Append(afl.kcm(26959));

            return sb.ToString();
        }


        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft honours the DataContract attributes, so the JSON uses "activationSuite"
            // and "activationProduct" and leaves out null members.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A non-matching type or a null argument becomes null through the "as" cast, and the
            // typed overload returns false for it.
            return this.Equals(input as BulkActivationActivationProductKeysActivationItem);
        }

        /// <summary>
        /// Returns true if BulkActivationActivationProductKeysActivationItem instances are equal
        /// </summary>
        /// <param name="input">Instance of BulkActivationActivationProductKeysActivationItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BulkActivationActivationProductKeysActivationItem input)
        {
            if ((input == null ? 0 : 1) == 0)
            {
                return false;
            }

            // Two members that are the same reference, or both null, count as equal without
            // calling Equals. Null on one side only is unequal.
            if (this.ActivationSuite != input.ActivationSuite)
            {
                if (this.ActivationSuite == null || !this.ActivationSuite.Equals(input.ActivationSuite))
                {
                    return false;
                }
            }

            // This is the last member checked, so its comparison result is returned directly.
            if (this.ActivationProduct != input.ActivationProduct)
            {
                if (this.ActivationProduct != null)
                {
                    return this.ActivationProduct.Equals(input.ActivationProduct);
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
            // 41 is the seed and 59 the multiplier. With both members null the hash is 41. With
            // only a suite whose hash is h, it is 41*59+h = 2419+h.
            int num = 41;

            if (this.ActivationSuite != null)
            {
                num = num * 59 + this.ActivationSuite.GetHashCode();
            }

            // A null member is skipped rather than mixed in as zero. An item with only a suite and
            // one with only a product whose hash equals the suite's therefore get the same value.
            if (this.ActivationProduct != null)
            {
                num = num * 59 + this.ActivationProduct.GetHashCode();
            }

            return num;
        }

        /// <summary>
        /// No rules are declared, so every instance passes validation.
        /// </summary>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
