using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Numeric codes for Type and Status are carried as decimal and are not range-checked anywhere,
    /// and Validate reports nothing. Any value, including ones outside the listed codes, passes
    /// through unchanged.
    /// </summary>
    [DataContract(Name = "LinearNestingItem")]
    public class LinearNestingItem : IEquatable<LinearNestingItem>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearNestingItem" /> class.
        /// </summary>
        /// <param name="linkId">Id of the Link in CombiPP..</param>
        /// <param name="codeGenerators">codeGenerators.</param>
        /// <param name="suggestedFormat">Formatter of the parts to nest.</param>
        /// <param name="groupId">Order Group ID..</param>
        /// <param name="type">Type of the item as it could be Piece (0), Cut (1)..</param>
        /// <param name="status">Status of the item Done (0), RampUp (1), Remaining (2)..</param>
        /// <param name="content">content.</param>
        /// <param name="index">Order index in nesting sequence.</param>
        public LinearNestingItem(decimal linkId = default(decimal), Dictionary<string, decimal> codeGenerators = default(Dictionary<string, decimal>), string suggestedFormat = default(string), decimal groupId = default(decimal), decimal type = default(decimal), decimal status = default(decimal), LinearNestingItemContent content = default(LinearNestingItemContent), decimal index = default(decimal))
        {
            // Every argument is stored as given. A null dictionary, string or content stays null
            // and serialises as null, because EmitDefaultValue is true.
            this.LinkId = linkId;
            this.CodeGenerators = codeGenerators;
            this.SuggestedFormat = suggestedFormat;
            this.GroupId = groupId;
            this.Type = type;
            this.Status = status;
            this.Content = content;
            this.Index = index;
        }

        /// <summary>
        /// Id of the Link in CombiPP.
        /// </summary>
        /// <value>Id of the Link in CombiPP.</value>
        [DataMember(Name = "LinkId", EmitDefaultValue = true)]
        public decimal LinkId { get; set; }

        /// <summary>
        /// Gets or Sets CodeGenerators
        /// </summary>
        [DataMember(Name = "CodeGenerators", EmitDefaultValue = true)]
        public Dictionary<string, decimal> CodeGenerators { get; set; }

        /// <summary>
        /// Formatter of the parts to nest
        /// </summary>
        /// <value>Formatter of the parts to nest</value>
        [DataMember(Name = "SuggestedFormat", EmitDefaultValue = true)]
        public string SuggestedFormat { get; set; }

        /// <summary>
        /// Order Group ID.
        /// </summary>
        /// <value>Order Group ID.</value>
        [DataMember(Name = "GroupId", EmitDefaultValue = true)]
        public decimal GroupId { get; set; }

        /// <summary>
        /// Type of the item as it could be Piece (0), Cut (1).
        /// </summary>
        /// <value>Type of the item as it could be Piece (0), Cut (1).</value>
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public decimal Type { get; set; }

        /// <summary>
        /// Status of the item Done (0), RampUp (1), Remaining (2).
        /// </summary>
        /// <value>Status of the item Done (0), RampUp (1), Remaining (2).</value>
        [DataMember(Name = "Status", EmitDefaultValue = true)]
        public decimal Status { get; set; }

        /// <summary>
        /// Gets or Sets Content
        /// </summary>
        [DataMember(Name = "Content", EmitDefaultValue = true)]
        public LinearNestingItemContent Content { get; set; }

        /// <summary>
        /// Order index in nesting sequence.
        /// </summary>
        /// <value>Order index in nesting sequence.</value>
        [DataMember(Name = "Index", EmitDefaultValue = true)]
        public decimal Index { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LinearNestingItem {\n");
            sb.Append("  LinkId: ").Append(LinkId).Append("\n");
            // A dictionary appended this way prints its type name, not its entries.
            sb.Append("  CodeGenerators: ").Append(CodeGenerators).Append("\n");
            sb.Append("  SuggestedFormat: ").Append(SuggestedFormat).Append("\n");
            sb.Append("  GroupId: ").Append(GroupId).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  Status: ").Append(Status).Append("\n");
            sb.Append("  Content: ").Append(Content).Append("\n");
            sb.Append("  Index: ").Append(Index).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Content is written through its JsonConverter, so the nested object appears as the
            // raw Cut or Piece JSON with no wrapper.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as LinearNestingItem);
        }

        /// <summary>
        /// Returns true if LinearNestingItem instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingItem input)
        {
            if (input == null)
                return false;

            // Each clause pairs an == test with Equals, so a pair of nulls counts as equal. For
            // the decimal fields both tests agree, so 1.0m equals 1m here even though the two
            // print differently.
            return
                (
                    this.LinkId == input.LinkId ||
                    this.LinkId.Equals(input.LinkId)
                ) &&
                (
                    this.CodeGenerators == input.CodeGenerators ||
                    (this.CodeGenerators != null &&
                    input.CodeGenerators != null &&
                    this.CodeGenerators.Count == input.CodeGenerators.Count &&
                    !this.CodeGenerators.Except(input.CodeGenerators).Any())
                ) &&
                (
                    this.SuggestedFormat == input.SuggestedFormat ||
                    (this.SuggestedFormat != null &&
                    this.SuggestedFormat.Equals(input.SuggestedFormat))
                ) &&
                (
                    this.GroupId == input.GroupId ||
                    this.GroupId.Equals(input.GroupId)
                ) &&
                (
                    this.Type == input.Type ||
                    this.Type.Equals(input.Type)
                ) &&
                (
                    this.Status == input.Status ||
                    this.Status.Equals(input.Status)
                ) &&
                (
                    this.Content == input.Content ||
                    (this.Content != null &&
                    this.Content.Equals(input.Content))
                ) &&
                (
                    this.Index == input.Index ||
                    this.Index.Equals(input.Index)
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
                // The hash starts from 41 and folds in each field as hash*59 + field. A null
                // reference field is skipped rather than folded in as zero.
                int hashCode = 41;
                hashCode = (hashCode * 59) + this.LinkId.GetHashCode();
                // CodeGenerators adds an order-independent hash of its entries, so two items that
                // are Equals produce the same hash code even when they hold different dictionary
                // instances.
                if (this.CodeGenerators != null)
                    hashCode = (hashCode * 59) + this.CodeGenerators.Aggregate(0, (h, kv) => h + (kv.Key.GetHashCode() ^ kv.Value.GetHashCode()));
                if (this.SuggestedFormat != null)
                    hashCode = (hashCode * 59) + this.SuggestedFormat.GetHashCode();
                hashCode = (hashCode * 59) + this.GroupId.GetHashCode();
                // Decimal hashing treats 2m and 2.00m alike, which matches how Equals compares
                // them.
                hashCode = (hashCode * 59) + this.Type.GetHashCode();
                hashCode = (hashCode * 59) + this.Status.GetHashCode();
                if (this.Content != null)
                    hashCode = (hashCode * 59) + this.Content.GetHashCode();
                hashCode = (hashCode * 59) + this.Index.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            yield break;
        }
    }
}
