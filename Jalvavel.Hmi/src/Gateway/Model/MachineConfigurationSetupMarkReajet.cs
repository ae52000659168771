using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// MachineConfigurationSetupMarkReajet
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupMarkReajet")]
    public class MachineConfigurationSetupMarkReajet : IEquatable<MachineConfigurationSetupMarkReajet>, IValidatableObject
    {
        /// <summary>
        /// These fields are typed object, so any value, of any runtime type, can be stored and
        /// round-tripped. Equality and hashing depend on that runtime type.
        /// </summary>
        private object inclination;
        private object spacePlaceHolder;
        private object earlyPositioning;
        private object charSpacing;
        private object log;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationSetupMarkReajet" /> class.
        /// MachineConfigurationSetupMarkReajet.
        /// </summary>
        /// <param name="inclination">inclination.</param>
        /// <param name="spacePlaceHolder">spacePlaceHolder.</param>
        /// <param name="earlyPositioning">earlyPositioning.</param>
        /// <param name="charSpacing">charSpacing.</param>
        /// <param name="ipAddress">ipAddress.</param>
        /// <param name="ipPort">ipPort.</param>
        /// <param name="platform">platform.</param>
        /// <param name="log">log.</param>
        public MachineConfigurationSetupMarkReajet(object inclination = null, object spacePlaceHolder = null, object earlyPositioning = null, object charSpacing = null, string ipAddress = null, decimal? ipPort = null, decimal? platform = null, object log = null)
        {
            Inclination = inclination;
            SpacePlaceHolder = spacePlaceHolder;
            EarlyPositioning = earlyPositioning;
            CharSpacing = charSpacing;
            IpAddress = ipAddress;
            IpPort = ipPort;
            Platform = platform;
            Log = log;
        }
        
        /// <summary>
        /// Gets or Sets Inclination
        /// </summary>
        [DataMember(Name = "Inclination", EmitDefaultValue = true)]
        public object Inclination
        {
            get => inclination;
            set => inclination = value;
        }

        /// <summary>
        /// Gets or Sets SpacePlaceHolder
        /// </summary>
        [DataMember(Name = "SpacePlaceHolder", EmitDefaultValue = true)]
        public object SpacePlaceHolder
        {
            get => spacePlaceHolder;
            set => spacePlaceHolder = value;
        }

        /// <summary>
        /// Gets or Sets EarlyPositioning
        /// </summary>
        [DataMember(Name = "EarlyPositioning", EmitDefaultValue = true)]
        public object EarlyPositioning
        {
            get => earlyPositioning;
            set => earlyPositioning = value;
        }

        /// <summary>
        /// Gets or Sets CharSpacing
        /// </summary>
        [DataMember(Name = "CharSpacing", EmitDefaultValue = true)]
        public object CharSpacing
        {
            get => charSpacing;
            set => charSpacing = value;
        }

        /// <summary>
        /// Gets or Sets IpAddress
        /// </summary>
        [DataMember(Name = "IpAddress", EmitDefaultValue = true)]
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or Sets IpPort
        /// </summary>
        [DataMember(Name = "IpPort", EmitDefaultValue = true)]
        public decimal? IpPort { get; set; }

        /// <summary>
        /// Gets or Sets Platform
        /// </summary>
        [DataMember(Name = "Platform", EmitDefaultValue = true)]
        public decimal? Platform { get; set; }

        /// <summary>
        /// Gets or Sets Log
        /// </summary>
        [DataMember(Name = "Log", EmitDefaultValue = true)]
        public object Log
        {
            get => log;
            set => log = value;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationSetupMarkReajet {\n");
            // Each object field is written through its own ToString, and null fields leave an
            // empty value after the label.
            sb.Append("  Inclination: ").Append(Inclination).Append("\n");
            sb.Append("  SpacePlaceHolder: ").Append(SpacePlaceHolder).Append("\n");
            sb.Append("  EarlyPositioning: ").Append(EarlyPositioning).Append("\n");
            sb.Append("  CharSpacing: ").Append(CharSpacing).Append("\n");
            sb.Append("  IpAddress: ").Append(IpAddress).Append("\n");
            sb.Append("  IpPort: ").Append(IpPort).Append("\n");
            sb.Append("  Platform: ").Append(Platform).Append("\n");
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
            // Newtonsoft honours the DataContract and DataMember attributes here. The JSON member
            // names are the Name values given, and nulls are written out.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return Equals(input as MachineConfigurationSetupMarkReajet);
        }

        /// <summary>
        /// Returns true if MachineConfigurationSetupMarkReajet instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupMarkReajet to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupMarkReajet input)
        {
            if (input == null)
                return false;

            // The object-typed fields use ==, which compares references only, so equal boxed
            // values fall through to the runtime type's Equals. A boxed int 1 and a boxed long 1
            // therefore compare unequal. For every field, one side null and the other not gives
            // false.
            return 
                (
                    Inclination == input.Inclination ||
                    (Inclination != null &&
                    Inclination.Equals(input.Inclination))
                ) && 
                (
                    SpacePlaceHolder == input.SpacePlaceHolder ||
                    (SpacePlaceHolder != null &&
                    SpacePlaceHolder.Equals(input.SpacePlaceHolder))
                ) && 
                (
                    EarlyPositioning == input.EarlyPositioning ||
                    (EarlyPositioning != null &&
                    EarlyPositioning.Equals(input.EarlyPositioning))
                ) && 
                (
                    CharSpacing == input.CharSpacing ||
                    (CharSpacing != null &&
                    CharSpacing.Equals(input.CharSpacing))
                ) && 
                (
                    IpAddress == input.IpAddress ||
                    (IpAddress != null &&
                    IpAddress.Equals(input.IpAddress))
                ) && 
                (
                    IpPort == input.IpPort ||
                    (IpPort != null &&
                    IpPort.Equals(input.IpPort))
                ) && 
                (
                    Platform == input.Platform ||
                    (Platform != null &&
                    Platform.Equals(input.Platform))
                ) && 
                (
                    Log == input.Log ||
                    (Log != null &&
                    Log.Equals(input.Log))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Multiplying by 59 for up to eight fields overflows int. The unchecked block makes it
            // wrap instead of throwing.
            unchecked // Overflow is fine, just wrap
            {
                // Same scheme as the parent model: seed 41, and each non-null field adds hash * 59
                // in declaration order. With only IpPort set, the result is 2419 + IpPort hash.
                // Reordering these steps changes every hash value.
                int hashCode = 41;
                if (Inclination != null)
                    hashCode = hashCode * 59 + Inclination.GetHashCode();
                if (SpacePlaceHolder != null)
                    hashCode = hashCode * 59 + SpacePlaceHolder.GetHashCode();
                if (EarlyPositioning != null)
                    hashCode = hashCode * 59 + EarlyPositioning.GetHashCode();
                if (CharSpacing != null)
                    hashCode = hashCode * 59 + CharSpacing.GetHashCode();
                if (IpAddress != null)
                    hashCode = hashCode * 59 + IpAddress.GetHashCode();
                if (IpPort != null)
                    hashCode = hashCode * 59 + IpPort.GetHashCode();
                if (Platform != null)
                    hashCode = hashCode * 59 + Platform.GetHashCode();
                if (Log != null)
                    hashCode = hashCode * 59 + Log.GetHashCode();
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
            // Nothing is validated: IpPort and Platform may be any decimal, including negative or
            // fractional values, and the object fields may hold any type.
            yield break;
        }
    }

}
