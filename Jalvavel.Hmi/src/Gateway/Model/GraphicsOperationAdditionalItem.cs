using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// GraphicsOperationAdditionalItem
    /// </summary>
    [DataContract(Name = "GraphicsOperationAdditionalItem")]
    public class GraphicsOperationAdditionalItem : IEquatable<GraphicsOperationAdditionalItem>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsOperationAdditionalItem" /> class.
        /// </summary>
        public GraphicsOperationAdditionalItem(decimal id = default(decimal), GraphicsOperationAdditionalItemAttributes attributes = default(GraphicsOperationAdditionalItemAttributes))
        {
            // With no arguments, Id is 0 and Attributes is null, so callers must allow for a
            // missing Attributes.
            this.Id = id;
            this.Attributes = attributes;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Gets or Sets Attributes
        /// </summary>
        [DataMember(Name = "Attributes", EmitDefaultValue = true)]
        public GraphicsOperationAdditionalItemAttributes Attributes { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Id and Attributes are appended between fixed text pieces. Attributes comes out
            // through its own ToString, or as nothing when null.
            sb.Append(ft.cle(45257));
            sb.Append(ft.cle(45200)).Append(Id).Append(ft.cle(45209));
            sb.Append(ft.cle(45211)).Append(Attributes).Append(ft.cle(45209));
            sb.Append(ft.cle(45192));
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft.Json honours the DataContract attributes, so only the DataMember
            // properties are written, under their DataMember names.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as GraphicsOperationAdditionalItem);
        }

        /// <summary>
        /// Returns true if GraphicsOperationAdditionalItem instances are equal
        /// </summary>
        /// <param name="input">Instance of GraphicsOperationAdditionalItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GraphicsOperationAdditionalItem input)
        {
            // A null input, or an object of another type passed to the object overload, is never
            // equal.
            if (input == null)
            {
                return false;
            }
            return
                (
					(
						this.Id == input.Id ||
						(this.Id.Equals(input.Id))
					)
					&& 
                    (
                        this.Attributes == input.Attributes ||
                        (this.Attributes != null &&
                        this.Attributes.Equals(input.Attributes))
                    )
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
                int hashCode = 41;
                // Starts from 41 and folds in each field as hash * 59 + field hash, wrapping on
                // overflow. The first step gives 41 * 59 = 2419 plus Id's hash. Decimals that
                // compare equal, such as 1.0m and 1.00m, also hash alike, so the result agrees
                // with Equals.
                hashCode = (hashCode * 59) + this.Id.GetHashCode();
                // A null Attributes adds nothing to the hash. Two items with null Attributes and
                // the same Id are equal, so they also hash alike.
                if (this.Attributes != null)
                    hashCode = (hashCode * 59) + this.Attributes.GetHashCode();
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
            // Yields no results, so validation of this item always passes.
            yield break;
        }
    }
}
