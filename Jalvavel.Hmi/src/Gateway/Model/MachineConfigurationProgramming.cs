/*
 * Holds one programming section of a machine configuration as a data contract of nine nullable
 * members: three of the macro type, four of the mark type and two decimals. Newtonsoft.Json
 * honours the DataContract and DataMember attributes when ToJson serializes it, so the JSON keys
 * come from the DataMember names and null members are still written. Equals compares member by
 * member, and GetHashCode folds the same members in the same order, so equal instances hash alike
 * as long as the member types keep their own Equals and GetHashCode consistent. Validate adds no
 * checks of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// MachineConfigurationProgramming
    /// </summary>
    [DataContract(Name = "MachineConfigurationProgramming")]
    public class MachineConfigurationProgramming : IEquatable<MachineConfigurationProgramming>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationProgramming" /> class.
        /// </summary>
        /// <param name="macroCope">macroCope.</param>
        /// <param name="macroCut">macroCut.</param>
        /// <param name="macroMill">macroMill.</param>
        /// <param name="plasma">plasma.</param>
        /// <param name="plasmaMarkingFontPath">plasmaMarkingFontPath.</param>
        /// <param name="reaJet">reaJet.</param>
        /// <param name="reaJetFixedHead">reaJetFixedHead.</param>
        /// <param name="scribing">scribing.</param>
        /// <param name="scribingMarkingFontPath">scribingMarkingFontPath.</param>
        public MachineConfigurationProgramming(MachineConfigurationProgrammingMacro macroCope = default(MachineConfigurationProgrammingMacro), MachineConfigurationProgrammingMacro macroCut = default(MachineConfigurationProgrammingMacro), MachineConfigurationProgrammingMacro macroMill = default(MachineConfigurationProgrammingMacro), MachineConfigurationProgrammingMark plasma = default(MachineConfigurationProgrammingMark), decimal? plasmaMarkingFontPath = default(decimal?), MachineConfigurationProgrammingMark reaJet = default(MachineConfigurationProgrammingMark), MachineConfigurationProgrammingMark reaJetFixedHead = default(MachineConfigurationProgrammingMark), MachineConfigurationProgrammingMark scribing = default(MachineConfigurationProgrammingMark), decimal? scribingMarkingFontPath = default(decimal?))
        {
            // Every argument is stored exactly as passed, with no null checks. Because every
            // parameter defaults to null, a caller or deserializer can build an empty instance and
            // fill it through the public setters afterwards.
            this.MacroCope = macroCope;
            this.MacroCut = macroCut;
            this.MacroMill = macroMill;
            this.Plasma = plasma;
            this.PlasmaMarkingFontPath = plasmaMarkingFontPath;
            this.ReaJet = reaJet;
            this.ReaJetFixedHead = reaJetFixedHead;
            this.Scribing = scribing;
            this.ScribingMarkingFontPath = scribingMarkingFontPath;
        }

        /// <summary>
        /// Gets or Sets MacroCope
        /// </summary>
        [DataMember(Name = "MacroCope", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMacro MacroCope { get; set; }

        /// <summary>
        /// Gets or Sets MacroCut
        /// </summary>
        [DataMember(Name = "MacroCut", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMacro MacroCut { get; set; }

        /// <summary>
        /// Gets or Sets MacroMill
        /// </summary>
        [DataMember(Name = "MacroMill", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMacro MacroMill { get; set; }

        /// <summary>
        /// Gets or Sets Plasma
        /// </summary>
        [DataMember(Name = "Plasma", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMark Plasma { get; set; }

        /// <summary>
        /// Gets or Sets PlasmaMarkingFontPath
        /// </summary>
        [DataMember(Name = "PlasmaMarkingFontPath", EmitDefaultValue = true)]
        public decimal? PlasmaMarkingFontPath { get; set; }

        /// <summary>
        /// Gets or Sets ReaJet
        /// </summary>
        [DataMember(Name = "ReaJet", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMark ReaJet { get; set; }

        /// <summary>
        /// Gets or Sets ReaJetFixedHead
        /// </summary>
        [DataMember(Name = "ReaJetFixedHead", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMark ReaJetFixedHead { get; set; }

        /// <summary>
        /// Gets or Sets Scribing
        /// </summary>
        [DataMember(Name = "Scribing", EmitDefaultValue = true)]
        public MachineConfigurationProgrammingMark Scribing { get; set; }

        /// <summary>
        /// Gets or Sets ScribingMarkingFontPath
        /// </summary>
        [DataMember(Name = "ScribingMarkingFontPath", EmitDefaultValue = true)]
        public decimal? ScribingMarkingFontPath { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable multi-line dump rather than JSON, one indented "Name: value" line
            // per member in declaration order. Use ToJson when a parseable form is needed.
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationProgramming {\n");
            // Nested members are rendered through their own ToString. A null member makes
            // StringBuilder.Append append nothing, so its line shows the label followed by an
            // empty value.
            sb.Append("  MacroCope: ").Append(MacroCope).Append("\n");
            sb.Append("  MacroCut: ").Append(MacroCut).Append("\n");
            sb.Append("  MacroMill: ").Append(MacroMill).Append("\n");
            sb.Append("  Plasma: ").Append(Plasma).Append("\n");
            // A null decimal? is boxed to null and prints as an empty value, while a set value
            // prints in the current culture's decimal format.
            sb.Append("  PlasmaMarkingFontPath: ").Append(PlasmaMarkingFontPath).Append("\n");
            sb.Append("  ReaJet: ").Append(ReaJet).Append("\n");
            sb.Append("  ReaJetFixedHead: ").Append(ReaJetFixedHead).Append("\n");
            sb.Append("  Scribing: ").Append(Scribing).Append("\n");
            sb.Append("  ScribingMarkingFontPath: ").Append(ScribingMarkingFontPath).Append("\n");
            // The closing brace and trailing newline are always emitted, so an instance with every
            // member null still yields a complete block of eleven lines.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Uses indented formatting, so the result spans several lines. The method is virtual,
            // so a subclass can change how the object is turned into JSON.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The "as" cast gives null when input is null or of an unrelated type, and the typed
            // overload then returns false for both cases.
            return this.Equals(input as MachineConfigurationProgramming);
        }

        /// <summary>
        /// Returns true if MachineConfigurationProgramming instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationProgramming to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationProgramming input)
        {
            // A null argument never equals an existing instance, which keeps x.Equals(null) false
            // as the Equals contract requires.
            if (input == null)
                return false;

            // Each member must match and the checks short-circuit on the first mismatch. The ==
            // test catches identical or both-null pairs; otherwise the left member's Equals
            // decides, guarded by the null check so a null left member against a set right member
            // yields false instead of throwing. For the decimal? members, == is the lifted value
            // comparison, so 1.0m and 1.00m count as equal.
            return 
                (
                    this.MacroCope == input.MacroCope ||
                    (this.MacroCope != null &&
                    this.MacroCope.Equals(input.MacroCope))
                ) && 
                (
                    this.MacroCut == input.MacroCut ||
                    (this.MacroCut != null &&
                    this.MacroCut.Equals(input.MacroCut))
                ) && 
                (
                    this.MacroMill == input.MacroMill ||
                    (this.MacroMill != null &&
                    this.MacroMill.Equals(input.MacroMill))
                ) && 
                (
                    this.Plasma == input.Plasma ||
                    (this.Plasma != null &&
                    this.Plasma.Equals(input.Plasma))
                ) && 
                (
                    this.PlasmaMarkingFontPath == input.PlasmaMarkingFontPath ||
                    (this.PlasmaMarkingFontPath != null &&
                    this.PlasmaMarkingFontPath.Equals(input.PlasmaMarkingFontPath))
                ) && 
                (
                    this.ReaJet == input.ReaJet ||
                    (this.ReaJet != null &&
                    this.ReaJet.Equals(input.ReaJet))
                ) && 
                (
                    this.ReaJetFixedHead == input.ReaJetFixedHead ||
                    (this.ReaJetFixedHead != null &&
                    this.ReaJetFixedHead.Equals(input.ReaJetFixedHead))
                ) && 
                (
                    this.Scribing == input.Scribing ||
                    (this.Scribing != null &&
                    this.Scribing.Equals(input.Scribing))
                ) && 
                (
                    this.ScribingMarkingFontPath == input.ScribingMarkingFontPath ||
                    (this.ScribingMarkingFontPath != null &&
                    this.ScribingMarkingFontPath.Equals(input.ScribingMarkingFontPath))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Repeated multiplication by 59 soon exceeds int range, and unchecked lets it wrap
            // instead of throwing even if the project enables overflow checking.
            unchecked // Overflow is fine, just wrap
            {
                // The seed 41 is the result when every member is null. With only MacroCope set to
                // an object whose hash is h, the result is 41 * 59 + h.
                int hashCode = 41;
                // Null members are skipped rather than mixed in as zero, so each null simply
                // leaves the running value unchanged. Instances differing only in which member is
                // null may collide, which is allowed for hash codes.
                if (this.MacroCope != null)
                    hashCode = hashCode * 59 + this.MacroCope.GetHashCode();
                if (this.MacroCut != null)
                    hashCode = hashCode * 59 + this.MacroCut.GetHashCode();
                if (this.MacroMill != null)
                    hashCode = hashCode * 59 + this.MacroMill.GetHashCode();
                if (this.Plasma != null)
                    hashCode = hashCode * 59 + this.Plasma.GetHashCode();
                // Nullable decimal hashing uses the decimal value, so 1.0m and 1.00m, which Equals
                // treats as equal, also give the same contribution.
                if (this.PlasmaMarkingFontPath != null)
                    hashCode = hashCode * 59 + this.PlasmaMarkingFontPath.GetHashCode();
                if (this.ReaJet != null)
                    hashCode = hashCode * 59 + this.ReaJet.GetHashCode();
                if (this.ReaJetFixedHead != null)
                    hashCode = hashCode * 59 + this.ReaJetFixedHead.GetHashCode();
                if (this.Scribing != null)
                    hashCode = hashCode * 59 + this.Scribing.GetHashCode();
                // The members are folded in the same order that Equals compares them. If a member
                // is added, it needs to be added to Equals, GetHashCode, ToString and the
                // constructor together.
                if (this.ScribingMarkingFontPath != null)
                    hashCode = hashCode * 59 + this.ScribingMarkingFontPath.GetHashCode();
                // The value depends on mutable properties, so an instance used as a dictionary key
                // or set element must not be changed while it is stored there.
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
            // Returns an empty sequence, so validation through this method always reports no
            // errors for this object. It does not descend into the nested macro or mark members,
            // which would have to be validated separately.
            yield break;
        }
    }
}
