using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace VelviLor.EMS5.Model
{
    /// <summary>
    /// EnforcementItemKeyStatesKeyState
    /// </summary>
    [DataContract]
    public class EnforcementItemKeyStatesKeyState : IEquatable<EnforcementItemKeyStatesKeyState>, IValidatableObject
    {
        /// <summary>
        /// Defines TxnSource
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum TxnSourceEnum
        {
            /// <summary>
            /// Enum DirectOps for value: DirectOps
            /// </summary>
            [EnumMember(Value = "DirectOps")]
            DirectOps = 1,

            /// <summary>
            /// Enum Import for value: Import
            /// </summary>
            [EnumMember(Value = "Import")]
            Import = 2
        }

        /// <summary>
        /// Gets or Sets TxnSource
        /// </summary>
        [DataMember(Name = "txnSource", EmitDefaultValue = false)]
        public TxnSourceEnum? TxnSource { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnforcementItemKeyStatesKeyState" /> class.
        /// </summary>
        /// <param name="aId">aId.</param>
        /// <param name="previousCounter">previousCounter.</param>
        /// <param name="previousGuid">previousGuid.</param>
        /// <param name="outputState">outputState.</param>
        /// <param name="outputGuid">outputGuid.</param>
        /// <param name="txnSource">txnSource.</param>
        /// <param name="txnDateType">txnDateType.</param>
        public EnforcementItemKeyStatesKeyState(string aId = default(string), string previousCounter = default(string), string previousGuid = default(string), string outputState = default(string), string outputGuid = default(string), TxnSourceEnum? txnSource = default(TxnSourceEnum?), EnforcementItemKeyStatesTxnDateType txnDateType = default(EnforcementItemKeyStatesTxnDateType))
        {
            // The constructor assigns every argument directly, with no null checks or format
            // checks. The counter and GUIDs stay as raw strings, so an invalid GUID text is kept
            // as given.
            this.AId = aId;
            this.PreviousCounter = previousCounter;
            this.PreviousGuid = previousGuid;
            this.OutputState = outputState;
            this.OutputGuid = outputGuid;
            // This field is null unless the caller passes a value. With EmitDefaultValue false, a
            // null here leaves "txnSource" out of DataContract output, where it would otherwise
            // appear as null.
            this.TxnSource = txnSource;
            this.TxnDateType = txnDateType;
        }

        /// <summary>
        /// Gets or Sets AId
        /// </summary>
        [DataMember(Name = "aId", EmitDefaultValue = false)]
        public string AId { get; set; }

        /// <summary>
        /// Gets or Sets PreviousCounter
        /// </summary>
        [DataMember(Name = "previousCounter", EmitDefaultValue = false)]
        public string PreviousCounter { get; set; }

        /// <summary>
        /// Gets or Sets PreviousGuid
        /// </summary>
        [DataMember(Name = "previousGuid", EmitDefaultValue = false)]
        public string PreviousGuid { get; set; }

        /// <summary>
        /// Gets or Sets OutputState
        /// </summary>
        [DataMember(Name = "outputState", EmitDefaultValue = false)]
        public string OutputState { get; set; }

        /// <summary>
        /// Gets or Sets OutputGuid
        /// </summary>
        [DataMember(Name = "outputGuid", EmitDefaultValue = false)]
        public string OutputGuid { get; set; }

        /// <summary>
        /// Gets or Sets TxnDateType
        /// </summary>
        [DataMember(Name = "txnDateType", EmitDefaultValue = false)]
        public EnforcementItemKeyStatesTxnDateType TxnDateType { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class EnforcementItemKeyStatesKeyState {\n");
            sb.Append("  AId: ").Append(AId).Append("\n");
            sb.Append("  PreviousCounter: ").Append(PreviousCounter).Append("\n");
            sb.Append("  PreviousGuid: ").Append(PreviousGuid).Append("\n");
            sb.Append("  OutputState: ").Append(OutputState).Append("\n");
            sb.Append("  OutputGuid: ").Append(OutputGuid).Append("\n");
            // StringBuilder.Append with a null nullable enum appends nothing, so the line shows an
            // empty value. When a value is present it appends the enum member name.
            sb.Append("  TxnSource: ").Append(TxnSource).Append("\n");
            sb.Append("  TxnDateType: ").Append(TxnDateType).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft applies the StringEnumConverter on TxnSourceEnum, so TxnSource is written
            // as "DirectOps" or "Import" rather than as 1 or 2.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast returns null for a null input or a different type, so those cases fall
            // through to the typed overload and give false. A subclass instance still gets through
            // the cast and is compared field by field.
            return this.Equals(input as EnforcementItemKeyStatesKeyState);
        }

        /// <summary>
        /// Returns true if EnforcementItemKeyStatesKeyState instances are equal
        /// </summary>
        /// <param name="input">Instance of EnforcementItemKeyStatesKeyState to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(EnforcementItemKeyStatesKeyState input)
        {
            if (input == null)
                return false;

            // Each clause treats two nulls as equal through ==, and otherwise needs a non-null
            // left side before calling Equals. A null on this side with a non-null value on the
            // other side gives false. String comparison is ordinal and case-sensitive, so "abc"
            // and "ABC" differ.
            return 
                (
                    this.AId == input.AId ||
                    (this.AId != null &&
                    this.AId.Equals(input.AId))
                ) && 
                (
                    this.PreviousCounter == input.PreviousCounter ||
                    (this.PreviousCounter != null &&
                    this.PreviousCounter.Equals(input.PreviousCounter))
                ) && 
                (
                    this.PreviousGuid == input.PreviousGuid ||
                    (this.PreviousGuid != null &&
                    this.PreviousGuid.Equals(input.PreviousGuid))
                ) && 
                (
                    this.OutputState == input.OutputState ||
                    (this.OutputState != null &&
                    this.OutputState.Equals(input.OutputState))
                ) && 
                (
                    this.OutputGuid == input.OutputGuid ||
                    (this.OutputGuid != null &&
                    this.OutputGuid.Equals(input.OutputGuid))
                ) && 
                (
                    this.TxnSource == input.TxnSource ||
                    (this.TxnSource != null &&
                    this.TxnSource.Equals(input.TxnSource))
                ) && 
                (
                    this.TxnDateType == input.TxnDateType ||
                    (this.TxnDateType != null &&
                    this.TxnDateType.Equals(input.TxnDateType))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // A product of several 59 multipliers quickly exceeds int.MaxValue. Unchecked
            // arithmetic makes it wrap instead of throwing OverflowException, even in a build that
            // checks arithmetic by default.
            unchecked // Overflow is fine, just wrap
            {
                // A null field adds nothing to the hash, so it cannot tell a null apart from an
                // absent step. Instances that are equal under Equals still hash alike, because
                // they have the same nulls in the same places.
                int hashCode = 41;
                if (this.AId != null)
                    hashCode = hashCode * 59 + this.AId.GetHashCode();
                if (this.PreviousCounter != null)
                    hashCode = hashCode * 59 + this.PreviousCounter.GetHashCode();
                if (this.PreviousGuid != null)
                    hashCode = hashCode * 59 + this.PreviousGuid.GetHashCode();
                if (this.OutputState != null)
                    hashCode = hashCode * 59 + this.OutputState.GetHashCode();
                if (this.OutputGuid != null)
                    hashCode = hashCode * 59 + this.OutputGuid.GetHashCode();
                // For a nullable enum, the null test is false when HasValue is false. When a value
                // is present, the hash comes from the enum's underlying int, either 1 or 2.
                if (this.TxnSource != null)
                    hashCode = hashCode * 59 + this.TxnSource.GetHashCode();
                // This field adds to the hash whenever it is non-null. Keep this null test matched
                // to the one in Equals, so that equal instances always produce equal hashes.
                if (this.TxnDateType != null)
                    hashCode = hashCode * 59 + this.TxnDateType.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // The validator yields no results, so validating this object always succeeds, whatever
            // the field values are.
            yield break;
        }
    }
}
