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
    /// ToolTableRecordFilters
    /// </summary>
    [DataContract(Name = "ToolTableRecordFilters")]
    public class ToolTableRecordFilters : IEquatable<ToolTableRecordFilters>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolTableRecordFilters" /> class.
        /// </summary>
        /// <param name="tS">tS.</param>
        /// <param name="dN">dN.</param>
        /// <param name="cOD">cOD.</param>
        /// <param name="aM">aM.</param>
        /// <param name="nS">nS.</param>
        /// <param name="materialType">materialType.</param>
        /// <param name="toolWorkType">toolWorkType.</param>
        /// <param name="minThickness">minThickness.</param>
        /// <param name="maxThickness">maxThickness.</param>
        /// <param name="nozzleShape">nozzleShape.</param>
        /// <param name="minRequiredConsole">minRequiredConsole.</param>
        public ToolTableRecordFilters(string tS = default(string), string dN = default(string), string cOD = default(string), string aM = default(string), string nS = default(string), string materialType = default(string), string toolWorkType = default(string), string minThickness = default(string), string maxThickness = default(string), string nozzleShape = default(string), string minRequiredConsole = default(string))
        {
            // Every filter is kept exactly as passed, with no trimming or parsing, so a null or
            // empty string reaches the request unchanged.
            TS = tS;
            DN = dN;
            COD = cOD;
            AM = aM;
            NS = nS;
            MaterialType = materialType;
            ToolWorkType = toolWorkType;
            // The thickness bounds are strings, so nothing here checks that they are numbers or
            // that MinThickness is not above MaxThickness.
            MinThickness = minThickness;
            MaxThickness = maxThickness;
            NozzleShape = nozzleShape;
            MinRequiredConsole = minRequiredConsole;
        }

        /// <summary>
        /// Gets or Sets TS
        /// </summary>
        [DataMember(Name = "TS", EmitDefaultValue = true)]
        public string TS { get; set; }

        /// <summary>
        /// Gets or Sets DN
        /// </summary>
        [DataMember(Name = "DN", EmitDefaultValue = true)]
        public string DN { get; set; }

        /// <summary>
        /// Gets or Sets COD
        /// </summary>
        [DataMember(Name = "COD", EmitDefaultValue = true)]
        public string COD { get; set; }

        /// <summary>
        /// Gets or Sets AM
        /// </summary>
        [DataMember(Name = "AM", EmitDefaultValue = true)]
        public string AM { get; set; }

        /// <summary>
        /// Gets or Sets NS
        /// </summary>
        [DataMember(Name = "NS", EmitDefaultValue = true)]
        public string NS { get; set; }

        /// <summary>
        /// Gets or Sets MaterialType
        /// </summary>
        [DataMember(Name = "MaterialType", EmitDefaultValue = true)]
        public string MaterialType { get; set; }

        /// <summary>
        /// Gets or Sets ToolWorkType
        /// </summary>
        [DataMember(Name = "ToolWorkType", EmitDefaultValue = true)]
        public string ToolWorkType { get; set; }

        /// <summary>
        /// Gets or Sets MinThickness
        /// </summary>
        [DataMember(Name = "MinThickness", EmitDefaultValue = true)]
        public string MinThickness { get; set; }

        /// <summary>
        /// Gets or Sets MaxThickness
        /// </summary>
        [DataMember(Name = "MaxThickness", EmitDefaultValue = true)]
        public string MaxThickness { get; set; }

        /// <summary>
        /// Gets or Sets NozzleShape
        /// </summary>
        [DataMember(Name = "NozzleShape", EmitDefaultValue = true)]
        public string NozzleShape { get; set; }

        /// <summary>
        /// Gets or Sets MinRequiredConsole
        /// </summary>
        [DataMember(Name = "MinRequiredConsole", EmitDefaultValue = true)]
        public string MinRequiredConsole { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ToolTableRecordFilters {\n");
            // A null property is appended as nothing, so a null value and an empty string print
            // the same line, such as "  TS: ".
            sb.Append("  TS: ").Append(TS).Append("\n");
            sb.Append("  DN: ").Append(DN).Append("\n");
            sb.Append("  COD: ").Append(COD).Append("\n");
            sb.Append("  AM: ").Append(AM).Append("\n");
            sb.Append("  NS: ").Append(NS).Append("\n");
            sb.Append("  MaterialType: ").Append(MaterialType).Append("\n");
            sb.Append("  ToolWorkType: ").Append(ToolWorkType).Append("\n");
            sb.Append("  MinThickness: ").Append(MinThickness).Append("\n");
            sb.Append("  MaxThickness: ").Append(MaxThickness).Append("\n");
            sb.Append("  NozzleShape: ").Append(NozzleShape).Append("\n");
            sb.Append("  MinRequiredConsole: ").Append(MinRequiredConsole).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Every property has EmitDefaultValue = true, so unset filters are still written to
            // the JSON as null rather than left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object that is not a ToolTableRecordFilters, including null, becomes null after
            // the cast and so compares as not equal.
            return this.Equals(input as ToolTableRecordFilters);
        }

        /// <summary>
        /// Returns true if ToolTableRecordFilters instances are equal
        /// </summary>
        /// <param name="input">Instance of ToolTableRecordFilters to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ToolTableRecordFilters input)
        {
            // Only a null argument is rejected; passing the same instance still goes through the
            // field-by-field comparison.
            if (input == null)
                return false;

            // Each pair matches when both strings are null or when String.Equals does an ordinal,
            // case-sensitive match, so "abc" and "ABC" are different filters.
            return
                (
                    this.TS == input.TS ||
                    (this.TS != null &&
                    this.TS.Equals(input.TS))
                ) &&
                (
                    this.DN == input.DN ||
                    (this.DN != null &&
                    this.DN.Equals(input.DN))
                ) &&
                (
                    this.COD == input.COD ||
                    (this.COD != null &&
                    this.COD.Equals(input.COD))
                ) &&
                (
                    this.AM == input.AM ||
                    (this.AM != null &&
                    this.AM.Equals(input.AM))
                ) &&
                (
                    this.NS == input.NS ||
                    (this.NS != null &&
                    this.NS.Equals(input.NS))
                ) &&
                (
                    this.MaterialType == input.MaterialType ||
                    (this.MaterialType != null &&
                    this.MaterialType.Equals(input.MaterialType))
                ) &&
                (
                    this.ToolWorkType == input.ToolWorkType ||
                    (this.ToolWorkType != null &&
                    this.ToolWorkType.Equals(input.ToolWorkType))
                ) &&
                (
                    this.MinThickness == input.MinThickness ||
                    (this.MinThickness != null &&
                    this.MinThickness.Equals(input.MinThickness))
                ) &&
                (
                    this.MaxThickness == input.MaxThickness ||
                    (this.MaxThickness != null &&
                    this.MaxThickness.Equals(input.MaxThickness))
                ) &&
                (
                    this.NozzleShape == input.NozzleShape ||
                    (this.NozzleShape != null &&
                    this.NozzleShape.Equals(input.NozzleShape))
                ) &&
                (
                    this.MinRequiredConsole == input.MinRequiredConsole ||
                    (this.MinRequiredConsole != null &&
                    this.MinRequiredConsole.Equals(input.MinRequiredConsole))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Ordinal equality and String.GetHashCode agree, so two equal instances always give
            // the same hash code.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                // A null property is skipped rather than mixed in as zero, so all-null filters
                // hash to the seed 41, and objects that differ only in which field is null can
                // share a hash.
                if (this.TS != null)
                    hashCode = hashCode * 59 + this.TS.GetHashCode();
                if (this.DN != null)
                    hashCode = hashCode * 59 + this.DN.GetHashCode();
                if (this.COD != null)
                    hashCode = hashCode * 59 + this.COD.GetHashCode();
                if (this.AM != null)
                    hashCode = hashCode * 59 + this.AM.GetHashCode();
                if (this.NS != null)
                    hashCode = hashCode * 59 + this.NS.GetHashCode();
                if (this.MaterialType != null)
                    hashCode = hashCode * 59 + this.MaterialType.GetHashCode();
                if (this.ToolWorkType != null)
                    hashCode = hashCode * 59 + this.ToolWorkType.GetHashCode();
                if (this.MinThickness != null)
                    hashCode = hashCode * 59 + this.MinThickness.GetHashCode();
                if (this.MaxThickness != null)
                    hashCode = hashCode * 59 + this.MaxThickness.GetHashCode();
                if (this.NozzleShape != null)
                    hashCode = hashCode * 59 + this.NozzleShape.GetHashCode();
                if (this.MinRequiredConsole != null)
                    hashCode = hashCode * 59 + this.MinRequiredConsole.GetHashCode();
                // The properties are mutable, so a change after an instance is stored in a hash
                // set or used as a dictionary key leaves it filed under its old hash.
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
            // There are no property rules, so validation always succeeds with no results.
            yield break;
        }
    }
}
