using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    ///     Configuration Setup of the Marking Unit
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupMarkUnit")]
    public class MachineConfigurationSetupMarkUnit : IEquatable<MachineConfigurationSetupMarkUnit>, IValidatableObject
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="MachineConfigurationSetupMarkUnit" /> class.
        ///     Configuration Setup of the Marking Unit
        /// </summary>
        /// <param name="type">type.</param>
        /// <param name="axisName">axisName.</param>
        /// <param name="drawersNumbers">drawersNumbers.</param>
        /// <param name="path">path.</param>
        /// <param name="reverse">reverse.</param>
        /// <param name="gridPosition">gridPosition.</param>
        /// <param name="unitDisplayName">unitDisplayName.</param>
        /// <param name="unit">unit.</param>
        /// <param name="characterPositionOnDisk">characterPositionOnDisk.</param>
        public MachineConfigurationSetupMarkUnit(string axisName = default(string),
            short? path = default(short?),
            int? drawersNumbers = default(int?),
            Dictionary<char, byte> characterPositionOnDisk = default(Dictionary<char, byte>),
            bool? reverse = default(bool?),
            MarkingUnitConfigurationEnum? type = default(MarkingUnitConfigurationEnum?),
            MachineConfigurationSetupGridPosition gridPosition = default(MachineConfigurationSetupGridPosition),
            string unitDisplayName = default(string),
            decimal? unit = default(decimal?))
        {
            // The constructor only assigns values. Every parameter is optional and may be null,
            // and nothing is checked here or in Validate, so callers must expect any member to be
            // unset.
            AxisName = axisName;
            Path = path;
            DrawersNumbers = drawersNumbers;
            // The same dictionary instance the caller passed in is stored, so later changes the
            // caller makes to it show up in this object.
            CharacterPositionOnDisk = characterPositionOnDisk;


            Reverse = reverse;
            Type = type;
            GridPosition = gridPosition;
            UnitDisplayName = unitDisplayName;
            Unit = unit;
        }

        /// <summary>
        ///     Gets or Sets UnitDisplayName
        /// </summary>
        [DataMember(Name = "UnitDisplayName", EmitDefaultValue = true)]
        public string UnitDisplayName { get; set; }

        /// <summary>
        ///     Gets or Sets AxisName
        /// </summary>
        [DataMember(Name = "AxisName", EmitDefaultValue = true)]
        public string AxisName { get; set; }

        /// <summary>
        /// Gets or Sets CharacterPositionOnDisk
        /// </summary>
        [DataMember(Name = "CharacterPositionOnDisk", EmitDefaultValue = true)]
        public Dictionary<char, byte> CharacterPositionOnDisk { get; set; }

        /// <summary>
        ///     Gets or Sets Reverse
        /// </summary>
        [DataMember(Name = "Reverse", EmitDefaultValue = true)]
        public bool? Reverse { get; set; }

        /// <summary>
        ///     Gets or Sets DrawersNumbers
        /// </summary>
        [DataMember(Name = "DrawersNumbers", EmitDefaultValue = true)]
        public int? DrawersNumbers { get; set; }

        /// <summary>
        ///     Gets or Sets Path
        /// </summary>
        [DataMember(Name = "Path", EmitDefaultValue = true)]
        public short? Path { get; set; }

        /// <summary>
        ///     Gets or Sets Type
        /// </summary>
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public MarkingUnitConfigurationEnum? Type { get; set; }

        /// <summary>
        ///     Gets or Sets GridPosition
        /// </summary>
        [DataMember(Name = "GridPosition", EmitDefaultValue = true)]
        public MachineConfigurationSetupGridPosition GridPosition { get; set; }

        /// <summary>
        ///     Gets or Sets Unit
        /// </summary>
        [DataMember(Name = "Unit", EmitDefaultValue = true)]
        public decimal? Unit { get; set; }

        /// <summary>
        ///     Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Serialization goes through Newtonsoft.Json. Its default settings write null members
            // as explicit nulls rather than leaving them out.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        ///     Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or an object of another type becomes null after the cast. That makes the
            // typed overload return false.
            return Equals(input as MachineConfigurationSetupMarkUnit);
        }

        /// <summary>
        ///     Returns true if MachineConfigurationSetupMarkUnit instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationSetupMarkUnit to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationSetupMarkUnit input)
        {
            if (input == null)
            {
                return false;
            }

            // Each member matches when both sides hold the same value, including both being null.
            // It also matches when the left side is non-null and its own Equals accepts the right
            // side. A null on one side only never matches.
            return
                (
                    AxisName == input.AxisName ||
                    AxisName != null &&
                    AxisName.Equals(input.AxisName)
                ) &&
                (
                    Path == input.Path ||
                    Path != null &&
                    Path.Equals(input.Path)
                ) &&
                (
                    DrawersNumbers == input.DrawersNumbers ||
                    DrawersNumbers != null &&
                    DrawersNumbers.Equals(input.DrawersNumbers)
                ) &&
                (
                    CharacterPositionOnDisk == input.CharacterPositionOnDisk ||
                    CharacterPositionOnDisk != null &&
                    input.CharacterPositionOnDisk != null &&
                    CharacterPositionOnDisk.Count == input.CharacterPositionOnDisk.Count &&
                    !CharacterPositionOnDisk.Except(input.CharacterPositionOnDisk).Any()
                )
                &&
                (
                    Reverse == input.Reverse ||
                    Reverse != null &&
                    Reverse.Equals(input.Reverse)
                ) &&
                (
                    Type == input.Type ||
                    Type != null &&
                    Type.Equals(input.Type)
                ) &&
                (
                    GridPosition == input.GridPosition ||
                    GridPosition != null &&
                    GridPosition.Equals(input.GridPosition)
                ) &&
                (
                    UnitDisplayName == input.UnitDisplayName ||
                    UnitDisplayName != null &&
                    UnitDisplayName.Equals(input.UnitDisplayName)
                ) &&
                (
                    Unit == input.Unit ||
                    Unit != null &&
                    Unit.Equals(input.Unit)
                );
        }

        /// <summary>
        ///     Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The hash starts at 41 and folds in each set member as hash * 59 + member hash. Unset
            // members are skipped, so two objects that are both entirely null hash to 41. The
            // arithmetic is unchecked by default in C#, so it wraps on overflow instead of
            // throwing.
            var hashCode = 41;
            if (AxisName != null)
            {
                hashCode = hashCode * 59 + AxisName.GetHashCode();
            }

            if (Path != null)
            {
                hashCode = hashCode * 59 + Path.GetHashCode();
            }

            if (DrawersNumbers != null)
            {
                hashCode = hashCode * 59 + DrawersNumbers.GetHashCode();
            }

            if (CharacterPositionOnDisk != null)
            {
                // This adds an order-independent hash of the dictionary's entries.
                hashCode = hashCode * 59 + CharacterPositionOnDisk.Aggregate(0, (h, kv) => h + (kv.Key.GetHashCode() ^ kv.Value.GetHashCode()));
            }

            if (Reverse != null)
            {
                hashCode = hashCode * 59 + Reverse.GetHashCode();
            }

            if (Type != null)
            {
                hashCode = hashCode * 59 + Type.GetHashCode();
            }

            if (GridPosition != null)
            {
                hashCode = hashCode * 59 + GridPosition.GetHashCode();
            }

            if (UnitDisplayName != null)
            {
                hashCode = hashCode * 59 + UnitDisplayName.GetHashCode();
            }

            if (Unit != null)
            {
                hashCode = hashCode * 59 + Unit.GetHashCode();
            }

            // The hash depends on mutable properties. An instance used as a dictionary key or set
            // member must not be changed while it is stored there.
            return hashCode;
        }

        /// <summary>
        ///     To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // No rules are enforced, so validation always succeeds and returns no results.
            yield break;
        }
    }
}
