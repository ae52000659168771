/*
 * Holds one piece of a linear nesting item's content as a serializable record: schedulable,
 * executed and total quantities, a numeric id, a graphics identifier, two flags and optional
 * repetitions. The constructor fills every property from optional arguments, and all properties
 * stay publicly settable afterwards. Equality and hashing both walk the same eight properties in
 * declaration order. ToString and ToJson give text views of that state. Validation accepts every
 * instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// LinearNestingItemContentPiece
    /// </summary>
    [DataContract(Name = "LinearNestingItemContentPiece")]
    public class LinearNestingItemContentPiece : IEquatable<LinearNestingItemContentPiece>, IValidatableObject
    {
                  
        /// <summary>
        /// Every parameter is optional, so a call with no arguments yields zero quantities and id,
        /// false flags, and a null Identifier and Repetitions. No argument is checked, and the
        /// Identifier reference passed in is stored as is, so caller and piece share that object.
        /// </summary>
        public LinearNestingItemContentPiece(decimal schedulableQuantity = default(decimal), decimal executedQuantity = default(decimal), decimal id = default(decimal), GraphicsPieceIdentifier identifier = default(GraphicsPieceIdentifier), bool isFrequentlyManufactured = default(bool), bool isPieceToMeasure = default(bool), decimal totalQuantity = default(decimal), decimal? repetitions = default(decimal?))
        {
            this.SchedulableQuantity = schedulableQuantity;
            this.ExecutedQuantity = executedQuantity;
            this.Id = id;
            this.Identifier = identifier;
            this.IsFrequentlyManufactured = isFrequentlyManufactured;
            this.IsPieceToMeasure = isPieceToMeasure;
            this.TotalQuantity = totalQuantity;
            this.Repetitions = repetitions;
        }
        
        /// <summary>
        /// Gets or Sets SchedulableQuantity
        /// </summary>
        [DataMember(Name = "SchedulableQuantity", EmitDefaultValue = true)]
        public decimal SchedulableQuantity { get; set; }

        /// <summary>
        /// Gets or Sets ExecutedQuantity
        /// </summary>
        [DataMember(Name = "ExecutedQuantity", EmitDefaultValue = true)]
        public decimal ExecutedQuantity { get; set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Gets or Sets Identifier
        /// </summary>
        [DataMember(Name = "Identifier", EmitDefaultValue = true)]
        public GraphicsPieceIdentifier Identifier { get; set; }

        /// <summary>
        /// Gets or Sets IsFrequentlyManufactured
        /// </summary>
        [DataMember(Name = "IsFrequentlyManufactured", EmitDefaultValue = true)]
        public bool IsFrequentlyManufactured { get; set; }

        /// <summary>
        /// Gets or Sets IsPieceToMeasure
        /// </summary>
        [DataMember(Name = "IsPieceToMeasure", EmitDefaultValue = true)]
        public bool IsPieceToMeasure { get; set; }

        /// <summary>
        /// Gets or Sets TotalQuantity
        /// </summary>
        [DataMember(Name = "TotalQuantity", EmitDefaultValue = true)]
        public decimal TotalQuantity { get; set; }

        /// <summary>
        /// Gets or Sets Repetitions
        /// </summary>
        [DataMember(Name = "Repetitions", EmitDefaultValue = true)]
        public decimal? Repetitions { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // StringBuilder.Append formats the decimals with the current culture and Identifier
            // through its own ToString. A null Identifier or Repetitions appends nothing, leaving
            // a line such as "  Repetitions: " with no value after it.
            var sb = new StringBuilder();
            sb.Append("class LinearNestingItemContentPiece {\n");
            sb.Append("  SchedulableQuantity: ").Append(SchedulableQuantity).Append("\n");
            sb.Append("  ExecutedQuantity: ").Append(ExecutedQuantity).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  Identifier: ").Append(Identifier).Append("\n");
            sb.Append("  IsFrequentlyManufactured: ").Append(IsFrequentlyManufactured).Append("\n");
            sb.Append("  IsPieceToMeasure: ").Append(IsPieceToMeasure).Append("\n");
            sb.Append("  TotalQuantity: ").Append(TotalQuantity).Append("\n");
            sb.Append("  Repetitions: ").Append(Repetitions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET honours the DataContract and DataMember names, so the keys match the
            // property names. A null Identifier or Repetitions is written as null because the
            // default null handling includes nulls.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast gives null for null and for any object of another type, so the typed
            // overload's null check makes the result false in both cases.
            return this.Equals(input as LinearNestingItemContentPiece);
        }

        /// <summary>
        /// Returns true if LinearNestingItemContentPiece instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingItemContentPiece to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingItemContentPiece input)
        {
            if (input == null)
                return false;

            // For the decimal and bool members, == already decides and the Equals fallback gives
            // the same answer. Identifier and Repetitions pass when == holds, as when both are
            // null. Otherwise the left side's Equals decides, and the null guard keeps that call
            // from running on a missing left value.
            return 
                (this.SchedulableQuantity == input.SchedulableQuantity ||
                    this.SchedulableQuantity.Equals(input.SchedulableQuantity)
                ) && 
                (this.ExecutedQuantity == input.ExecutedQuantity ||
                    this.ExecutedQuantity.Equals(input.ExecutedQuantity)
                ) && 
                (this.Id == input.Id ||
                    this.Id.Equals(input.Id)
                ) && 
                (
                    this.Identifier == input.Identifier ||
                    (this.Identifier != null &&
                    this.Identifier.Equals(input.Identifier))
                ) && 
                (
                    this.IsFrequentlyManufactured == input.IsFrequentlyManufactured ||
                    this.IsFrequentlyManufactured.Equals(input.IsFrequentlyManufactured)
                ) && 
                (
                    this.IsPieceToMeasure == input.IsPieceToMeasure ||
                    this.IsPieceToMeasure.Equals(input.IsPieceToMeasure)
                ) && 
                (
                    this.TotalQuantity == input.TotalQuantity ||
                    this.TotalQuantity.Equals(input.TotalQuantity)
                ) && 
                (
                    this.Repetitions == input.Repetitions ||
                    (this.Repetitions != null &&
                    this.Repetitions.Equals(input.Repetitions))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Unchecked lets the repeated multiply-and-add wrap around the int range instead of
            // throwing when the project compiles with overflow checking.
            unchecked // Overflow is fine, just wrap
            {
                // Each step multiplies the running value by 59 before adding the next property's
                // hash. For example, after the first step the value is 41 * 59 = 2419 plus
                // SchedulableQuantity's hash, so the position of each property affects the result.
                int hashCode = 41;
                hashCode = (hashCode * 59) + this.SchedulableQuantity.GetHashCode();
                hashCode = (hashCode * 59) + this.ExecutedQuantity.GetHashCode();
                hashCode = (hashCode * 59) + this.Id.GetHashCode();
                // A null Identifier skips both the multiplication and the addition, so it
                // contributes nothing. The later properties then mix into a value that is one
                // factor of 59 shorter.
                if (this.Identifier != null)
                    hashCode = (hashCode * 59) + this.Identifier.GetHashCode();
                hashCode = (hashCode * 59) + this.IsFrequentlyManufactured.GetHashCode();
                hashCode = (hashCode * 59) + this.IsPieceToMeasure.GetHashCode();
                hashCode = (hashCode * 59) + this.TotalQuantity.GetHashCode();
                // A null Repetitions is skipped in the same way. A present value contributes the
                // hash of its decimal.
                if (this.Repetitions != null)
                    hashCode = (hashCode * 59) + this.Repetitions.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // No rules are checked, so the iterator yields no results. Negative quantities, an
            // executed quantity above the total, or a null Identifier all pass validation.
            yield break;
        }
    }
}
