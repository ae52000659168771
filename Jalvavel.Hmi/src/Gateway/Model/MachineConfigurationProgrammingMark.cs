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
    /// Programming Mark configuration
    /// </summary>
    [DataContract(Name = "MachineConfigurationProgrammingMark")]
    public class MachineConfigurationProgrammingMark : IEquatable<MachineConfigurationProgrammingMark>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationProgrammingMark" /> class.
        /// </summary>
        /// <param name="fonts">fonts.</param>
        /// <param name="fontsDefinitionFileName">fontsDefinitionFileName.</param>
        /// <param name="paths">paths.</param>
        public MachineConfigurationProgrammingMark(List<string> fonts = default, string fontsDefinitionFileName = default, MachineConfigurationProgrammingMarkPaths paths = default)
        {
            // The list is stored as given, not copied. Later changes made through the caller's
            // reference show up in this object, in its equality and in its JSON.
            Fonts = fonts;
            FontsDefinitionFileName = fontsDefinitionFileName;
            Paths = paths;
        }

        /// <summary>
        /// Gets or Sets Fonts
        /// </summary>
        [DataMember(Name = "Fonts", EmitDefaultValue = true)]
        public List<string> Fonts { get; set; }

        /// <summary>
        /// Gets or Sets FontsDefinitionFileName
        /// </summary>
        [DataMember(Name = "FontsDefinitionFileName", EmitDefaultValue = true)]
        public string FontsDefinitionFileName { get; set; }

        /// <summary>
        /// Gets or Sets Paths
        /// </summary>
        [DataMember(Name = "Paths", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMarkPaths Paths { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationProgrammingMark {\n");
            // StringBuilder.Append(object) calls List.ToString, which gives the type name, not the
            // font names. Use ToJson to see the contents.
            sb.Append("  Fonts: ").Append(Fonts).Append("\n");
            sb.Append("  FontsDefinitionFileName: ").Append(FontsDefinitionFileName).Append("\n");
            sb.Append("  Paths: ").Append(Paths).Append("\n");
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
            return Equals(input as MachineConfigurationProgrammingMark);
        }

        /// <summary>
        /// Returns true if MachineConfigurationProgrammingMark instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationProgrammingMark to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationProgrammingMark input)
        {
            if (input == null)
                return false;

            // Fonts match only if both are null, or if both hold the same strings in the same
            // order. A null list and an empty list are not equal, and a reordered list is not
            // equal either. Paths relies on that type's own Equals.
            return
                (
                    Fonts == input.Fonts ||
                    Fonts != null &&
                    input.Fonts != null &&
                    Fonts.SequenceEqual(input.Fonts)
                ) &&
                (
                    FontsDefinitionFileName == input.FontsDefinitionFileName ||
                    (FontsDefinitionFileName != null &&
                    FontsDefinitionFileName.Equals(input.FontsDefinitionFileName))
                ) &&
                (
                    Paths == input.Paths ||
                    (Paths != null &&
                    Paths.Equals(input.Paths))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Same seed and multiplier as the other model types, with null members skipped. The
            // hash is only as stable as the members' own hash codes.
            var hashCode = 41;
            {
                if (Fonts != null)
                    hashCode = hashCode * 59 + Fonts.Aggregate(0, (h, f) => h * 31 + (f == null ? 0 : f.GetHashCode()));

                if (FontsDefinitionFileName != null)
                    hashCode = hashCode * 59 + FontsDefinitionFileName.GetHashCode();

                if (Paths != null)
                    hashCode = hashCode * 59 + Paths.GetHashCode();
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
            // Nothing is validated here: empty fonts, a null file name or null Paths all pass.
            yield break;
        }
    }
}
