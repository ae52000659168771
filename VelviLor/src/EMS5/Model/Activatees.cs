using Newtonsoft.Json;
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Linq;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// DataMember names give the JSON and data-contract name; EmitDefaultValue false drops a null
    /// Activatee from data-contract output.
    /// </summary>
    [DataContract]
    public class Activatees : IEquatable<Activatees>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Activatees" /> class.
        /// </summary>
        /// <param name="activatee">activatee.</param>
        public Activatees(ActivateesActivatee activatee = default(ActivateesActivatee))
        {
            this.Activatee = activatee;
        }

        /// <summary>
        /// Gets or Sets Activatee
        /// </summary>
        [DataMember(Name = "activatee", EmitDefaultValue = false)]
        public ActivateesActivatee Activatee { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ActivateesActivatees {\n");

            sb.Append("  Activatee: ").Append(Activatee).Append("\n");

            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft ignores the DataContract attributes only when no other settings apply;
            // here it honours DataMember names, so the JSON key is "activatee".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as Activatees);
        }

        /// <summary>
        /// Returns true if Activatees instances are equal
        /// </summary>
        /// <param name="input">Instance of Activatees to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Activatees input)
        {
            if (input == null)
                return false;

            // Reference equality first makes two null Activatee values equal; otherwise equality
            // is delegated to the Activatee's own Equals.
            return
                 (
                     this.Activatee == input.Activatee ||
                     (this.Activatee != null &&
                     this.Activatee.Equals(input.Activatee))
                 );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // An instance with a null Activatee always hashes to 41, matching Equals where two
            // null activatees compare equal.
            int hashCode = 41;
            if (this.Activatee != null)
                hashCode = hashCode * 59 + this.Activatee.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are checked, so validation always succeeds for this type.
            yield break;
        }
    }

}
