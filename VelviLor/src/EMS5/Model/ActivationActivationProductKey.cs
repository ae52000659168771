using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// Represents the product key information returns from EMS activation service.
    /// </summary>
    [DataContract]
    public class ActivationActivationProductKey : IEquatable<ActivationActivationProductKey>, IValidatableObject
    {

        /// <summary>
        /// The product key ID
        /// </summary>
        /// <value>The product key ID</value>
        [DataMember(Name="itemId", EmitDefaultValue=false)]
        public string ItemId { get; set; }

        /// <summary>
        /// The product key
        /// </summary>
        /// <value>The product key</value>
        [DataMember(Name="pkId", EmitDefaultValue=false)]
        public string PkId { get; set; }

        /// <summary>
        /// Gets or Sets ActivationItem
        /// </summary>
        [DataMember(Name="activationItem", EmitDefaultValue=false)]
        public ActivationActivationProductKeyActivationItem ActivationItem { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivationActivationProductKey" /> class.
        /// </summary>
        /// <param name="itemId">The product key ID.</param>
        /// <param name="pkId">The product key.</param>
        /// <param name="activationItem">activationItem.</param>
        public ActivationActivationProductKey(
            string itemId = null, 
            string pkId = null, 
            ActivationActivationProductKeyActivationItem activationItem = null
        )
        {
            // Every argument is optional, so a parameterless call builds an instance with all
            // fields null.
            this.ItemId = itemId;
            this.PkId = pkId;
            this.ActivationItem = activationItem;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // A null field appends nothing, leaving an empty value after the label. The nested
            // ActivationItem adds its own multi-line block.
            sb.Append("Class ActivationActivationProductKey {\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  PkId: ").Append(PkId).Append("\n");
            sb.Append("  ActivationItem: ").Append(ActivationItem).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The DataMember names become the JSON keys, such as "itemId" and "pkId".
            // EmitDefaultValue=false leaves null members out entirely.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or any other type turns into null through "as", so the result is false and no
            // exception is thrown.
            return this.Equals(input as ActivationActivationProductKey);
        }

        /// <summary>
        /// Returns true if ActivationActivationProductKey instances are equal
        /// </summary>
        /// <param name="input">Instance of ActivationActivationProductKey to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ActivationActivationProductKey input)
        {
            if (input == null)
                return false;

            // Each field matches when both are null or when Equals returns true. Strings compare
            // ordinally and case-sensitively, so keys that differ only in case are unequal.
            // ActivationItem compares by its own Equals, not by reference.
            return 
                (
                    this.ItemId == input.ItemId ||
                    (this.ItemId != null &&
                        this.ItemId.Equals(input.ItemId))
                ) && 
                (
                    this.PkId == input.PkId ||
                    (this.PkId != null &&
                        this.PkId.Equals(input.PkId))
                ) && 
                (
                    this.ActivationItem == input.ActivationItem ||
                    (this.ActivationItem != null &&
                        this.ActivationItem.Equals(input.ActivationItem))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Each non-null field folds in as hash * 59 + fieldHash. With only ItemId set this
            // gives 41 * 59 + ItemId.GetHashCode() = 2419 + that hash. With all fields null the
            // result stays 41. A null field is skipped rather than hashed, which keeps two equal
            // all-null instances equal here too.
            unchecked // Overflow is fine, just wrap
            {
                // The properties have public setters, so the hash changes whenever one of them is
                // set. Do not change an instance while it is stored as a key in a dictionary or
                // set.
                int hashCode = 41;
                if (this.ItemId != null)
                    hashCode = hashCode * 59 + this.ItemId.GetHashCode();
                if (this.PkId != null)
                    hashCode = hashCode * 59 + this.PkId.GetHashCode();
                if (this.ActivationItem != null)
                    hashCode = hashCode * 59 + this.ActivationItem.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reached only through IValidatableObject. It
        /// yields no results, and any instance passes validation, including one whose fields are
        /// all null.
        /// </summary>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
