using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model {
    /// <summary>
    /// MachineConfigurationSetupLaser
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupLaser")]
    public class MachineConfigurationSetupLaser : IEquatable<MachineConfigurationSetupLaser>, IValidatableObject {
        /// <summary>
        /// Every argument is optional and stored as given, so an instance built with no arguments
        /// has all fields null. The torch list is kept by reference, so later changes by the caller
        /// show through Torches.
        /// </summary>
        public MachineConfigurationSetupLaser(bool? log = default, string model = default, decimal? type = default, decimal? nominalPower = default, string fiberConnector = default, decimal? fiberCoreDiameter = default, string cuttingHeadModel = default, bool? auto = default, List<MachineConfigurationSetupLaserTorch> torches = default) {
            Log = log;
            Model = model;
            Type = type;
            NominalPower = nominalPower;
            FiberConnector = fiberConnector;
            FiberCoreDiameter = fiberCoreDiameter;
            CuttingHeadModel = cuttingHeadModel;
            Auto = auto;
            Torches = torches;
        }
        /// <summary>
        /// Gets or Sets Log
        /// </summary>
        [DataMember(Name = "Log", EmitDefaultValue = true)]
        public bool? Log { get; set; }

        /// <summary>
        /// Gets or Sets Model
        /// </summary>
        [DataMember(Name = "Model", EmitDefaultValue = true)]
        public string Model { get; set; }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public decimal? Type { get; set; }

        /// <summary>
        /// Gets or Sets NominalPower
        /// </summary>
        [DataMember(Name = "NominalPower", EmitDefaultValue = true)]
        public decimal? NominalPower { get; set; }

        /// <summary>
        /// Gets or Sets FiberConnector
        /// </summary>
        [DataMember(Name = "FiberConnector", EmitDefaultValue = true)]
        public string FiberConnector { get; set; }

        /// <summary>
        /// Gets or Sets FiberCoreDiameter
        /// </summary>
        [DataMember(Name = "FiberCoreDiameter", EmitDefaultValue = true)]
        public decimal? FiberCoreDiameter { get; set; }

        /// <summary>
        /// Gets or Sets CuttingHeadModel
        /// </summary>
        [DataMember(Name = "CuttingHeadModel", EmitDefaultValue = true)]
        public string CuttingHeadModel { get; set; }

        /// <summary>
        /// Gets or Sets Auto
        /// </summary>
        [DataMember(Name = "Auto", EmitDefaultValue = true)]
        public bool? Auto { get; set; }

        /// <summary>
        /// Gets or Sets Torches
        /// </summary>
        [DataMember(Name = "Torches", EmitDefaultValue = true)]
        public List<MachineConfigurationSetupLaserTorch> Torches { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            // Null fields append nothing, leaving the label with an empty value. The line layout
            // is fixed, one field per line in declaration order.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupLaser {\n");
            sb.Append("  Log: ").Append(Log).Append("\n");
            sb.Append("  Model: ").Append(Model).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  NominalPower: ").Append(NominalPower).Append("\n");
            sb.Append("  FiberConnector: ").Append(FiberConnector).Append("\n");
            sb.Append("  FiberCoreDiameter: ").Append(FiberCoreDiameter).Append("\n");
            sb.Append("  CuttingHeadModel: ").Append(CuttingHeadModel).Append("\n");
            sb.Append("  Auto: ").Append(Auto).Append("\n");
            // Appending the list writes the list object's own ToString, not the individual
            // torches.
            sb.Append("  Torches: ").Append(Torches).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // Serialization follows the DataMember names above, and null fields are written as
            // JSON nulls because null handling is left at its default.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            // Routing through the typed overload keeps both Equals paths giving the same answer.
            return this.Equals(input as MachineConfigurationSetupLaser);
        }

        /// <summary>
        /// Returns true if MachineConfigurationSetupLaser instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupLaser to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupLaser input) {
            // A null argument never equals an instance, and the same applies to a non-matching
            // type passed through the object overload, since the cast yields null.
            if (input == null)
                return false;

            // Each field matches when both sides are null or both hold equal values, so a field
            // left null on one side and set on the other makes the records unequal. For the
            // decimals, Equals compares value, so 1.0 and 1.00 count as equal.
            return
                (
                    this.Log == input.Log ||
                    (this.Log != null &&
                    this.Log.Equals(input.Log))
                ) &&
                (
                    this.Model == input.Model ||
                    (this.Model != null &&
                    this.Model.Equals(input.Model))
                ) &&
                (
                    this.Type == input.Type ||
                    (this.Type != null &&
                    this.Type.Equals(input.Type))
                ) &&
                (
                    this.NominalPower == input.NominalPower ||
                    (this.NominalPower != null &&
                    this.NominalPower.Equals(input.NominalPower))
                ) &&
                (
                    this.FiberConnector == input.FiberConnector ||
                    (this.FiberConnector != null &&
                    this.FiberConnector.Equals(input.FiberConnector))
                ) &&
                (
                    this.FiberCoreDiameter == input.FiberCoreDiameter ||
                    (this.FiberCoreDiameter != null &&
                    this.FiberCoreDiameter.Equals(input.FiberCoreDiameter))
                ) &&
                (
                    this.CuttingHeadModel == input.CuttingHeadModel ||
                    (this.CuttingHeadModel != null &&
                    this.CuttingHeadModel.Equals(input.CuttingHeadModel))
                ) &&
                (
                    this.Auto == input.Auto ||
                    (this.Auto != null &&
                    this.Auto.Equals(input.Auto))
                ) &&
                (
                    this.Torches == input.Torches ||
                    (this.Torches != null &&
                    input.Torches != null &&
                    this.Torches.SequenceEqual(input.Torches))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // With unchecked arithmetic, overflow from the repeated multiply wraps around instead
            // of throwing.
            unchecked // Overflow is fine, just wrap
            {
                // Null fields are skipped rather than mixed in, so the result depends only on the
                // set fields and their order. With only Log set to true, the value is 41 * 59 + 1
                // = 2420.
                int hashCode = 41;
                if (this.Log != null)
                    hashCode = (hashCode * 59) + this.Log.GetHashCode();
                if (this.Model != null)
                    hashCode = (hashCode * 59) + this.Model.GetHashCode();
                if (this.Type != null)
                    hashCode = (hashCode * 59) + this.Type.GetHashCode();
                if (this.NominalPower != null)
                    hashCode = (hashCode * 59) + this.NominalPower.GetHashCode();
                if (this.FiberConnector != null)
                    hashCode = (hashCode * 59) + this.FiberConnector.GetHashCode();
                if (this.FiberCoreDiameter != null)
                    hashCode = (hashCode * 59) + this.FiberCoreDiameter.GetHashCode();
                if (this.CuttingHeadModel != null)
                    hashCode = (hashCode * 59) + this.CuttingHeadModel.GetHashCode();
                if (this.Auto != null)
                    hashCode = (hashCode * 59) + this.Auto.GetHashCode();
                // This mixes in each torch's hash code in list order, not the list object's own
                // hash code.
                if (this.Torches != null)
                    foreach (var torch in this.Torches)
                        hashCode = (hashCode * 59) + (torch == null ? 0 : torch.GetHashCode());
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) {
            // The method yields no results, so validation always passes whatever the field values
            // are, including all nulls.
            yield break;
        }
    }

}
