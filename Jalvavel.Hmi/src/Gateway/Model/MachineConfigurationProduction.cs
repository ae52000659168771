using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Text;

namespace Jalvavel.Hmi.Gateway.Model;

/// <summary>
/// MachineConfigurationProduction
/// </summary>
[DataContract(Name = "MachineConfigurationProduction")]
public class MachineConfigurationProduction : IEquatable<MachineConfigurationProduction>, IValidatableObject
{
    /// <summary>
    /// Gets or Sets IsoStartAuto
    /// </summary>
    [DataMember(Name = "IsoStartAuto", EmitDefaultValue = true)]
    public bool? IsoStartAuto { get; set; }

    /// <summary>
    /// Gets or Sets LoadPrograms
    /// </summary>
    [DataMember(Name = "LoadPrograms", EmitDefaultValue = true)]
    public bool? LoadPrograms { get; set; }

    /// <summary>
    /// Gets or Sets ReservePrograms
    /// </summary>
    [DataMember(Name = "ReservePrograms", EmitDefaultValue = true)]
    public bool? ReservePrograms { get; set; }

    /// <summary>
    /// Gets or Sets ProcessingNextProgram
    /// </summary>
    [DataMember(Name = "ProcessingNextProgram", EmitDefaultValue = true)]
    public bool? ProcessingNextProgram { get; set; }

    /// <summary>
    /// Gets or Sets Handling
    /// </summary>
    [DataMember(Name = "Handling", EmitDefaultValue = true)]
    public bool? Handling { get; set; }

    /// <summary>
    /// Every parameter defaults to null, so an omitted argument leaves its property unset.
    /// </summary>
    public MachineConfigurationProduction(bool? isoStartAuto = default, bool? loadPrograms = default, bool? reservePrograms = default, bool? processingNextProgram = default)
    {
        // Values are stored as given, with no checks.
        IsoStartAuto = isoStartAuto;
        LoadPrograms = loadPrograms;
        ReservePrograms = reservePrograms;
        ProcessingNextProgram = processingNextProgram;
    }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("MachineConfigurationProduction {\n");
        // A null value appends nothing, so an unset property shows as an empty value after its
        // colon.
        sb.Append("  IsoStartAuto: ").Append(IsoStartAuto).Append("\n");
        sb.Append("  LoadPrograms: ").Append(LoadPrograms).Append("\n");
        sb.Append("  ReservePrograms: ").Append(ReservePrograms).Append("\n");
        sb.Append("  ProcessingNextProgram: ").Append(ProcessingNextProgram).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }

    /// <summary>
    /// Returns the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public virtual string ToJson()
    {
        // Newtonsoft.Json honours the DataContract attributes, so the JSON keys come from the
        // DataMember names. Null properties are written as null.
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }

    /// <summary>
    /// Returns true if objects are equal
    /// </summary>
    /// <param name="input">Object to be compared</param>
    /// <returns>Boolean</returns>
    public override bool Equals(object input)
    {
        // A non-null argument of another type becomes null through "as", so this returns false for
        // it.
        return Equals(input as MachineConfigurationProduction);
    }

    /// <summary>
    /// Returns true if MachineConfigurationProduction instances are equal
    /// </summary>
    /// <param name="input">Instance of MachineConfigurationProduction to be compared</param>
    /// <returns>Boolean</returns>
    public bool Equals(MachineConfigurationProduction input)
    {
        if (input == null)
        {
            return false;
        }
        // Each pair matches when both are null or both hold the same value; a null on one side and
        // a value on the other never match.
        return
            (
                IsoStartAuto == input.IsoStartAuto ||
                (IsoStartAuto != null &&
                IsoStartAuto.Equals(input.IsoStartAuto))
            ) &&
            (
                LoadPrograms == input.LoadPrograms ||
                (LoadPrograms != null &&
                LoadPrograms.Equals(input.LoadPrograms))
            ) &&
            (
                ReservePrograms == input.ReservePrograms ||
                (ReservePrograms != null &&
                ReservePrograms.Equals(input.ReservePrograms))
            ) &&
            (
                ProcessingNextProgram == input.ProcessingNextProgram ||
                (ProcessingNextProgram != null &&
                ProcessingNextProgram.Equals(input.ProcessingNextProgram))
            ) &&
            (
                Handling == input.Handling ||
                (Handling != null &&
                Handling.Equals(input.Handling))
            );
    }

    /// <summary>
    /// Gets the hash code
    /// </summary>
    /// <returns>Hash code</returns>
    public override int GetHashCode()
    {
        // Repeated multiplying by 59 can pass int.MaxValue, and unchecked lets it wrap instead of
        // throwing.
        unchecked // Overflow is fine, just wrap
        {
            // A null property is skipped, so null and false give different hashes. Example:
            // IsoStartAuto true and the rest null gives 41 * 59 + 1 = 2420; with false it gives
            // 2419; all null gives 41.
            int hashCode = 41;
            if (IsoStartAuto != null)
                hashCode = (hashCode * 59) + IsoStartAuto.GetHashCode();
            if (LoadPrograms != null)
                hashCode = (hashCode * 59) + LoadPrograms.GetHashCode();
            if (ReservePrograms != null)
                hashCode = (hashCode * 59) + ReservePrograms.GetHashCode();
            if (ProcessingNextProgram != null)
                hashCode = (hashCode * 59) + ProcessingNextProgram.GetHashCode();
            if (Handling != null)
                hashCode = (hashCode * 59) + Handling.GetHashCode();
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
        // No rules are checked here, so validation always yields an empty sequence.
        yield break;
    }
}
