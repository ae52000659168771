using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// Objeto que contiene la configuracion del plasma en la maquina
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupPlasma")]
    public class MachineConfigurationSetupPlasma : IEquatable<MachineConfigurationSetupPlasma>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationSetupPlasma" /> class.
        /// </summary>
        /// <param name="earlyParameterSend">earlyParameterSend.</param>
        /// <param name="consoleXprType">consoleXprType.</param>
        /// <param name="trueHoleModality">trueHoleModality.</param>
        /// <param name="torches">torches.</param>
        /// <param name="type">type.</param>
        /// <param name="log">log.</param>
        public MachineConfigurationSetupPlasma(object earlyParameterSend = default(object), decimal? consoleXprType = default(decimal?), decimal? trueHoleModality = default(decimal?), List<MachineConfigurationSetupTorch> torches = default(List<MachineConfigurationSetupTorch>), decimal? type = default(decimal?), object log = default(object))
        {
            // All arguments are optional and stored as given. The list is kept by reference, so
            // later changes to the caller's list show up here.
            this.EarlyParameterSend = earlyParameterSend;
            this.ConsoleXprType = consoleXprType;
            this.TrueHoleModality = trueHoleModality;
            this.Torches = torches;
            this.Type = type;
            this.Log = log;
        }

        /// <summary>
        /// Gets or Sets EarlyParameterSend
        /// </summary>
        [DataMember(Name = "EarlyParameterSend", EmitDefaultValue = true)]
        public object EarlyParameterSend { get; set; }

        /// <summary>
        /// Gets or Sets ConsoleXprType
        /// </summary>
        [DataMember(Name = "ConsoleXprType", EmitDefaultValue = true)]
        public decimal? ConsoleXprType { get; set; }

        /// <summary>
        /// Gets or Sets TrueHoleModality
        /// </summary>
        [DataMember(Name = "TrueHoleModality", EmitDefaultValue = true)]
        public decimal? TrueHoleModality { get; set; }

        /// <summary>
        /// Gets or Sets Torches
        /// </summary>
        [DataMember(Name = "Torches", EmitDefaultValue = true)]
        public List<MachineConfigurationSetupTorch> Torches { get; set; }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public decimal? Type { get; set; }

        /// <summary>
        /// Gets or Sets Log
        /// </summary>
        [DataMember(Name = "Log", EmitDefaultValue = true)]
        public object Log { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupPlasma {\n");
            sb.Append("  EarlyParameterSend: ").Append(EarlyParameterSend).Append("\n");
            // A null nullable decimal appends nothing, so the label is followed directly by the
            // newline.
            sb.Append("  ConsoleXprType: ").Append(ConsoleXprType).Append("\n");
            sb.Append("  TrueHoleModality: ").Append(TrueHoleModality).Append("\n");
            // StringBuilder.Append on a list writes the list's ToString, which is its type name,
            // not the torches it holds.
            sb.Append("  Torches: ").Append(Torches).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  Log: ").Append(Log).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft.Json honours the DataContract and DataMember names, so the JSON keys
            // match the names in the attributes. Null members are written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or any other type becomes null through "as", so the typed overload returns
            // false.
            return this.Equals(input as MachineConfigurationSetupPlasma);
        }

        /// <summary>
        /// Returns true if MachineConfigurationSetupPlasma instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupPlasma to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupPlasma input)
        {
            // Without this check, the comparisons below would dereference a null input.
            if (input == null)
                return false;

            // Each clause is true when both sides hold the same reference, which covers both being
            // null; otherwise it compares by value. Null on only one side makes the whole result
            // false.
            return
                (
                    this.EarlyParameterSend == input.EarlyParameterSend ||
                    (this.EarlyParameterSend != null &&
                    this.EarlyParameterSend.Equals(input.EarlyParameterSend))
                ) &&
                (
                    this.ConsoleXprType == input.ConsoleXprType ||
                    (this.ConsoleXprType != null &&
                    this.ConsoleXprType.Equals(input.ConsoleXprType))
                ) &&
                (
                    this.TrueHoleModality == input.TrueHoleModality ||
                    (this.TrueHoleModality != null &&
                    this.TrueHoleModality.Equals(input.TrueHoleModality))
                ) &&
                (
                    this.Torches == input.Torches ||
                    this.Torches != null &&
                    input.Torches != null &&
                    this.Torches.SequenceEqual(input.Torches)
                ) &&
                (
                    this.Type == input.Type ||
                    (this.Type != null &&
                    this.Type.Equals(input.Type))
                ) &&
                (
                    this.Log == input.Log ||
                    (this.Log != null &&
                    this.Log.Equals(input.Log))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The seed 41 is multiplied by 59 before each non-null member is added. For example,
            // if only ConsoleXprType is set with hash h, the result is 41 * 59 + h = 2419 + h.
            // Null members are skipped, so they leave the running value unchanged.
            int hashCode = 41;
            // Arithmetic here is unchecked by default, so large products wrap around instead of
            // throwing.
            if (this.EarlyParameterSend != null)
                hashCode = hashCode * 59 + this.EarlyParameterSend.GetHashCode();
            if (this.ConsoleXprType != null)
                hashCode = hashCode * 59 + this.ConsoleXprType.GetHashCode();
            if (this.TrueHoleModality != null)
                hashCode = hashCode * 59 + this.TrueHoleModality.GetHashCode();
            // This combines the hashes of the torches in order, matching the element-wise comparison.
            if (this.Torches != null)
                foreach (var torch in this.Torches)
                    hashCode = hashCode * 59 + (torch != null ? torch.GetHashCode() : 0);
            if (this.Type != null)
                hashCode = hashCode * 59 + this.Type.GetHashCode();
            if (this.Log != null)
                hashCode = hashCode * 59 + this.Log.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // No rules are checked, so validation always passes for every instance, including one
            // whose members are all null.
            yield break;
        }
    }
}
