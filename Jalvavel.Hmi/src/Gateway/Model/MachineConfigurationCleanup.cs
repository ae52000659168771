using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using FileParameter = Jalvavel.Hmi.Gateway.Client.FileParameter;
using OpenAPIDateConverter = Jalvavel.Hmi.Gateway.Client.OpenAPIDateConverter;

namespace Jalvavel.Hmi.Gateway.Model {
  /// <summary>
  /// Settings to cleanup unused configuration
  /// </summary>
  [DataContract(Name = "MachineConfigurationCleanup")]
  public class MachineConfigurationCleanup : IEquatable<MachineConfigurationCleanup>, IValidatableObject
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="MachineConfigurationCleanup" /> class.
    /// </summary>
    /// <param name="maintenanceLimit">Maintenance limit in days.</param>
    /// <param name="piecesLimit">Limit in days for every pieces not machined during the limit. E.g. if you msut store the piece for 5 days, set this field to 5..</param>
    /// <param name="programsLimit">Limit in days for every programs not used during the limit. E.g. if you must store the program for 5 days, set this field to 5..</param>
    /// <param name="stocksLimit">Limit in days for every stocks not machined during the limit. E.g. if you must store the stock for 5 days, set this field to 5..</param>
    public MachineConfigurationCleanup(decimal? maintenanceLimit = default, decimal? piecesLimit = default, decimal? programsLimit = default, decimal? stocksLimit = default)
    {
      // Parameters are stored as given, with no range or null check. Leaving one out keeps it
      // null.
      this.MaintenanceLimit = maintenanceLimit;
      this.PiecesLimit = piecesLimit;
      this.ProgramsLimit = programsLimit;
      this.StocksLimit = stocksLimit;
    }
    
    /// <summary>
    /// Maintenance limit in days
    /// </summary>
    /// <value>Maintenance limit in days</value>
    [DataMember(Name = "MaintenanceLimit", EmitDefaultValue = true)]
    public decimal? MaintenanceLimit { get; set; }

    /// <summary>
    /// Limit in days for every pieces not machined during the limit. E.g. if you msut store the piece for 5 days, set this field to 5.
    /// </summary>
    /// <value>Limit in days for every pieces not machined during the limit. E.g. if you msut store the piece for 5 days, set this field to 5.</value>
    [DataMember(Name = "PiecesLimit", EmitDefaultValue = true)]
    public decimal? PiecesLimit { get; set; }

    /// <summary>
    /// Limit in days for every programs not used during the limit. E.g. if you must store the program for 5 days, set this field to 5.
    /// </summary>
    /// <value>Limit in days for every programs not used during the limit. E.g. if you must store the program for 5 days, set this field to 5.</value>
    [DataMember(Name = "ProgramsLimit", EmitDefaultValue = true)]
    public decimal? ProgramsLimit { get; set; }

    /// <summary>
    /// Limit in days for every stocks not machined during the limit. E.g. if you must store the stock for 5 days, set this field to 5.
    /// </summary>
    /// <value>Limit in days for every stocks not machined during the limit. E.g. if you must store the stock for 5 days, set this field to 5.</value>
    [DataMember(Name = "StocksLimit", EmitDefaultValue = true)]
    public decimal? StocksLimit { get; set; }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("class MachineConfigurationCleanup {\n");
      // A null limit appends nothing, so an unset field shows as an empty value after the colon.
      // Decimals are formatted with the current culture, so the decimal separator can vary by
      // machine.
      sb.Append("  MaintenanceLimit: ").Append(MaintenanceLimit).Append("\n");
      sb.Append("  PiecesLimit: ").Append(PiecesLimit).Append("\n");
      sb.Append("  ProgramsLimit: ").Append(ProgramsLimit).Append("\n");
      sb.Append("  StocksLimit: ").Append(StocksLimit).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  
    /// <summary>
    /// Returns the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public virtual string ToJson()
    {
      // Nullable limits are written as JSON null, not dropped, because every DataMember sets
      // EmitDefaultValue = true, so a consumer can tell an unset limit from a missing field.
      return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
    }

    /// <summary>
    /// Returns true if objects are equal
    /// </summary>
    /// <param name="input">Object to be compared</param>
    /// <returns>Boolean</returns>
    public override bool Equals(object input)
    {
      return this.Equals(input as MachineConfigurationCleanup);
    }

    /// <summary>
    /// Returns true if MachineConfigurationCleanup instances are equal
    /// </summary>
    /// <param name="input">Instance of MachineConfigurationCleanup to be compared</param>
    /// <returns>Boolean</returns>
    public bool Equals(MachineConfigurationCleanup input)
    {
      if (input == null)
        return false;

      // Each field matches when both sides are null or both hold the same decimal value, so an
      // unset limit only equals another unset limit. A null limit never equals a zero limit.
      return 
          (
              this.MaintenanceLimit == input.MaintenanceLimit ||
              (this.MaintenanceLimit != null &&
              this.MaintenanceLimit.Equals(input.MaintenanceLimit))
          ) && 
          (
              this.PiecesLimit == input.PiecesLimit ||
              (this.PiecesLimit != null &&
              this.PiecesLimit.Equals(input.PiecesLimit))
          ) && 
          (
              this.ProgramsLimit == input.ProgramsLimit ||
              (this.ProgramsLimit != null &&
              this.ProgramsLimit.Equals(input.ProgramsLimit))
          ) && 
          (
              this.StocksLimit == input.StocksLimit ||
              (this.StocksLimit != null &&
              this.StocksLimit.Equals(input.StocksLimit))
          );
    }

    /// <summary>
    /// Gets the hash code
    /// </summary>
    /// <returns>Hash code</returns>
    public override int GetHashCode()
    {
      // Wrapping is intended: repeated multiplication by 59 overflows int for ordinary values, and
      // unchecked keeps that from throwing when the project enables overflow checking.
      unchecked // Overflow is fine, just wrap
      {
        int hashCode = 41;
        // A null limit is skipped rather than mixed in, so instances that differ only in which
        // limits are null can share a hash code; Equals still tells them apart. Field order
        // matters: the hash of (1, null, null, null) starts 41 * 59 + hash(1), not 41 + hash(1).
        if (this.MaintenanceLimit != null)
          hashCode = hashCode * 59 + this.MaintenanceLimit.GetHashCode();
        // Decimal equality ignores scale, so 5 and 5.0 are equal limits, and decimal hashing gives
        // them the same hash code, which keeps GetHashCode consistent with Equals.
        if (this.PiecesLimit != null)
          hashCode = hashCode * 59 + this.PiecesLimit.GetHashCode();
        if (this.ProgramsLimit != null)
          hashCode = hashCode * 59 + this.ProgramsLimit.GetHashCode();
        if (this.StocksLimit != null)
          hashCode = hashCode * 59 + this.StocksLimit.GetHashCode();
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
      // Validation yields no results, so any combination of limits passes, including null, zero,
      // negative or fractional day counts.
      yield break;
    }
  }

}
