/*
 * Holds one machine's configuration as a data-contract model: a list of console entries, a
 * nullable flag, several nullable decimal codes, five string-to-bool maps and an untyped log
 * value. Every value is optional and settable, so an instance can be built empty, filled in piece
 * by piece, or populated by a serializer using the DataMember names. ToJson writes the same
 * members as indented JSON through Newtonsoft.Json. Equals and GetHashCode compare by content
 * rather than by reference, walking lists and maps entry by entry in enumeration order. Validate
 * adds no rules, so the class accepts any combination of values.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// MachineConfigurationMachine
    /// </summary>
    [DataContract(Name = "MachineConfigurationMachine")]
    public class MachineConfigurationMachine : IEquatable<MachineConfigurationMachine>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationMachine" /> class.
        /// </summary>
        /// <param name="consoles">Consoles.</param>
        /// <param name="doppiaSlitta">DoppiaSlitta.</param>
        /// <param name="fixedWire">FixedWire.</param>
        /// <param name="gantryMode">GantryMode.</param>
        /// <param name="operatons">Operatons.</param>
        /// <param name="probeCodes">ProbeCodes.</param>
        /// <param name="profiles">Profiles.</param>
        /// <param name="programTypes">ProgramTypes.</param>
        /// <param name="toolTypes">ToolTypes.</param>
        /// <param name="orderingType">OrderingType.</param>
        /// <param name="skippedToolTypes">SkippedToolTypes.</param>
        /// <param name="carriageType">carriage Type</param>
        /// <param name="type">Type.</param>
        /// <param name="platform">Platform.</param>
        /// <param name="log">Log.</param>
        public MachineConfigurationMachine(List<MachineConfigurationMachineConsole> consoles = default, bool? doppiaSlitta = default, decimal? fixedWire = default, decimal? gantryMode = default, Dictionary<string, bool> operatons = default, Dictionary<string, bool> probeCodes = default, Dictionary<string, bool> profiles = default, Dictionary<string, bool> programTypes = default, Dictionary<string, bool> toolTypes = default, decimal? orderingType = default, Dictionary<string, bool> skippedToolTypes = default, decimal? carriageType = default, decimal? type = default, decimal? platform = default, Object log = default)
        {
            // Every parameter defaults to null, so omitting one leaves that property unset rather
            // than empty. Lists and dictionaries are stored by reference, not copied. Later edits
            // the caller makes to those collections therefore show up here and change what Equals
            // and GetHashCode report.
            this.Consoles = consoles;
            this.DoppiaSlitta = doppiaSlitta;
            this.FixedWire = fixedWire;
            this.GantryMode = gantryMode;
            this.Operatons = operatons;
            this.ProbeCodes = probeCodes;
            this.Profiles = profiles;
            this.ProgramTypes = programTypes;
            this.ToolTypes = toolTypes;
            this.OrderingType = orderingType;
            this.SkippedToolTypes = skippedToolTypes;
            this.CarriageType = carriageType;
            this.Type = type;
            this.Platform = platform;
            // Log is typed as object, so anything can be stored here. Equality and hashing for it
            // fall back to that object's own Equals and GetHashCode.
            this.Log = log;
        }
        
        /// <summary>
        /// Gets or Sets Consoles
        /// </summary>
        [DataMember(Name = "Consoles", EmitDefaultValue = true)]
        public List<MachineConfigurationMachineConsole> Consoles { get; set; }

        /// <summary>
        /// Gets or Sets DoppiaSlitta
        /// </summary>
        [DataMember(Name = "DoppiaSlitta", EmitDefaultValue = true)]
        public bool? DoppiaSlitta { get; set; }

        /// <summary>
        /// Gets or Sets FixedWire
        /// </summary>
        [DataMember(Name = "FixedWire", EmitDefaultValue = true)]
        public decimal? FixedWire { get; set; }

        /// <summary>
        /// Gets or Sets GantryMode
        /// </summary>
        [DataMember(Name = "GantryMode", EmitDefaultValue = true)]
        public decimal? GantryMode { get; set; }

        /// <summary>
        /// Gets or Sets Operatons
        /// </summary>
        [DataMember(Name = "Operatons", EmitDefaultValue = true)]
        public Dictionary<string, bool> Operatons { get; set; }

        /// <summary>
        /// Gets or Sets ProbeCodes
        /// </summary>
        [DataMember(Name = "ProbeCodes", EmitDefaultValue = true)]
        public Dictionary<string, bool> ProbeCodes { get; set; }

        /// <summary>
        /// Gets or Sets Profiles
        /// </summary>
        [DataMember(Name = "Profiles", EmitDefaultValue = true)]
        public Dictionary<string, bool> Profiles { get; set; }

        /// <summary>
        /// Gets or Sets ProgramTypes
        /// </summary>
        [DataMember(Name = "ProgramTypes", EmitDefaultValue = true)]
        public Dictionary<string, bool> ProgramTypes { get; set; }

        /// <summary>
        /// Gets or Sets ToolTypes
        /// </summary>
        [DataMember(Name = "ToolTypes", EmitDefaultValue = true)]
        public Dictionary<string, bool> ToolTypes { get; set; }

        /// <summary>
        /// Gets or Sets OrderingType
        /// </summary>
        [DataMember(Name = "OrderingType", EmitDefaultValue = true)]
        public decimal? OrderingType { get; set; }

        /// <summary>
        /// Gets or Sets SkippedToolTypes
        /// </summary>
        [DataMember(Name = "SkippedToolTypes", EmitDefaultValue = true)]
        public Dictionary<string, bool> SkippedToolTypes { get; set; }

        /// <summary>
        /// carriage Type
        /// </summary>
        [DataMember(Name = "CarriageType", EmitDefaultValue = true)]
        public decimal? CarriageType { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public decimal? Type { get; set; }

        /// <summary>
        /// Platform.
        /// </summary>
        [DataMember(Name = "Platform", EmitDefaultValue = true)]
        public decimal? Platform { get; set; }

        /// <summary>
        /// Gets or Sets Log
        /// </summary>
        [DataMember(Name = "Log", EmitDefaultValue = true)]
        public Object Log { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line dump with one "Name: value" line per property, in declaration
            // order, wrapped in "class MachineConfigurationMachine { ... }".
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationMachine {\n");
            // Append(object) uses the value's own ToString, so a list or dictionary prints its
            // type name rather than its entries. A null value appends nothing, which leaves the
            // text after the colon empty.
            sb.Append("  Consoles: ").Append(Consoles).Append("\n");
            sb.Append("  DoppiaSlitta: ").Append(DoppiaSlitta).Append("\n");
            // A nullable decimal is boxed here, so a null value prints nothing and a set value
            // prints in the current culture's number format.
            sb.Append("  FixedWire: ").Append(FixedWire).Append("\n");
            sb.Append("  GantryMode: ").Append(GantryMode).Append("\n");
            sb.Append("  Operatons: ").Append(Operatons).Append("\n");
            sb.Append("  ProbeCodes: ").Append(ProbeCodes).Append("\n");
            sb.Append("  Profiles: ").Append(Profiles).Append("\n");
            sb.Append("  ProgramTypes: ").Append(ProgramTypes).Append("\n");
            sb.Append("  ToolTypes: ").Append(ToolTypes).Append("\n");
            sb.Append("  OrderingType: ").Append(OrderingType).Append("\n");
            sb.Append("  SkippedToolTypes: ").Append(SkippedToolTypes).Append("\n");
            sb.Append("  CarriageType: ").Append(CarriageType).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  Platform: ").Append(Platform).Append("\n");
            // Log is printed through whatever ToString its runtime type provides.
            sb.Append("  Log: ").Append(Log).Append("\n");
            sb.Append("}\n");
            // The result ends with a newline after the closing brace.
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft.Json honours the DataContract and DataMember attributes, so the JSON keys
            // are the Name values given on each property. EmitDefaultValue = true means null
            // members are written out as null rather than dropped. The method is virtual so a
            // derived model can change how it serializes.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The "as" cast yields null for any other type or for null, and the typed overload
            // then returns false.
            return this.Equals(input as MachineConfigurationMachine);
        }

        /// <summary>
        /// Returns true if MachineConfigurationMachine instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationMachine to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationMachine input)
        {
            // A null argument is never equal, even though two null references would compare equal
            // with ==.
            if (input == null)
                return false;

            // Each member must match for the whole result to be true, and the && chain stops at
            // the first mismatch. Collections match if they are the same reference, or if both are
            // non-null and SequenceEqual finds equal elements in the same order. Dictionaries are
            // compared as ordered KeyValuePair sequences, so the same entries enumerated in a
            // different order compare unequal. Null and empty are different: a null map never
            // equals an empty one. Nullable decimals use value equality, so 1.0m equals 1.00m. The
            // list compares its console elements with their own Equals.
            return 
                (
                    this.Consoles == input.Consoles ||
                    this.Consoles != null &&
                    input.Consoles != null &&
                    this.Consoles.SequenceEqual(input.Consoles)
                ) && 
                (
                    this.DoppiaSlitta == input.DoppiaSlitta ||
                    (this.DoppiaSlitta != null &&
                    this.DoppiaSlitta.Equals(input.DoppiaSlitta))
                ) && 
                (
                    this.FixedWire == input.FixedWire ||
                    (this.FixedWire != null &&
                    this.FixedWire.Equals(input.FixedWire))
                ) && 
                (
                    this.GantryMode == input.GantryMode ||
                    (this.GantryMode != null &&
                    this.GantryMode.Equals(input.GantryMode))
                ) && 
                (
                    this.Operatons == input.Operatons ||
                    this.Operatons != null &&
                    input.Operatons != null &&
                    this.Operatons.SequenceEqual(input.Operatons)
                ) && 
                (
                    this.ProbeCodes == input.ProbeCodes ||
                    this.ProbeCodes != null &&
                    input.ProbeCodes != null &&
                    this.ProbeCodes.SequenceEqual(input.ProbeCodes)
                ) && 
                (
                    this.Profiles == input.Profiles ||
                    this.Profiles != null &&
                    input.Profiles != null &&
                    this.Profiles.SequenceEqual(input.Profiles)
                ) && 
                (
                    this.ProgramTypes == input.ProgramTypes ||
                    this.ProgramTypes != null &&
                    input.ProgramTypes != null &&
                    this.ProgramTypes.SequenceEqual(input.ProgramTypes)
                ) && 
                (
                    this.ToolTypes == input.ToolTypes ||
                    this.ToolTypes != null &&
                    input.ToolTypes != null &&
                    this.ToolTypes.SequenceEqual(input.ToolTypes)
                ) && 
                (
                    this.OrderingType == input.OrderingType ||
                    (this.OrderingType != null &&
                    this.OrderingType.Equals(input.OrderingType))
                ) && 
                (
                    this.SkippedToolTypes == input.SkippedToolTypes ||
                    this.SkippedToolTypes != null &&
                    input.SkippedToolTypes != null &&
                    this.SkippedToolTypes.SequenceEqual(input.SkippedToolTypes)
                ) && 
                (
                    this.CarriageType == input.CarriageType ||
                    (this.CarriageType != null &&
                    this.CarriageType.Equals(input.CarriageType))
                ) && 
                (
                    this.Type == input.Type ||
                    (this.Type != null &&
                    this.Type.Equals(input.Type))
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
            // unchecked lets the repeated multiply-and-add wrap around on int overflow instead of
            // throwing when the project builds in a checked context.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts from seed 41, and each non-null member multiplies it by 59 and
                // adds that member's hash. Null members are skipped entirely, so they add no
                // multiplication step. Example: if only DoppiaSlitta is set, to true, the result
                // is 41 * 59 + 1 = 2420, because true hashes to 1.
                int hashCode = 41;
                // Lists and dictionaries contribute a hash of their entries in order, so equal
                // contents give equal hashes.
                if (this.Consoles != null)
                    hashCode = hashCode * 59 + SequenceHash(this.Consoles);
                // The same null check guards every scalar member. It keeps the rule that two
                // instances with matching nulls get matching hashes, which is consistent with
                // Equals treating two nulls as equal.
                if (this.DoppiaSlitta != null)
                    hashCode = hashCode * 59 + this.DoppiaSlitta.GetHashCode();
                if (this.FixedWire != null)
                    hashCode = hashCode * 59 + this.FixedWire.GetHashCode();
                if (this.GantryMode != null)
                    hashCode = hashCode * 59 + this.GantryMode.GetHashCode();
                // The maps hash their KeyValuePair entries in enumeration order. This mirrors the
                // ordered SequenceEqual check in Equals, so maps that Equals treats as equal also
                // produce equal hashes.
                if (this.Operatons != null)
                    hashCode = hashCode * 59 + SequenceHash(this.Operatons);
                if (this.ProbeCodes != null)
                    hashCode = hashCode * 59 + SequenceHash(this.ProbeCodes);
                if (this.Profiles != null)
                    hashCode = hashCode * 59 + SequenceHash(this.Profiles);
                if (this.ProgramTypes != null)
                    hashCode = hashCode * 59 + SequenceHash(this.ProgramTypes);
                if (this.ToolTypes != null)
                    hashCode = hashCode * 59 + SequenceHash(this.ToolTypes);
                if (this.OrderingType != null)
                    hashCode = hashCode * 59 + this.OrderingType.GetHashCode();
                if (this.SkippedToolTypes != null)
                    hashCode = hashCode * 59 + SequenceHash(this.SkippedToolTypes);
                if (this.CarriageType != null)
                    hashCode = hashCode * 59 + this.CarriageType.GetHashCode();
                if (this.Type != null)
                    hashCode = hashCode * 59 + this.Type.GetHashCode();
                if (this.Platform != null)
                    hashCode = hashCode * 59 + this.Platform.GetHashCode();
                // Log uses its runtime type's GetHashCode, which pairs with the Log.Equals check
                // above.
                if (this.Log != null)
                    hashCode = hashCode * 59 + this.Log.GetHashCode();
                // The hash comes from mutable properties, so changing any of them after storing
                // the instance in a hash-based collection moves it to a different bucket.
                return hashCode;
            }
        }

        /// <summary>
        /// Folds any sequence into one int so collections hash by content and order rather than by
        /// reference.
        /// </summary>
        private static int SequenceHash<T>(IEnumerable<T> items)
        {
            // This block is unchecked for the same reason as GetHashCode: overflow wraps instead
            // of throwing.
            unchecked
            {
                // An empty sequence hashes to 17. That still differs from a null collection, which
                // the caller skips entirely, matching Equals where null and empty are unequal.
                int hash = 17;
                // Each element multiplies the running hash by 31 before its own hash is added, so
                // order matters. Example: two elements with hashes a and b give (17 * 31 + a) * 31
                // + b = 16337 + 31a + b.
                foreach (var item in items)
                    hash = hash * 31 + (item == null ? 0 : item.GetHashCode());
                // A null element contributes 0, so a null entry in the list does not throw.
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // The iterator yields nothing, so Validator-based validation gets no errors from this
            // class whatever values it holds.
            yield break;
        }
    }
}
