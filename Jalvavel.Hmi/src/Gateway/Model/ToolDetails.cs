/*
 * Holds the details of one tool as a serializable data object: strings, integer codes, flags, a
 * list of ToolAttribute entries and an optional percentage. These are filled either by an
 * optional-argument constructor or by the property setters. Serializers read and write each
 * property under the name given in its DataMember attribute, and ToJson hands the whole object to
 * Newtonsoft.Json for indented output. Equals and GetHashCode walk the same fields in the same
 * order, treat two nulls as a match and take the attribute list element by element, so instances
 * can act as dictionary keys or set members if they are not changed while stored.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    [DataContract(Name = "ToolDetails")]
    public partial class ToolDetails : System.IEquatable<ToolDetails>, IValidatableObject
    {
        /// <summary>
        /// Every argument is optional and falls back to its type's default (0, false or null), so
        /// new ToolDetails() yields an object whose strings, Attributes and Percentage are null.
        /// The list passed as attributes is stored by reference, so later changes made to that list
        /// by the caller show through this object. The assignments run in a different order from
        /// the parameters, which has no effect because each target is a plain auto-property.
        /// </summary>
        public ToolDetails(int numberOfCopies = default(int), string imageCode = default(string), int unitEnablingMask = default(int), bool isManual = default(bool), int unit = default(int), int slot = default(int), string unitTypeLocalizationKey = default(string), int toolRangeCount = default(int), string machineName = default(string), string plantName = default(string), List<ToolAttribute> attributes = default(List<ToolAttribute>), int lifeColor = default(int), string code = default(string), int id = default(int), int toolType = default(int), int status = default(int), int? percentage = default(int?), string statusLocalizationKey = default(string), bool isInSetup = default(bool))
        {
            NumberOfCopies = numberOfCopies;
            PlantName = plantName;
            ImageCode = imageCode;
            ToolRangeCount = toolRangeCount;
            MachineName = machineName;
            IsInSetup = isInSetup;
            UnitEnablingMask = unitEnablingMask;
            Slot = slot;
            ToolType = toolType;
            Id = id;
            UnitTypeLocalizationKey = unitTypeLocalizationKey;
            Unit = unit;
            StatusLocalizationKey = statusLocalizationKey;
            Percentage = percentage;
            IsManual = isManual;
            Status = status;
            Attributes = attributes;
            LifeColor = lifeColor;
            Code = code;
        }

        /// <summary>
        /// EmitDefaultValue = true on this and the other members means zero, false and null values
        /// are still written out when serializing instead of being omitted.
        /// </summary>
        [DataMember(Name = "NumberOfCopies", EmitDefaultValue = true)]
        public int NumberOfCopies { get; set; }

        [DataMember(Name = "ImageCode", EmitDefaultValue = true)]
        public string ImageCode { get; set; }

        [DataMember(Name = "UnitEnablingMask", EmitDefaultValue = true)]
        public int UnitEnablingMask { get; set; }



        [DataMember(Name = "IsManual", EmitDefaultValue = true)]
        public bool IsManual { get; set; }

        [DataMember(Name = "Unit", EmitDefaultValue = true)]
        public int Unit { get; set; }

        [DataMember(Name = "Slot", EmitDefaultValue = true)]
        public int Slot { get; set; }

        [DataMember(Name = "UnitTypeLocalizationKey", EmitDefaultValue = true)]
        public string UnitTypeLocalizationKey { get; set; }

        [DataMember(Name = "ToolRangeCount", EmitDefaultValue = true)]
        public int ToolRangeCount { get; set; }

        [DataMember(Name = "MachineName", EmitDefaultValue = true)]
        public string MachineName { get; set; }

        [DataMember(Name = "PlantName", EmitDefaultValue = true)]
        public string PlantName { get; set; }



        [DataMember(Name = "Identifiers", EmitDefaultValue = true)]
        public List<ToolAttribute> Identifiers { get; set; }




        /// <summary>
        /// Equals compares this list with SequenceEqual, so element order matters and each
        /// ToolAttribute is compared through its own equality; a null list matches only another
        /// null list.
        /// </summary>
        [DataMember(Name = "Attributes", EmitDefaultValue = true)]
        public List<ToolAttribute> Attributes { get; set; }




        [DataMember(Name = "LifeColor", EmitDefaultValue = true)]
        public int LifeColor { get; set; }

        [DataMember(Name = "Code", EmitDefaultValue = true)]
        public string Code { get; set; }




        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public int Id { get; set; }

        [DataMember(Name = "ToolType", EmitDefaultValue = true)]
        public int ToolType { get; set; }

        [DataMember(Name = "Status", EmitDefaultValue = true)]
        public int Status { get; set; }

        /// <summary>
        /// Percentage is the only nullable number here, so null means no value and stays distinct
        /// from 0: Equals treats them as different, and GetHashCode skips the mixing step for null
        /// while 0 still multiplies the running hash by 59.
        /// </summary>
        [DataMember(Name = "Percentage", EmitDefaultValue = true)]
        public int? Percentage { get; set; }

        [DataMember(Name = "StatusLocalizationKey", EmitDefaultValue = true)]
        public string StatusLocalizationKey { get; set; }

        [DataMember(Name = "IsInSetup", EmitDefaultValue = true)]
        public bool IsInSetup { get; set; }

        /// <summary>
        /// Builds a multi-line dump with one indented "Name: value" line per property between the
        /// class header and the closing brace; a null string or a null Percentage appends nothing,
        /// leaving only the label.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ToolDetails {\n");
            sb.Append("  NumberOfCopies: ").Append(NumberOfCopies).Append("\n");
            sb.Append("  ImageCode: ").Append(ImageCode).Append("\n");
            sb.Append("  UnitEnablingMask: ").Append(UnitEnablingMask).Append("\n");
            sb.Append("  IsManual: ").Append(IsManual).Append("\n");
            sb.Append("  Unit: ").Append(Unit).Append("\n");
            sb.Append("  Slot: ").Append(Slot).Append("\n");
            sb.Append("  UnitTypeLocalizationKey: ").Append(UnitTypeLocalizationKey).Append("\n");
            sb.Append("  ToolRangeCount: ").Append(ToolRangeCount).Append("\n");
            sb.Append("  MachineName: ").Append(MachineName).Append("\n");
            sb.Append("  PlantName: ").Append(PlantName).Append("\n");
            sb.Append("  Attributes: ").Append(Attributes).Append("\n");
            sb.Append("  LifeColor: ").Append(LifeColor).Append("\n");
            sb.Append("  Code: ").Append(Code).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  ToolType: ").Append(ToolType).Append("\n");
            sb.Append("  Status: ").Append(Status).Append("\n");
            sb.Append("  Percentage: ").Append(Percentage).Append("\n");
            sb.Append("  StatusLocalizationKey: ").Append(StatusLocalizationKey).Append("\n");
            sb.Append("  IsInSetup: ").Append(IsInSetup).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Newtonsoft.Json honours the DataContract and DataMember attributes, so the JSON property
        /// names follow the Name values given above; the method is virtual so a subclass can change
        /// the output.
        /// </summary>
        public virtual string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// The as cast turns null, or any object that is not a ToolDetails, into null, and the
        /// typed overload answers that with false.
        /// </summary>
        public override bool Equals(object input)
        {
            return this.Equals(input as ToolDetails);
        }

        /// <summary>
        /// Returns false for null, then checks the properties one by one and stops at the first
        /// mismatch because &amp;&amp; short-circuits.
        /// </summary>
        public bool Equals(ToolDetails input)
        {
            if (input == null)
                return false;

            // Each string test pairs == with a guarded Equals: == already covers both-null and
            // same-value cases, and the guarded call is only reached when this side is non-null.
            // For value-type fields both halves give the same answer, so == alone decides. String
            // comparison is ordinal and case-sensitive, so "Tool" and "tool" differ.
            return 
                (
                    this.NumberOfCopies == input.NumberOfCopies ||
                    this.NumberOfCopies.Equals(input.NumberOfCopies)
                ) && 
                (
                    this.ImageCode == input.ImageCode ||
                    (this.ImageCode != null &&
                    this.ImageCode.Equals(input.ImageCode))
                ) && 
                (
                    this.UnitEnablingMask == input.UnitEnablingMask ||
                    this.UnitEnablingMask.Equals(input.UnitEnablingMask)
                ) && 
                (
                    this.IsManual == input.IsManual ||
                    this.IsManual.Equals(input.IsManual)
                ) && 
                (
                    this.Unit == input.Unit ||
                    this.Unit.Equals(input.Unit)
                ) && 
                (
                    this.Slot == input.Slot ||
                    this.Slot.Equals(input.Slot)
                ) && 
                (
                    this.UnitTypeLocalizationKey == input.UnitTypeLocalizationKey ||
                    (this.UnitTypeLocalizationKey != null &&
                    this.UnitTypeLocalizationKey.Equals(input.UnitTypeLocalizationKey))
                ) && 
                (
                    this.ToolRangeCount == input.ToolRangeCount ||
                    this.ToolRangeCount.Equals(input.ToolRangeCount)
                ) && 
                (
                    this.MachineName == input.MachineName ||
                    (this.MachineName != null &&
                    this.MachineName.Equals(input.MachineName))
                ) && 
                (
                    this.PlantName == input.PlantName ||
                    (this.PlantName != null &&
                    this.PlantName.Equals(input.PlantName))
                ) && 
                (
                    this.Attributes == input.Attributes ||
                    this.Attributes != null &&
                    input.Attributes != null &&
                    this.Attributes.SequenceEqual(input.Attributes)
                ) && 
                (
                    this.LifeColor == input.LifeColor ||
                    this.LifeColor.Equals(input.LifeColor)
                ) && 
                (
                    this.Code == input.Code ||
                    (this.Code != null &&
                    this.Code.Equals(input.Code))
                ) && 

                (
                    this.Id == input.Id ||
                    this.Id.Equals(input.Id)
                ) && 
                (
                    this.ToolType == input.ToolType ||
                    this.ToolType.Equals(input.ToolType)
                ) && 
                (
                    this.Status == input.Status ||
                    this.Status.Equals(input.Status)
                ) && 
                (
                    this.Percentage == input.Percentage ||
                    (this.Percentage != null &&
                    this.Percentage.Equals(input.Percentage))
                ) && 
                (
                    this.StatusLocalizationKey == input.StatusLocalizationKey ||
                    (this.StatusLocalizationKey != null &&
                    this.StatusLocalizationKey.Equals(input.StatusLocalizationKey))
                ) && 
                (
                    this.IsInSetup == input.IsInSetup ||
                    this.IsInSetup.Equals(input.IsInSetup)
                );
        }


        /// <summary>
        /// Mixes the properties in the same order that Equals checks them, using a
        /// multiply-by-59-and-add scheme, and feeds in exactly the fields that Equals compares. Two
        /// objects that are Equal therefore get equal codes, provided ToolAttribute's own hash
        /// agrees with its equality.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Worked example: starting at 41, NumberOfCopies = 3 gives 41 * 59 + 3 = 2422, and
                // each later field multiplies the running value by 59 before adding its own hash,
                // so swapping the values of two fields usually changes the result.
                int hashCode = 41;
                hashCode = (hashCode * 59) + this.NumberOfCopies.GetHashCode();
                // Null reference fields are skipped rather than adding 0. Equal objects still hash
                // alike, because Equals counts two nulls as a match and both sides then skip the
                // same step.
                if (this.ImageCode != null)
                    hashCode = (hashCode * 59) + this.ImageCode.GetHashCode();

                hashCode = (hashCode * 59) + this.UnitEnablingMask.GetHashCode();

                hashCode = (hashCode * 59) + this.IsManual.GetHashCode();

                hashCode = (hashCode * 59) + this.Unit.GetHashCode();

                hashCode = (hashCode * 59) + this.Slot.GetHashCode();
                if (this.UnitTypeLocalizationKey != null)
                    hashCode = (hashCode * 59) + this.UnitTypeLocalizationKey.GetHashCode();

                hashCode = (hashCode * 59) + this.ToolRangeCount.GetHashCode();
                if (this.MachineName != null)
                    hashCode = (hashCode * 59) + this.MachineName.GetHashCode();
                if (this.PlantName != null)
                    hashCode = (hashCode * 59) + this.PlantName.GetHashCode();

                // This folds in each element's hash in order, matching the element-wise
                // comparison in Equals.
                if (this.Attributes != null)
                    foreach (var attribute in this.Attributes)
                        hashCode = (hashCode * 59) + (attribute == null ? 0 : attribute.GetHashCode());

                hashCode = (hashCode * 59) + this.LifeColor.GetHashCode();
                if (this.Code != null)
                    hashCode = (hashCode * 59) + this.Code.GetHashCode();

                hashCode = (hashCode * 59) + this.Id.GetHashCode();
                hashCode = (hashCode * 59) + this.ToolType.GetHashCode();
                hashCode = (hashCode * 59) + this.Status.GetHashCode();
                // For an int? that has a value, GetHashCode returns the hash of that value; the
                // null case is skipped in the same way as the null strings above.
                if (this.Percentage != null)
                    hashCode = (hashCode * 59) + this.Percentage.GetHashCode();
                if (this.StatusLocalizationKey != null)
                    hashCode = (hashCode * 59) + this.StatusLocalizationKey.GetHashCode();

                // A bool hashes as 1 for true and 0 for false, so this final step moves the value
                // by at most one after the last multiply.
                hashCode = (hashCode * 59) + this.IsInSetup.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Implements IValidatableObject, but the iterator yields nothing, so DataAnnotations
        /// validation finds no errors in any instance.
        /// </summary>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }

}
