/*
 * Holds one CNC machine configuration as a data contract: nine nullable members covering axes,
 * axis groups, EtherCAT, Fanuc, Melbevan, two decimal cycle times, an untyped platform value and a
 * log flag, all set through one constructor whose parameters all default to null. ToJson hands the
 * whole object to Newtonsoft.Json, which takes the member names from the DataMember attributes,
 * and ToString gives a readable line-per-member dump. Equals compares member by member, walking
 * lists element by element in order, and GetHashCode folds the same members in the same order so
 * that equal instances hash alike. Validate reports nothing, so any combination of values,
 * including all nulls, passes validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// MachineConfigurationCnc
    /// </summary>
    [DataContract(Name = "MachineConfigurationCnc")]
    public class MachineConfigurationCnc : IEquatable<MachineConfigurationCnc>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationCnc" /> class.
        /// </summary>
        /// <param name="axes">axes.</param>
        /// <param name="axisGroups">axisGroups.</param>
        /// <param name="etherCAT">etherCAT.</param>
        /// <param name="fanuc">fanuc.</param>
        /// <param name="fastCycleTime">fastCycleTime.</param>
        /// <param name="inOutCycleTime">inOutCycleTime.</param>
        /// <param name="melbevan">melbevan.</param>
        /// <param name="platform">platform.</param>
        /// <param name="log">log.</param>
        public MachineConfigurationCnc(List<MachineConfigurationCncAxe> axes = default(List<MachineConfigurationCncAxe>), List<MachineConfigurationCncAxisGroups> axisGroups = default(List<MachineConfigurationCncAxisGroups>), MachineConfigurationCncEtherCAT etherCAT = default(MachineConfigurationCncEtherCAT), MachineConfigurationCncFanuc fanuc = default(MachineConfigurationCncFanuc), decimal? fastCycleTime = default(decimal?), decimal? inOutCycleTime = default(decimal?), MachineConfigurationCncMelbevan melbevan = default(MachineConfigurationCncMelbevan), object platform = default(object), bool? log = default(bool?))
        {
            // Each argument is stored as given, so the two lists are the caller's own List
            // instances, and later changes to them show up in this object, in its hash code and in
            // its JSON.
            this.Axes = axes;
            this.AxisGroups = axisGroups;
            this.EtherCAT = etherCAT;
            this.Fanuc = fanuc;
            this.FastCycleTime = fastCycleTime;
            this.InOutCycleTime = inOutCycleTime;
            this.Melbevan = melbevan;
            this.Platform = platform;
            this.Log = log;
        }
        
        /// <summary>
        /// Gets or Sets Axes
        /// </summary>
        [DataMember(Name = "Axes", EmitDefaultValue = true)]
        public List<MachineConfigurationCncAxe> Axes { get; set; }

        /// <summary>
        /// Gets or Sets AxisGroups
        /// </summary>
        [DataMember(Name = "AxisGroups", EmitDefaultValue = true)]
        public List<MachineConfigurationCncAxisGroups> AxisGroups { get; set; }

        /// <summary>
        /// Gets or Sets EtherCAT
        /// </summary>
        [DataMember(Name = "EtherCAT", EmitDefaultValue = true)]
        public MachineConfigurationCncEtherCAT EtherCAT { get; set; }

        /// <summary>
        /// Gets or Sets Fanuc
        /// </summary>
        [DataMember(Name = "Fanuc", EmitDefaultValue = true)]
        public MachineConfigurationCncFanuc Fanuc { get; set; }

        /// <summary>
        /// Gets or Sets FastCycleTime
        /// </summary>
        [DataMember(Name = "FastCycleTime", EmitDefaultValue = true)]
        public decimal? FastCycleTime { get; set; }

        /// <summary>
        /// Gets or Sets InOutCycleTime
        /// </summary>
        [DataMember(Name = "InOutCycleTime", EmitDefaultValue = true)]
        public decimal? InOutCycleTime { get; set; }

        /// <summary>
        /// Gets or Sets Melbevan
        /// </summary>
        [DataMember(Name = "Melbevan", EmitDefaultValue = true)]
        public MachineConfigurationCncMelbevan Melbevan { get; set; }

        /// <summary>
        /// Gets or Sets Platform
        /// </summary>
        [DataMember(Name = "Platform", EmitDefaultValue = true)]
        public object Platform { get; set; }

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
            // StringBuilder.Append(object) writes nothing for a null member, leaving lines like "
            // Fanuc: ". The lists print as their type name because List does not override
            // ToString; their items are not listed.
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationCnc {\n");
            sb.Append("  Axes: ").Append(Axes).Append("\n");
            sb.Append("  AxisGroups: ").Append(AxisGroups).Append("\n");
            sb.Append("  EtherCAT: ").Append(EtherCAT).Append("\n");
            sb.Append("  Fanuc: ").Append(Fanuc).Append("\n");
            sb.Append("  FastCycleTime: ").Append(FastCycleTime).Append("\n");
            sb.Append("  InOutCycleTime: ").Append(InOutCycleTime).Append("\n");
            sb.Append("  Melbevan: ").Append(Melbevan).Append("\n");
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
            // Indented output puts each member on its own line. Because every member has
            // EmitDefaultValue = true, null members are meant to be written out rather than
            // dropped.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast yields null for a null argument or any other type, and the typed
            // overload turns that into false. An instance of a derived class still passes the
            // cast.
            return this.Equals(input as MachineConfigurationCnc);
        }

        /// <summary>
        /// Returns true if MachineConfigurationCnc instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationCnc to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationCnc input)
        {
            // A null argument is never equal, even when every member of this instance is null.
            if (input == null)
                return false;

            // Each member matches if both sides are the same reference or both are null, or else
            // by a deeper test. For the two lists that test is SequenceEqual, so order matters,
            // [a, b] differs from [b, a], and a null list differs from an empty one. For the other
            // members it is the member's own Equals; for Platform, typed object, that is reference
            // equality unless the runtime type overrides Equals. The decimal? members use lifted
            // ==, so 1.0m and 1.00m count as equal.
            return 
                (
                    this.Axes == input.Axes ||
                    this.Axes != null &&
                    input.Axes != null &&
                    this.Axes.SequenceEqual(input.Axes)
                ) && 
                (
                    this.AxisGroups == input.AxisGroups ||
                    this.AxisGroups != null &&
                    input.AxisGroups != null &&
                    this.AxisGroups.SequenceEqual(input.AxisGroups)
                ) && 
                (
                    this.EtherCAT == input.EtherCAT ||
                    (this.EtherCAT != null &&
                    this.EtherCAT.Equals(input.EtherCAT))
                ) && 
                (
                    this.Fanuc == input.Fanuc ||
                    (this.Fanuc != null &&
                    this.Fanuc.Equals(input.Fanuc))
                ) && 
                (
                    this.FastCycleTime == input.FastCycleTime ||
                    (this.FastCycleTime != null &&
                    this.FastCycleTime.Equals(input.FastCycleTime))
                ) && 
                (
                    this.InOutCycleTime == input.InOutCycleTime ||
                    (this.InOutCycleTime != null &&
                    this.InOutCycleTime.Equals(input.InOutCycleTime))
                ) && 
                (
                    this.Melbevan == input.Melbevan ||
                    (this.Melbevan != null &&
                    this.Melbevan.Equals(input.Melbevan))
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
            // The repeated multiply-and-add is allowed to wrap past int.MaxValue instead of
            // throwing.
            unchecked // Overflow is fine, just wrap
            {
                // All members null gives 41. A null member is skipped rather than mixed in as
                // zero, so which members are set, and their order below, shape the result. The
                // order matches Equals.
                int hashCode = 41;
                // Lists are hashed by content through ListHashCode rather than by reference, which
                // keeps the hash consistent with the SequenceEqual test in Equals. An empty list
                // still adds 41, so an empty list and a null list hash differently, just as Equals
                // tells them apart.
                if (this.Axes != null)
                    hashCode = hashCode * 59 + ListHashCode(this.Axes);
                if (this.AxisGroups != null)
                    hashCode = hashCode * 59 + ListHashCode(this.AxisGroups);
                if (this.EtherCAT != null)
                    hashCode = hashCode * 59 + this.EtherCAT.GetHashCode();
                if (this.Fanuc != null)
                    hashCode = hashCode * 59 + this.Fanuc.GetHashCode();
                if (this.FastCycleTime != null)
                    hashCode = hashCode * 59 + this.FastCycleTime.GetHashCode();
                if (this.InOutCycleTime != null)
                    hashCode = hashCode * 59 + this.InOutCycleTime.GetHashCode();
                if (this.Melbevan != null)
                    hashCode = hashCode * 59 + this.Melbevan.GetHashCode();
                if (this.Platform != null)
                    hashCode = hashCode * 59 + this.Platform.GetHashCode();
                if (this.Log != null)
                    hashCode = hashCode * 59 + this.Log.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Order-sensitive content hash of a list, matching SequenceEqual in Equals. The same items
        /// in a different order usually give a different value.
        /// </summary>
        private static int ListHashCode<T>(List<T> list)
        {
            unchecked
            {
                // An empty list returns the seed 41 unchanged.
                int hash = 41;
                // A null item counts as 0. For example, [null, null] gives 41*59 + 0 = 2419, then
                // 2419*59 + 0 = 142721.
                foreach (var item in list)
                    hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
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
            // Returns no results, so IValidatableObject callers never see an error from this type.
            // Range or presence rules for members such as the cycle times would have to be added
            // here.
            yield break;
        }
    }
}
