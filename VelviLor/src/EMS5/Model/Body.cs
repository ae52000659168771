using System;
using System.Text;
using System.Dynamic;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using Microsoft.CSharp.RuntimeBinder;
using RestSharpMethod = RestSharp.Method;
using System.Runtime.CompilerServices;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// Body
    /// </summary>
    [DataContract(Name = "revocation")]
    public partial class Body : IEquatable<Body>, IValidatableObject
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="revokeProof">revokeProof the proof of prior revocation (or null).</param>
        public Body(string revokeProof = default(string))
        {
            // The value is stored as given; null is allowed and means no prior revocation proof is
            // sent.
            this.RevokeProof = revokeProof;
        }

        /// <summary>
        /// the proof of prior revocation (or null)
        /// </summary>
        /// <value>the proof of prior revocation (or null)</value>
        [DataMember(Name = "revokeProof", EmitDefaultValue = false)]
        public string RevokeProof { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class Body {\n");
            sb.Append("  RevokeProof: ").Append(RevokeProof).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // EmitDefaultValue is false, so a null RevokeProof is left out of the JSON rather than
            // written as null.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as Body);
        }

        /// <summary>
        /// Returns true if Body instances are equal
        /// </summary>
        /// <param name="input">Instance of Body to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Body input)
        {
            if (input == null)
                return false;

            // Reference equality covers both-null and same-instance; otherwise string value
            // equality decides, so two distinct strings with the same text compare equal.
            return 
                (
                    this.RevokeProof == input.RevokeProof ||
                    (this.RevokeProof != null &&
                    this.RevokeProof.Equals(input.RevokeProof))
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
                // A null RevokeProof leaves the seed of 41 unchanged, so every instance with no
                // proof hashes to 41, matching Equals treating two nulls as equal.
                int hashCode = 41;
                if (this.RevokeProof != null)
                    hashCode = (hashCode * 59) + this.RevokeProof.GetHashCode();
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
            // No extra rules are checked; an empty sequence means the object always passes
            // validation.
            yield break;
        }
    }

}
