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
    /// Wrapper holding the list of products under a suite. A null list is omitted from serialized
    /// output.
    /// </summary>
    [DataContract]
    public class BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts : IEquatable<BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts>, IValidatableObject
    { 
        /// <summary>
        /// Gets or Sets ActivationProduct
        /// </summary>
        [DataMember(Name="activationProduct", EmitDefaultValue=false)]
        public List<BulkActivationProduct> ActivationProduct { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts" /> class.
        /// </summary>
        /// <param name="activationProduct">activationProduct.</param>
        public BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts(List<BulkActivationProduct> activationProduct = default(List<BulkActivationProduct>))
        {
            // The caller's list reference is stored as is, so later changes to that list show
            // through this object.
            this.ActivationProduct = activationProduct;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(afl.kcm(5312));
            // Appending a List<T> writes the list type's ToString, not its elements.
            sb.Append(afl.kcm(5936)).Append(this.ActivationProduct).Append(afl.kcm(5978));
            sb.Append(afl.kcm(6039));

            return sb.ToString();
        }


        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The list serializes as a JSON array under "activationProduct".
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts);
        }

        /// <summary>
        /// Returns true if BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts instances are equal
        /// </summary>
        /// <param name="input">Instance of BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BulkActivationActivationProductKeysActivationItemActivationSuiteActivationProducts input)
        {
            if ((input == null ? 0 : 1) == 0)
            {
                return false;
            }

            // The same list instance, or two null lists, count as equal without comparing
            // elements.
            if (this.ActivationProduct != input.ActivationProduct)
            {
                // A null list never equals a non-null one, even an empty one.
                if (this.ActivationProduct != null && input.ActivationProduct != null)
                {
                    // SequenceEqual is order-sensitive, and duplicates count. [a, b] differs from
                    // [b, a], and [a] differs from [a, a]. Two empty lists are equal. Elements are
                    // compared with their own Equals.
                    return this.ActivationProduct.SequenceEqual(input.ActivationProduct);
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
            int num = 41;

            if (this.ActivationProduct != null)
            {
                // Each item's hash is folded in, in order. With a null list the result is 41.
                foreach (var item in this.ActivationProduct)
                    num = unchecked(num * 59 + (item == null ? 0 : item.GetHashCode()));
            }

            return num;
        }

        /// <summary>
        /// No constraints are declared on the list, so null, empty and duplicate entries all pass
        /// validation.
        /// </summary>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
