using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// InfosOld
    /// </summary>
    [DataContract(Name = "InfosOld")]
    public class InfosOld : IEquatable<InfosOld>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InfosOld" /> class.
        /// </summary>
        /// <param name="machineName">machineName</param>
        /// <param name="plantName">plantName</param>
        /// <param name="defaultCulture">defaultCulture</param>
        /// <param name="machineStatus">machineStatus</param>
        public InfosOld(string machineName = default(string), string plantName = default(string), string defaultCulture = default(string), MachineStatus machineStatus = default(MachineStatus))
        {
            // All four values are stored as given, with no null checks or copying, so a shared
            // MachineStatus instance stays shared with the caller.
            this.MachineName = machineName;
            this.PlantName = plantName;
            this.DefaultCulture = defaultCulture;
            this.MachineStatus = machineStatus;
        }
        
        /// <summary>
        /// Gets or Sets MachineName
        /// </summary>
        [DataMember(Name = "MachineName", EmitDefaultValue = true)]
        public string MachineName { get; set; }

        /// <summary>
        /// Gets or Sets PlantName
        /// </summary>
        [DataMember(Name = "PlantName", EmitDefaultValue = true)]
        public string PlantName { get; set; }

        /// <summary>
        /// Gets or Sets DefaultCulture
        /// </summary>
        [DataMember(Name = "DefaultCulture", EmitDefaultValue = true)]
        public string DefaultCulture { get; set; }

        /// <summary>
        /// Gets or Sets MachineStatus
        /// </summary>
        [DataMember(Name = "MachineStatus", EmitDefaultValue = true)]
        public MachineStatus MachineStatus { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The output is plain text for logging and is not meant to be parsed. A null string
            // field prints as an empty value after its label.
            var sb = new StringBuilder();
            sb.Append("class InfosOld {\n");
            sb.Append("  MachineName: ").Append(MachineName).Append("\n");
            sb.Append("  PlantName: ").Append(PlantName).Append("\n");
            sb.Append("  DefaultCulture: ").Append(DefaultCulture).Append("\n");
            // This appends the nested status through its own ToString, so the inner block appears
            // indented under this label.
            sb.Append("  MachineStatus: ").Append(MachineStatus).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft honours the DataContract and DataMember names here. Because
            // EmitDefaultValue is true, null fields are still written as JSON null.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // An argument of any other type, or null, becomes null through the cast, so the typed
            // overload returns false.
            return this.Equals(input as InfosOld);
        }

        /// <summary>
        /// Returns true if InfosOld instances are equal
        /// </summary>
        /// <param name="input">Instance of InfosOld to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(InfosOld input)
        {
            // The current instance can never be null, so a null argument is never equal to it.
            if (input == null)
                return false;

            // The == test covers the case where both sides are null or share a reference. Strings
            // compare ordinally and case-sensitively. The status falls through to
            // MachineStatus.Equals, which compares it by value.
            return 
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
                    this.DefaultCulture == input.DefaultCulture ||
                    (this.DefaultCulture != null &&
                    this.DefaultCulture.Equals(input.DefaultCulture))
                ) && 
                (
                    this.MachineStatus == input.MachineStatus ||
                    (this.MachineStatus != null &&
                    this.MachineStatus.Equals(input.MachineStatus))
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
                // Null fields are skipped rather than mixed in, so an instance with every field
                // null hashes to 41. Instances that are equal under Equals always produce the same
                // hash.
                int hashCode = 41;
                if (this.MachineName != null)
                    hashCode = hashCode * 59 + this.MachineName.GetHashCode();
                if (this.PlantName != null)
                    hashCode = hashCode * 59 + this.PlantName.GetHashCode();
                if (this.DefaultCulture != null)
                    hashCode = hashCode * 59 + this.DefaultCulture.GetHashCode();
                // This uses MachineStatus.GetHashCode, which is value-based, so it stays
                // consistent with the value comparison in Equals.
                if (this.MachineStatus != null)
                    hashCode = hashCode * 59 + this.MachineStatus.GetHashCode();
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
            // No rules are declared, so every instance validates successfully, including one with
            // all fields null.
            yield break;
        }
    }
}
