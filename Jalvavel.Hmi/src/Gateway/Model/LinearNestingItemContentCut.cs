using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A cut in a linear nesting job, made of the piece that owns it and the cut geometry; the
    /// DataMember names are the wire names.
    /// </summary>
    [DataContract(Name = "LinearNestingItemContentCut")]
    public class LinearNestingItemContentCut : IEquatable<LinearNestingItemContentCut>, IValidatableObject
    {
        private LinearNestingItemContentCutAttributes _attributes;
        private decimal _owner;

        /// <summary>
        /// Both arguments are optional; without them Attributes is null and Owner is zero.
        /// </summary>
        public LinearNestingItemContentCut(LinearNestingItemContentCutAttributes attributes = default(LinearNestingItemContentCutAttributes), decimal owner = default(decimal))
        {
            Attributes = attributes;
            Owner = owner;
        }

        /// <summary>
        /// Gets or Sets Attributes
        /// </summary>
        [DataMember(Name = "Attributes", EmitDefaultValue = true)]
        public LinearNestingItemContentCutAttributes Attributes
        {
            get => _attributes;
            set => _attributes = value;
        }

        /// <summary>
        /// Gets or Sets Owner
        /// </summary>
        [DataMember(Name = "Owner", EmitDefaultValue = true)]
        public decimal Owner
        {
            get => _owner;
            set => _owner = value;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LinearNestingItemContentCut {\n");

            sb.Append("  Attributes: ").Append(Attributes).Append("\n");
            sb.Append("  Owner: ").Append(Owner).Append("\n");

            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return Equals(input as LinearNestingItemContentCut);
        }

        /// <summary>
        /// Returns true if LinearNestingItemContentCut instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingItemContentCut to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingItemContentCut input)
        {
            // A null argument is never equal, so comparing against null returns false rather than
            // throwing.
            if (input == null)
            {
                return false;
            }
            // Attributes are compared by reference first, which also makes two null Attributes
            // equal; otherwise the value comparison of LinearNestingItemContentCutAttributes
            // decides.
            return
                (
                    Attributes == input.Attributes ||
                    (Attributes != null && Attributes.Equals(input.Attributes))
                ) &&
                (
                    Owner == input.Owner ||
                    (Owner.Equals(input.Owner))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Overflow in the multiply-add chain is expected and wraps instead of throwing, even
            // in a checked build.
            unchecked
            {
                int hashCode = 41;
                // A null Attributes adds nothing, so it hashes the same as leaving the step out;
                // this still agrees with Equals, because two null Attributes are equal.
                if (Attributes != null)
                {
                    hashCode = (hashCode * 59) + Attributes.GetHashCode();
                }
                // Decimal hash codes ignore scale as Equals does, so equal owners always hash
                // alike.
                hashCode = (hashCode * 59) + Owner.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // There are no rules, so validation always yields an empty result.
            yield break;
        }
    }
}
