using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using Path = System.IO.Path;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// PieceGraphicContentItem
    /// </summary>
    [DataContract(Name = "PieceGraphicContentItem")]
    public class PieceGraphicContentItem : IEquatable<PieceGraphicContentItem>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PieceGraphicContentItem" /> class.
        /// </summary>
        /// <param name="pieceId">pieceId (default to 0L).</param>
        /// <param name="content">content.</param>
        public PieceGraphicContentItem(long pieceId = 0L, string content = default(string))
        {
            // PieceId defaults to 0, so an item built without an id cannot be told apart from one
            // whose id really is 0.
            PieceId = pieceId;
            Content = content;
        }

        /// <summary>
        /// Gets or Sets PieceId
        /// </summary>
        [DataMember(Name = "pieceId", EmitDefaultValue = true)]
        public long PieceId { get; set; }

        /// <summary>
        /// Gets or Sets Content
        /// </summary>
        [DataMember(Name = "content", EmitDefaultValue = true)]
        public string Content { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class PieceGraphicContentItem {\n");
            // PieceId is a long and is always printed, so 0 appears where no id was given, while a
            // null Content prints as an empty value.
            sb.Append("  PieceId: ").Append(PieceId).Append("\n");
            sb.Append("  Content: ").Append(Content).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The JSON names are the lower-case "pieceId" and "content" from the data contract,
            // and a null Content is written as null rather than left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as PieceGraphicContentItem);
        }

        /// <summary>
        /// Returns true if PieceGraphicContentItem instances are equal
        /// </summary>
        /// <param name="input">Instance of PieceGraphicContentItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PieceGraphicContentItem input)
        {
            if (input == null)
                return false;

            // PieceId is a value type, so the == test already decides the match and the Equals
            // call after it gives the same answer.
            return
                (
                    this.PieceId == input.PieceId ||
                    this.PieceId.Equals(input.PieceId)
                ) &&
                (
                    this.Content == input.Content ||
                    (this.Content != null &&
                    this.Content.Equals(input.Content))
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
                // PieceId is always mixed in, so items with different ids usually hash apart even
                // when both have a null Content.
                hashCode = hashCode * 59 + this.PieceId.GetHashCode();
                if (this.Content != null)
                    hashCode = hashCode * 59 + this.Content.GetHashCode();
                // Both properties are settable, so changing either one after the item is used as a
                // hash key leaves it filed under its old hash.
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
            // No constraints are declared on either property, so this always yields no validation
            // results.
            yield break;
        }
    }
}
