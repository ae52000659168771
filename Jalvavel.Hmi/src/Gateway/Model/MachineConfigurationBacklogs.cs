using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Jalvavel.Hmi.Gateway.Api.Model;
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// MachineConfigurationBacklogs
    /// </summary>
    [DataContract(Name = "MachineConfigurationBacklogs")]
    public class MachineConfigurationBacklogs : IEquatable<MachineConfigurationBacklogs>, IValidatableObject
    {


        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfigurationBacklogs" /> class.
        /// </summary>
        /// <param name="timeReference">timeReference.</param>
        /// <param name="maxRecords">maxRecords.</param>
        /// <param name="timers">timers.</param>
        public MachineConfigurationBacklogs(decimal? timeReference = default, decimal? maxRecords = default, List<MachineConfigurationBacklogsTimer> timers = default)
        {
            // The timers list is kept by reference, so later changes to the caller's list show up
            // in this instance.
            TimeReference = timeReference;
            MaxRecords = maxRecords;
            Timers = timers;
        }

        /// <summary>
        /// Gets or Sets TimeReference
        /// </summary>
        [DataMember(Name = "TimeReference", EmitDefaultValue = true)]
        public decimal? TimeReference { get; set; }

        /// <summary>
        /// Gets or Sets MaxRecords
        /// </summary>
        [DataMember(Name = "MaxRecords", EmitDefaultValue = true)]
        public decimal? MaxRecords { get; set; }

        /// <summary>
        /// Gets or Sets Timers
        /// </summary>
        [DataMember(Name = "Timers", EmitDefaultValue = true)]
        public List<MachineConfigurationBacklogsTimer> Timers { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationBacklogs {\n");
            sb.Append("  TimeReference: ").Append(TimeReference).Append("\n");
            sb.Append("  MaxRecords: ").Append(MaxRecords).Append("\n");
            // The list is appended through its own ToString, which prints the list's type name
            // rather than its timers; a null list prints as empty text.
            sb.Append("  Timers: ").Append(Timers).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Members are written under their DataMember names, and null members appear as JSON
            // null rather than being left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as MachineConfigurationBacklogs);
        }

        /// <summary>
        /// Returns true if MachineConfigurationBacklogs instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfigurationBacklogs to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfigurationBacklogs input)
        {
            // A null argument yields false, and so does any object of another type, since the
            // object overload passes it through as null.
            if (input == null)
                return false;

            // Each member matches when both sides are null or the values are equal. Timers are
            // compared element by element in order, so the same timers in a different order are
            // unequal, and a null list never equals an empty one.
            return
                (
                    this.TimeReference == input.TimeReference ||
                    (this.TimeReference != null &&
                    this.TimeReference.Equals(input.TimeReference))
                ) &&

                (
                    this.MaxRecords == input.MaxRecords ||
                    (this.MaxRecords != null &&
                    this.MaxRecords.Equals(input.MaxRecords))
                ) &&

                (
                    this.Timers == input.Timers ||
                    this.Timers != null &&
                    input.Timers != null &&
                    this.Timers.SequenceEqual(input.Timers)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing when the
            // build checks arithmetic.
            unchecked
            {
                var hashCode = 41;
                // Null members are skipped rather than hashed, so an instance whose members are
                // all null hashes to the seed 41.
                if (this.TimeReference != null)
                    hashCode = hashCode * 59 + this.TimeReference.GetHashCode();

                if (this.MaxRecords != null)
                    hashCode = hashCode * 59 + this.MaxRecords.GetHashCode();

                if (this.Timers != null)
                    foreach (var timer in this.Timers)
                        hashCode = hashCode * 59 + (timer != null ? timer.GetHashCode() : 0);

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
            // No rules are checked, so validation always reports success.
            yield break;
        }
    }

}
