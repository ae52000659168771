using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Extensions;
using Jalvavel.Hmi.Models;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// LinearNestingStockItem
    /// </summary>
    [DataContract(Name = "LinearNestingStockItem")]
    public partial class LinearNestingStockItem :  IEquatable<LinearNestingStockItem>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearNestingStockItem" /> class.
        /// </summary>
        /// <param name="Id">Id.</param>
        /// <param name="ProfileType">ProfileType.</param>
        /// <param name="ProfileTypeId">ProfileTypeId.</param>
        /// <param name="MaterialTypeId">MaterialTypeId.</param>
        /// <param name="IsFake">IsFake.</param>
        /// <param name="Groups">Groups.</param>
        /// <param name="ProfileAttributes">ProfileAttributes.</param>
        public LinearNestingStockItem(decimal id = default, string profileType = default, decimal profileTypeId = default, decimal materialTypeId = default, bool isFake = default, List<LinearNestingStockItemGroup> groups = default, List<LinearNestingCommonAttribute> profileAttributes = default)
        {
            Id = id;
            this.ProfileType = profileType;
            ProfileTypeId = profileTypeId;
            MaterialTypeId = materialTypeId;
            IsFake = isFake;
            
            // The caller's list instances are stored as given. Later changes through either
            // reference are visible in both places.
            Groups = groups;
            ProfileAttributes = profileAttributes;
        }
        
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="Id", EmitDefaultValue=true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Gets or Sets ProfileType
        /// </summary>
        [DataMember(Name="ProfileType", EmitDefaultValue=true)]
        public string ProfileType { get; set; }

        /// <summary>
        /// Gets or Sets ProfileTypeId
        /// </summary>
        [DataMember(Name="ProfileTypeId", EmitDefaultValue=true)]
        public decimal ProfileTypeId { get; set; }

        /// <summary>
        /// Gets or Sets MaterialTypeId
        /// </summary>
        [DataMember(Name="MaterialTypeId", EmitDefaultValue=true)]
        public decimal MaterialTypeId { get; set; }

        /// <summary>
        /// Gets or Sets IsFake
        /// </summary>
        [DataMember(Name="IsFake", EmitDefaultValue=true)]
        public bool IsFake { get; set; }

        /// <summary>
        /// Gets or Sets Groups
        /// </summary>
        [DataMember(Name="Groups", EmitDefaultValue=true)]
        public List<LinearNestingStockItemGroup> Groups { get; set; }

        /// <summary>
        /// Gets or Sets ProfileAttributes
        /// </summary>
        [DataMember(Name="ProfileAttributes", EmitDefaultValue=true)]
          public List<LinearNestingCommonAttribute> ProfileAttributes { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
          StringBuilder sb = new StringBuilder();
          // Each field is written as a label, then the value, then a separator. Lists print
          // through List<T>.ToString, not through their elements.
          sb.Append(ft.cle(31814));
          sb.Append(ft.cle(31787)).Append(Id).Append(ft.cle(31760));
          sb.Append(ft.cle(31758)).Append(ProfileType).Append(ft.cle(31760));
          sb.Append(ft.cle(25571)).Append(ProfileTypeId).Append(ft.cle(31760));
          sb.Append(ft.cle(25565)).Append(MaterialTypeId).Append(ft.cle(31760));
          sb.Append(ft.cle(25550)).Append(IsFake).Append(ft.cle(31760));
          sb.Append(ft.cle(25523)).Append(Groups).Append(ft.cle(31760));
          sb.Append(ft.cle(25508)).Append(ProfileAttributes).Append(ft.cle(31760));
          sb.Append(ft.cle(25490));
          return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft honours the DataMember names, and EmitDefaultValue=true writes zero,
            // false and null fields too.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or a value of another type fails the "as" cast, and the typed overload then
            // returns false.
            return this.Equals(input as LinearNestingStockItem);
        }

        /// <summary>
        /// Returns true if LinearNestingStockItem instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNestingStockItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNestingStockItem input)
        {
            if (input == null)
                return false;

            // Decimal fields compare by value, so 1.0 and 1.00 match. Lists match only when both
            // are the same instance, or both are non-null with equal elements in the same order by
            // the element type's Equals. A null list never equals an empty one.
            return 
                (
                    this.Id == input.Id ||
                    this.Id.Equals(input.Id)
                ) && 
                (
                    this.ProfileType == input.ProfileType ||
                    (this.ProfileType != null &&
                    this.ProfileType.Equals(input.ProfileType))
                ) && 
                (
                    this.ProfileTypeId == input.ProfileTypeId ||
                    this.ProfileTypeId.Equals(input.ProfileTypeId)
                ) && 
                (
                    this.MaterialTypeId == input.MaterialTypeId ||
                    this.MaterialTypeId.Equals(input.MaterialTypeId)
                ) && 
                (
                    this.IsFake == input.IsFake ||
                    (this.IsFake.Equals(input.IsFake))
                ) && 
                (
                    this.Groups == input.Groups ||
                    this.Groups != null &&
                    input.Groups != null &&
                    this.Groups.SequenceEqual(input.Groups)
                ) && 
                (
                    this.ProfileAttributes == input.ProfileAttributes ||
                    this.ProfileAttributes != null &&
                    input.ProfileAttributes != null &&
                    this.ProfileAttributes.SequenceEqual(input.ProfileAttributes)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
          // Wraparound keeps large products from throwing. For example, 41*59 = 2419, and later
          // multiplications may exceed int range.
          unchecked // Overflow is fine, just wrap
          {
              // Seed 41 and multiplier 59 fold the fields in a fixed order. Null reference fields
              // are skipped rather than mixed in.
              int hashCode = 41;
              hashCode = (hashCode * 59) + this.Id.GetHashCode();
                if (this.ProfileType != null)
                    hashCode = (hashCode * 59) + this.ProfileType.GetHashCode();
                hashCode = (hashCode * 59) + this.ProfileTypeId.GetHashCode();
                hashCode = (hashCode * 59) + this.MaterialTypeId.GetHashCode();
                hashCode = (hashCode * 59) + this.IsFake.GetHashCode();
                // Lists add the hashes of their elements in order, matching the element-wise
                // comparison in Equals.
                if (this.Groups != null)
                    foreach (var group in this.Groups)
                        hashCode = (hashCode * 59) + (group != null ? group.GetHashCode() : 0);
                if (this.ProfileAttributes != null)
                    foreach (var attribute in this.ProfileAttributes)
                        hashCode = (hashCode * 59) + (attribute != null ? attribute.GetHashCode() : 0);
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
            // No rules are checked, so every instance passes validation.
            yield break;
        }
  
    }

}
