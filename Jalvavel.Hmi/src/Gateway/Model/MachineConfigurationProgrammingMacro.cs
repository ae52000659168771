using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Programming macros configuration
    /// </summary>
    [DataContract(Name = "MachineConfigurationProgrammingMacro")]
    public class MachineConfigurationProgrammingMacro : IEquatable<MachineConfigurationProgrammingMacro>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationProgrammingMacro" /> class.
        /// </summary>
        /// <param name="attributesConfigurationFolder">attributesConfigurationFolder.</param>
        /// <param name="attributesConfigurationFilename">attributesConfigurationFilename.</param>
        /// <param name="baseFolder">baseFolder.</param>
        /// <param name="configurationFilename">configurationFilename.</param>
        /// <param name="assemblyFilename">assemblyFilename.</param>
        public MachineConfigurationProgrammingMacro(string attributesConfigurationFolder = default, string attributesConfigurationFilename = default, string baseFolder = default, string configurationFilename = default, string assemblyFilename = default)
        {
            // Assignment order differs from the parameter order. Each property is set on its own,
            // so the order has no effect; every argument left out stays null.
            AttributesConfigurationFolder = attributesConfigurationFolder;
            ConfigurationFilename = configurationFilename;
            BaseFolder = baseFolder;
            AssemblyFilename = assemblyFilename;
            AttributesConfigurationFilename = attributesConfigurationFilename;
        }

        /// <summary>
        /// Gets or Sets AttributesConfigurationFolder
        /// </summary>
        [DataMember(Name = "AttributesConfigurationFolder", EmitDefaultValue = true)]
        public string AttributesConfigurationFolder { get; set; }

        /// <summary>
        /// Gets or Sets AttributesConfigurationFilename
        /// </summary>
        [DataMember(Name = "AttributesConfigurationFilename", EmitDefaultValue = true)]
        public string AttributesConfigurationFilename { get; set; }

        /// <summary>
        /// Gets or Sets BaseFolder
        /// </summary>
        [DataMember(Name = "BaseFolder", EmitDefaultValue = true)]
        public string BaseFolder { get; set; }

        /// <summary>
        /// Gets or Sets ConfigurationFilename
        /// </summary>
        [DataMember(Name = "ConfigurationFilename", EmitDefaultValue = true)]
        public string ConfigurationFilename { get; set; }

        /// <summary>
        /// Gets or Sets AssemblyFilename
        /// </summary>
        [DataMember(Name = "AssemblyFilename", EmitDefaultValue = true)]
        public string AssemblyFilename { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null property adds nothing after its label, so null and an empty string print the
            // same. Use Equals, not this text, to tell them apart.
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationProgrammingMacro {\n");
            sb.Append("  AttributesConfigurationFolder: ").Append(AttributesConfigurationFolder).Append("\n");
            sb.Append("  AttributesConfigurationFilename: ").Append(AttributesConfigurationFilename).Append("\n");
            sb.Append("  BaseFolder: ").Append(BaseFolder).Append("\n");
            sb.Append("  ConfigurationFilename: ").Append(ConfigurationFilename).Append("\n");
            sb.Append("  AssemblyFilename: ").Append(AssemblyFilename).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft.Json honours the DataContract and DataMember names, so the JSON keys are
            // the DataMember names. Members without DataMember are left out, and EmitDefaultValue
            // = true writes null properties as explicit nulls. The method is virtual so derived
            // types can change the export.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast gives null for any other type, including a derived type viewed as its
            // base. That null then makes the typed overload return false.
            return Equals(input as MachineConfigurationProgrammingMacro);
        }

        /// <summary>
        /// Returns true if MachineConfigurationProgrammingMacro instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationProgrammingMacro to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationProgrammingMacro input)
        {
            // A null argument is never equal, even when every property of this instance is null.
            if (input == null)
                return false;

            // The == check catches the case where both values are null; otherwise string.Equals
            // compares ordinally and case-sensitively. Paths that differ only by letter case, or
            // by a trailing separator, count as different. If you add a property, add it here, in
            // GetHashCode, in ToString and to the constructor together.
            return
                (
                    AttributesConfigurationFolder == input.AttributesConfigurationFolder ||
                    (AttributesConfigurationFolder != null &&
                    AttributesConfigurationFolder.Equals(input.AttributesConfigurationFolder))
                ) &&
                (
                    AttributesConfigurationFilename == input.AttributesConfigurationFilename ||
                    (AttributesConfigurationFilename != null &&
                    AttributesConfigurationFilename.Equals(input.AttributesConfigurationFilename))
                ) &&
                (
                    BaseFolder == input.BaseFolder ||
                    (BaseFolder != null &&
                    BaseFolder.Equals(input.BaseFolder))
                ) &&
                (
                    ConfigurationFilename == input.ConfigurationFilename ||
                    (ConfigurationFilename != null &&
                    ConfigurationFilename.Equals(input.ConfigurationFilename))
                ) &&
                (
                    AssemblyFilename == input.AssemblyFilename ||
                    (AssemblyFilename != null &&
                    AssemblyFilename.Equals(input.AssemblyFilename))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Hash seed 41, multiplier 59, with null properties skipped. For example, with only
            // BaseFolder set and its hash h, the result is 41 * 59 + h = 2419 + h. Arithmetic is
            // unchecked by default, so large values wrap instead of throwing. Equal instances
            // always get equal hashes, because each term comes from a string's value hash.
            var hashCode = 41;
            {
                if (AttributesConfigurationFolder != null)
                    hashCode = hashCode * 59 + AttributesConfigurationFolder.GetHashCode();

                if (AttributesConfigurationFilename != null)
                    hashCode = hashCode * 59 + AttributesConfigurationFilename.GetHashCode();

                if (BaseFolder != null)
                    hashCode = hashCode * 59 + BaseFolder.GetHashCode();

                if (ConfigurationFilename != null)
                    hashCode = hashCode * 59 + ConfigurationFilename.GetHashCode();

                if (AssemblyFilename != null)
                    hashCode = hashCode * 59 + AssemblyFilename.GetHashCode();
            }
            return hashCode;
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // No rules are checked, so any combination of null or empty paths passes validation.
            // Callers must check the values themselves before they use them.
            yield break;
        }
    }
}
