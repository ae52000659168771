using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Support flags for optional G-code functions on a CNC controller. Each flag is a nullable
    /// bool, where null means unknown, as distinct from true (supported) and false (not supported).
    /// Equality and hashing keep those three states apart.
    /// </summary>
    [DataContract(Name = "MachineConfigurationCncFanucGFunctions")]
    public class MachineConfigurationCncFanucGFunctions : IEquatable<MachineConfigurationCncFanucGFunctions>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationCncFanucGFunctions" /> class.
        /// </summary>
        /// <param name="g220">g220.</param>
        /// <param name="g228">g228.</param>
        /// <param name="g229">g229.</param>
        /// <param name="g256">g256.</param>
        /// <param name="g2501">g2501.</param>
        /// <param name="g2502">g2502.</param>
        /// <param name="g2503">g2503.</param>
        /// <param name="g270">g270.</param>
        /// <param name="g281">g281.</param>
        /// <param name="g292">g292.</param>
        /// <param name="g294">g294.</param>
        public MachineConfigurationCncFanucGFunctions(bool? g220 = default, bool? g228 = default, bool? g229 = default, bool? g256 = default, bool? g2501 = default, bool? g2502 = default, bool? g2503 = default, bool? g270 = default, bool? g281 = default, bool? g292 = default, bool? g294 = default)
        {
            // Every parameter defaults to null, so flags left out of the call stay unknown rather
            // than false.
            G220 = g220;
            G228 = g228;
            G229 = g229;
            G256 = g256;
            // The three G2501..G2503 properties serialize under the keys "G250_1", "G250_2" and
            // "G250_3", as their DataMember names say. JSON built or read elsewhere must use those
            // keys, not the property names.
            G2501 = g2501;
            G2502 = g2502;
            G2503 = g2503;
            G270 = g270;
            G281 = g281;
            G292 = g292;
            G294 = g294;
        }

        /// <summary>
        /// Gets or Sets G220
        /// </summary>
        [DataMember(Name = "G220", EmitDefaultValue = true)]
        public bool? G220 { get; set; }

        /// <summary>
        /// Gets or Sets G228
        /// </summary>
        [DataMember(Name = "G228", EmitDefaultValue = true)]
        public bool? G228 { get; set; }

        /// <summary>
        /// Gets or Sets G229
        /// </summary>
        [DataMember(Name = "G229", EmitDefaultValue = true)]
        public bool? G229 { get; set; }

        /// <summary>
        /// Gets or Sets G256
        /// </summary>
        [DataMember(Name = "G256", EmitDefaultValue = true)]
        public bool? G256 { get; set; }

        /// <summary>
        /// Gets or Sets G2501
        /// </summary>
        [DataMember(Name = "G250_1", EmitDefaultValue = true)]
        public bool? G2501 { get; set; }

        /// <summary>
        /// Gets or Sets G2502
        /// </summary>
        [DataMember(Name = "G250_2", EmitDefaultValue = true)]
        public bool? G2502 { get; set; }

        /// <summary>
        /// Gets or Sets G2503
        /// </summary>
        [DataMember(Name = "G250_3", EmitDefaultValue = true)]
        public bool? G2503 { get; set; }

        /// <summary>
        /// Gets or Sets G270
        /// </summary>
        [DataMember(Name = "G270", EmitDefaultValue = true)]
        public bool? G270 { get; set; }

        /// <summary>
        /// Gets or Sets G281
        /// </summary>
        [DataMember(Name = "G281", EmitDefaultValue = true)]
        public bool? G281 { get; set; }

        /// <summary>
        /// Gets or Sets G292
        /// </summary>
        [DataMember(Name = "G292", EmitDefaultValue = true)]
        public bool? G292 { get; set; }

        /// <summary>
        /// Gets or Sets G294
        /// </summary>
        [DataMember(Name = "G294", EmitDefaultValue = true)]
        public bool? G294 { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null flag is shown with nothing after its label, because appending a null value
            // adds no text. Set flags print as True or False.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MachineConfigurationCncFanucGFunctions {\n");
            sb.Append("  G220: ").Append(G220).Append("\n");
            sb.Append("  G228: ").Append(G228).Append("\n");
            sb.Append("  G229: ").Append(G229).Append("\n");
            sb.Append("  G256: ").Append(G256).Append("\n");
            sb.Append("  G2501: ").Append(G2501).Append("\n");
            sb.Append("  G2502: ").Append(G2502).Append("\n");
            sb.Append("  G2503: ").Append(G2503).Append("\n");
            sb.Append("  G270: ").Append(G270).Append("\n");
            sb.Append("  G281: ").Append(G281).Append("\n");
            sb.Append("  G292: ").Append(G292).Append("\n");
            sb.Append("  G294: ").Append(G294).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft.Json follows the DataContract and DataMember attributes here, so the keys
            // follow the DataMember names. With EmitDefaultValue set to true, unknown flags are
            // written as explicit nulls instead of being left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as MachineConfigurationCncFanucGFunctions);
        }

        /// <summary>
        /// Returns true if MachineConfigurationCncFanucGFunctions instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationCncFanucGFunctions to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationCncFanucGFunctions input)
        {
            // A null argument, or from Equals(object) any object that is not this type, compares
            // unequal.
            if (input == null)
            {
                return false;
            }
            // The lifted == treats two nulls as equal and null against false as unequal, so an
            // unknown flag never matches a known one. All eleven flags must match.
            return 
                (
                    this.G220 == input.G220 ||
                    (this.G220 != null &&
                    this.G220.Equals(input.G220))
                ) && 
                (
                    this.G228 == input.G228 ||
                    (this.G228 != null &&
                    this.G228.Equals(input.G228))
                ) && 
                (
                    this.G229 == input.G229 ||
                    (this.G229 != null &&
                    this.G229.Equals(input.G229))
                ) && 
                (
                    this.G256 == input.G256 ||
                    (this.G256 != null &&
                    this.G256.Equals(input.G256))
                ) && 
                (
                    this.G2501 == input.G2501 ||
                    (this.G2501 != null &&
                    this.G2501.Equals(input.G2501))
                ) && 
                (
                    this.G2502 == input.G2502 ||
                    (this.G2502 != null &&
                    this.G2502.Equals(input.G2502))
                ) && 
                (
                    this.G2503 == input.G2503 ||
                    (this.G2503 != null &&
                    this.G2503.Equals(input.G2503))
                ) && 
                (
                    this.G270 == input.G270 ||
                    (this.G270 != null &&
                    this.G270.Equals(input.G270))
                ) && 
                (
                    this.G281 == input.G281 ||
                    (this.G281 != null &&
                    this.G281.Equals(input.G281))
                ) && 
                (
                    this.G292 == input.G292 ||
                    (this.G292 != null &&
                    this.G292.Equals(input.G292))
                ) && 
                (
                    this.G294 == input.G294 ||
                    (this.G294 != null &&
                    this.G294.Equals(input.G294))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Wrapping on overflow is intended: with eleven multiplications by 59, the value can
            // exceed the int range, and the result only needs to be stable.
            unchecked // Overflow is fine, just wrap
            {
                // Null flags are skipped, while false still adds a multiply-by-59 step with 0
                // added. This keeps unknown and false apart in most cases. For example, with all
                // flags null the result is 41. With only G220 set, the result is 41*59+1 = 2420
                // for true and 41*59+0 = 2419 for false. Because of the skipping, which flag is
                // set affects the result only through its position among the non-null flags.
                // Values that compare equal still always hash equal, since each step depends only
                // on a flag's value and order.
                int hashCode = 41;
                if (this.G220 != null)
                    hashCode = hashCode * 59 + this.G220.GetHashCode();
                if (this.G228 != null)
                    hashCode = hashCode * 59 + this.G228.GetHashCode();
                if (this.G229 != null)
                    hashCode = hashCode * 59 + this.G229.GetHashCode();
                if (this.G256 != null)
                    hashCode = hashCode * 59 + this.G256.GetHashCode();
                if (this.G2501 != null)
                    hashCode = hashCode * 59 + this.G2501.GetHashCode();
                if (this.G2502 != null)
                    hashCode = hashCode * 59 + this.G2502.GetHashCode();
                if (this.G2503 != null)
                    hashCode = hashCode * 59 + this.G2503.GetHashCode();
                if (this.G270 != null)
                    hashCode = hashCode * 59 + this.G270.GetHashCode();
                if (this.G281 != null)
                    hashCode = hashCode * 59 + this.G281.GetHashCode();
                if (this.G292 != null)
                    hashCode = hashCode * 59 + this.G292.GetHashCode();
                if (this.G294 != null)
                    hashCode = hashCode * 59 + this.G294.GetHashCode();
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
            // No rules are checked, so validation always returns an empty sequence and any
            // combination of flags, all null included, passes.
            yield break;
        }
    }
}
