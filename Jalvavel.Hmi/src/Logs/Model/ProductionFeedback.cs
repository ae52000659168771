using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Jalvavel.Hmi.Gateway.Model;

namespace Jalvavel.Hmi.Logs.Model;

/// <summary>
/// Record in a tree of production feedback; each node may carry its own children of the same type.
/// </summary>
[DataContract(Name = "ProductionFeedback")]
public class ProductionFeedback : IEquatable<ProductionFeedback>, IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ProductionFeedback" /> class.
    /// </summary>
    /// <param name="recordType">recordType.</param>
    /// <param name="informations">informations.</param>
    /// <param name="children">children.</param>
    public ProductionFeedback(int recordType = default(int), ProductionInformations informations = default(ProductionInformations), List<ProductionFeedback> children = default(List<ProductionFeedback>))
    {
        // All arguments default, so a parameterless call yields RecordType 0 and null Informations
        // and Children.
        RecordType = recordType;
        Informations = informations;
        Children = children;

    }

    /// <summary>
    /// Gets or Sets RecordType
    /// </summary>
    [DataMember(Name = "RecordType", EmitDefaultValue = true)]
    public int RecordType { get; set; }

    /// <summary>
    /// Gets or Sets Informations
    /// </summary>
    [DataMember(Name = "Informations", EmitDefaultValue = true)]
    public ProductionInformations Informations { get; set; }

    /// <summary>
    /// Gets or Sets Children
    /// </summary>
    [DataMember(Name = "Children", EmitDefaultValue = true)]
    public List<ProductionFeedback> Children { get; set; }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ProductionFeedback {\n");
        sb.Append("  RecordType: ").Append(RecordType).Append("\n");
        sb.Append("  Informations: ").Append(Informations).Append("\n");
        // Appending a List prints its type name, not the child records.
        sb.Append("  Children: ").Append(Children).Append("\n");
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
        return this.Equals(input as ProductionFeedback);
    }

    /// <summary>
    /// Returns true if ProductionFeedback instances are equal
    /// </summary>
    /// <param name="input">Instance of ProductionFeedback to be compared</param>
    /// <returns>Boolean</returns>
    public bool Equals(ProductionFeedback input)
    {
        if (input == null)
            return false;

        // Children compare element by element with SequenceEqual, in order, recursing into each
        // child's Equals. A null list equals only another null list, never an empty one.
        return
          (
              this.RecordType == input.RecordType ||
              this.RecordType.Equals(input.RecordType)
          ) &&
          (
              this.Informations == input.Informations ||
              (this.Informations != null &&
              this.Informations.Equals(input.Informations))
          ) &&
          (
              this.Children == input.Children ||
              this.Children != null &&
              input.Children != null &&
              this.Children.SequenceEqual(input.Children)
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
            // Folds fields in the same order as Equals, e.g. RecordType 2 gives 41*59+2 = 2421
            // before the other fields.
            hashCode = (hashCode * 59) + this.RecordType.GetHashCode();
            if (this.Informations != null)
                hashCode = (hashCode * 59) + this.Informations.GetHashCode();
            // Folds each child's hash in list order, so equal trees with distinct lists hash alike.
            if (this.Children != null)
                foreach (var child in this.Children)
                    hashCode = (hashCode * 59) + (child != null ? child.GetHashCode() : 0);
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
        // No validation rules; always yields an empty result.
        yield break;
    }
}
