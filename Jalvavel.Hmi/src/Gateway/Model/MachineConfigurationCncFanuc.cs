/*
 * Holds ten optional settings for a CNC machine configuration, all nullable and filled in through
 * the constructor, for exchange as JSON or through a data contract. The DataMember names fix the
 * wire field names, and Newtonsoft.Json honours them when ToJson writes the object. Equals and
 * GetHashCode walk the same ten properties in the same order, so two instances with matching
 * values compare equal and hash alike. Validate adds no rules of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// The contract name and each DataMember name are the keys the serializers read and write, so
    /// renaming a C# property leaves the wire format unchanged. G270MAX is the one member whose
    /// wire key differs from its property name: it is written as "G270_MAX". EmitDefaultValue =
    /// true means null members are still written out rather than dropped.
    /// </summary>
    [DataContract(Name = "MachineConfigurationCncFanuc")]
    public class MachineConfigurationCncFanuc : IEquatable<MachineConfigurationCncFanuc>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationCncFanuc" /> class.
        /// </summary>
        public MachineConfigurationCncFanuc(bool? drillAuxAxesOptimization = default, MachineConfigurationCncFanucGFunctions gFunctions = default, decimal? g270MAX = default, decimal? tandemModality = default, bool? isoCutCompensation = default, bool? isoMillCompensation = default, string ipAddress = default, decimal? ipPort = default, decimal? platform = default, bool? log = default)
        {
            // Every argument is stored as given, with no checks or conversions, and each one
            // defaults to null, so `new MachineConfigurationCncFanuc()` yields an instance whose
            // properties are all null.
            DrillAuxAxesOptimization = drillAuxAxesOptimization;
            GFunctions = gFunctions;
            G270MAX = g270MAX;
            TandemModality = tandemModality;
            IsoCutCompensation = isoCutCompensation;
            IsoMillCompensation = isoMillCompensation;
            IpAddress = ipAddress;
            IpPort = ipPort;
            Platform = platform;
            Log = log;
        }
        
        /// <summary>
        /// Gets or Sets DrillAuxAxesOptimization
        /// </summary>
        [DataMember(Name = "DrillAuxAxesOptimization", EmitDefaultValue = true)]
        public bool? DrillAuxAxesOptimization { get; set; }

        /// <summary>
        /// Gets or Sets GFunctions
        /// </summary>
        [DataMember(Name = "GFunctions", EmitDefaultValue = true)]
        public MachineConfigurationCncFanucGFunctions GFunctions { get; set; }

        /// <summary>
        /// Gets or Sets G270MAX
        /// </summary>
        [DataMember(Name = "G270_MAX", EmitDefaultValue = true)]
        public decimal? G270MAX { get; set; }

        /// <summary>
        /// Gets or Sets TandemModality
        /// </summary>
        [DataMember(Name = "TandemModality", EmitDefaultValue = true)]
        public decimal? TandemModality { get; set; }

        /// <summary>
        /// Gets or Sets IsoCutCompensation
        /// </summary>
        [DataMember(Name = "IsoCutCompensation", EmitDefaultValue = true)]
        public bool? IsoCutCompensation { get; set; }

        /// <summary>
        /// Gets or Sets IsoMillCompensation
        /// </summary>
        [DataMember(Name = "IsoMillCompensation", EmitDefaultValue = true)]
        public bool? IsoMillCompensation { get; set; }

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
        public bool? Log { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each line shows one property in declaration order. A null value appends nothing, so
            // an unset IpPort prints as "  IpPort: " with an empty value. GFunctions is rendered
            // through its own ToString.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MachineConfigurationCncFanuc {\n");
            sb.Append("  DrillAuxAxesOptimization: ").Append(DrillAuxAxesOptimization).Append("\n");
            sb.Append("  GFunctions: ").Append(GFunctions).Append("\n");
            sb.Append("  G270MAX: ").Append(G270MAX).Append("\n");
            sb.Append("  TandemModality: ").Append(TandemModality).Append("\n");
            sb.Append("  IsoCutCompensation: ").Append(IsoCutCompensation).Append("\n");
            sb.Append("  IsoMillCompensation: ").Append(IsoMillCompensation).Append("\n");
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
            // Indented output uses the DataMember names, for example "G270_MAX" rather than
            // "G270MAX", and null properties appear as JSON null under Newtonsoft's default null
            // handling. The method is virtual, so a derived model can replace the serialization.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The `as` cast turns a null argument or an object of another type into null, and the
            // typed overload then returns false for it.
            return this.Equals(input as MachineConfigurationCncFanuc);
        }

        /// <summary>
        /// Returns true if MachineConfigurationCncFanuc instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationCncFanuc to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationCncFanuc input)
        {
            // A null argument is never equal to an existing instance.
            if (input == null)
                return false;

            // Every property uses the same two-part test. `==` covers both sides null and, through
            // lifted operators on the nullable value types, equal values. String == is an ordinal
            // value comparison. The Equals branch runs only when this side is non-null. For
            // example, IpPort null on one side and 502 on the other fails both parts, while 1.0m
            // and 1.00m compare equal as decimals. GFunctions relies on its own Equals unless both
            // sides hold the same reference or both are null.
            return 
                (
                    this.DrillAuxAxesOptimization == input.DrillAuxAxesOptimization ||
                    (this.DrillAuxAxesOptimization != null &&
                    this.DrillAuxAxesOptimization.Equals(input.DrillAuxAxesOptimization))
                ) && 
                (
                    this.GFunctions == input.GFunctions ||
                    (this.GFunctions != null &&
                    this.GFunctions.Equals(input.GFunctions))
                ) && 
                (
                    this.G270MAX == input.G270MAX ||
                    (this.G270MAX != null &&
                    this.G270MAX.Equals(input.G270MAX))
                ) && 
                (
                    this.TandemModality == input.TandemModality ||
                    (this.TandemModality != null &&
                    this.TandemModality.Equals(input.TandemModality))
                ) && 
                (
                    this.IsoCutCompensation == input.IsoCutCompensation ||
                    (this.IsoCutCompensation != null &&
                    this.IsoCutCompensation.Equals(input.IsoCutCompensation))
                ) && 
                (
                    this.IsoMillCompensation == input.IsoMillCompensation ||
                    (this.IsoMillCompensation != null &&
                    this.IsoMillCompensation.Equals(input.IsoMillCompensation))
                ) && 
                (
                    this.IpAddress == input.IpAddress ||
                    (this.IpAddress != null &&
                    this.IpAddress.Equals(input.IpAddress))
                ) && 
                (
                    this.IpPort == input.IpPort ||
                    (this.IpPort != null &&
                    this.IpPort.Equals(input.IpPort))
                ) && 
                (
                    this.Platform == input.Platform ||
                    (this.Platform != null &&
                    this.Platform.Equals(input.Platform))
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
            // Repeated multiplication by 59 can exceed int range, and unchecked lets it wrap
            // instead of throwing in a checked build.
            unchecked // Overflow is fine, just wrap
            {
                // The seed is 41, and each non-null property folds in as hash * 59 + its hash, in
                // the same order Equals uses. An all-null instance therefore hashes to 41. Null
                // properties are skipped rather than mixed in, so an instance with only Log = true
                // and one with only IsoCutCompensation = true both yield 41 * 59 +
                // true.GetHashCode(). Equal instances still always produce equal codes.
                int hashCode = 41;
                if (this.DrillAuxAxesOptimization != null)
                    hashCode = hashCode * 59 + this.DrillAuxAxesOptimization.GetHashCode();
                if (this.GFunctions != null)
                    hashCode = hashCode * 59 + this.GFunctions.GetHashCode();
                if (this.G270MAX != null)
                    hashCode = hashCode * 59 + this.G270MAX.GetHashCode();
                if (this.TandemModality != null)
                    hashCode = hashCode * 59 + this.TandemModality.GetHashCode();
                if (this.IsoCutCompensation != null)
                    hashCode = hashCode * 59 + this.IsoCutCompensation.GetHashCode();
                if (this.IsoMillCompensation != null)
                    hashCode = hashCode * 59 + this.IsoMillCompensation.GetHashCode();
                // String hash codes can differ between processes on runtimes that randomize them,
                // so this value should not be stored or sent elsewhere.
                if (this.IpAddress != null)
                    hashCode = hashCode * 59 + this.IpAddress.GetHashCode();
                if (this.IpPort != null)
                    hashCode = hashCode * 59 + this.IpPort.GetHashCode();
                if (this.Platform != null)
                    hashCode = hashCode * 59 + this.Platform.GetHashCode();
                if (this.Log != null)
                    hashCode = hashCode * 59 + this.Log.GetHashCode();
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
            // The iterator yields no results, so IValidatableObject validation accepts every
            // instance, including one whose properties are all null.
            yield break;
        }
    }

}
