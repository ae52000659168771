/*
 * A serializable settings model that groups a machine's configuration into ten nested section
 * objects and three strings: default culture, name and serial number. The constructor and every
 * property only store or return a private field, so any member may be null and an instance built
 * with no arguments has all thirteen members null. Equals, GetHashCode and ToString walk the same
 * thirteen members in the same fixed order, and each tolerates nulls. ToJson hands the whole
 * object to Json.NET, and Validate adds no rules of its own.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Represents the global machine configuration.
    /// </summary>
    [DataContract(Name = "MachineConfiguration")]
    public class MachineConfiguration : IEquatable<MachineConfiguration>, IValidatableObject
    {
        /// <summary>
        /// Backing fields for the thirteen properties; nothing guards them, so null is a normal
        /// state for each one and every method below checks for it before use.
        /// </summary>
        private MachineConfigurationBacklogs backlogs;
        private MachineConfigurationCleanup cleanup;
        private MachineConfigurationCnc cnc;
        private string defaultCulture;
        private MachineConfigurationImportExport importExport;
        private MachineConfigurationMachine machine;
        private string name;
        private MachineConfigurationPlant plant;
        private MachineConfigurationPlc plc;
        private MachineConfigurationProduction production;
        private MachineConfigurationProgramming programming;
        private string serialNumber;
        private MachineConfigurationSetup setup;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineConfiguration" /> class.
        /// </summary>
        /// <param name="backlogs">backlogs.</param>
        /// <param name="cleanup">cleanup.</param>
        /// <param name="cnc">cnc.</param>
        /// <param name="defaultCulture">defaultCulture.</param>
        /// <param name="importExport">importExport.</param>
        /// <param name="machine">machine.</param>
        /// <param name="name">name.</param>
        /// <param name="plant">plant.</param>
        /// <param name="plc">plc.</param>
        /// <param name="production">production.</param>
        /// <param name="programming">programming.</param>
        /// <param name="serialNumber">serialNumber.</param>
        /// <param name="setup">setup.</param>
        public MachineConfiguration(MachineConfigurationBacklogs backlogs = default(MachineConfigurationBacklogs), MachineConfigurationCleanup cleanup = default(MachineConfigurationCleanup), MachineConfigurationCnc cnc = default(MachineConfigurationCnc), string defaultCulture = default(string), MachineConfigurationImportExport importExport = default(MachineConfigurationImportExport), MachineConfigurationMachine machine = default(MachineConfigurationMachine), string name = default(string), MachineConfigurationPlant plant = default(MachineConfigurationPlant), MachineConfigurationPlc plc = default(MachineConfigurationPlc), MachineConfigurationProduction production = default(MachineConfigurationProduction), MachineConfigurationProgramming programming = default(MachineConfigurationProgramming), string serialNumber = default(string), MachineConfigurationSetup setup = default(MachineConfigurationSetup))
        {
            // Assignment order differs from the parameter order but has no effect, because each
            // setter only stores its value; every parameter defaults to null, so callers can pass
            // only the sections they have, by name, and leave the rest null.
            this.Backlogs = backlogs;
            this.Cleanup = cleanup;
            this.Programming = programming;
            this.SerialNumber = serialNumber;
            this.Cnc = cnc;
            this.Production = production;
            this.ImportExport = importExport;
            this.Plc = plc;
            this.DefaultCulture = defaultCulture;
            this.Plant = plant;
            this.Name = name;
            this.Machine = machine;
            this.Setup = setup;
        }
        
        /// <summary>
        /// Gets or Sets Backlogs
        /// </summary>
        [DataMember(Name="Backlogs", EmitDefaultValue=true)]
        public MachineConfigurationBacklogs Backlogs
        {
            // Every property in this class follows this pattern: a bare get and set on its field
            // with no checks or side effects, and with EmitDefaultValue set to true a
            // data-contract serializer writes the member even when it holds null.
            get { return backlogs; }
            set { backlogs = value; }
        }
        
        /// <summary>
        /// Gets or Sets Cleanup
        /// </summary>
        [DataMember(Name="Cleanup", EmitDefaultValue=true)]
        public MachineConfigurationCleanup Cleanup
        {
            get { return cleanup; }
            set { cleanup = value; }
        }
        
        /// <summary>
        /// Gets or Sets Cnc
        /// </summary>
        [DataMember(Name="Cnc", EmitDefaultValue=true)]
        public MachineConfigurationCnc Cnc
        {
            get { return cnc; }
            set { cnc = value; }
        }
        
        /// <summary>
        /// Gets or Sets DefaultCulture
        /// </summary>
        [DataMember(Name="DefaultCulture", EmitDefaultValue=true)]
        public string DefaultCulture
        {
            // The culture is kept as plain text; nothing here parses or checks it, so an empty,
            // null or unknown culture name is stored and compared exactly as given.
            get { return defaultCulture; }
            set { defaultCulture = value; }
        }

        /// <summary>
        /// Gets or Sets ImportExport
        /// </summary>
        [DataMember(Name="ImportExport", EmitDefaultValue=true)]
        public MachineConfigurationImportExport ImportExport
        {
            get { return importExport; }
            set { importExport = value; }
        }
        
        /// <summary>
        /// Gets or Sets Machine
        /// </summary>
        [DataMember(Name="Machine", EmitDefaultValue=true)]
        public MachineConfigurationMachine Machine
        {
            get { return machine; }
            set { machine = value; }
        }
        
        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="Name", EmitDefaultValue=true)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        /// <summary>
        /// Gets or Sets Plant
        /// </summary>
        [DataMember(Name="Plant", EmitDefaultValue=true)]
        public MachineConfigurationPlant Plant
        {
            get { return plant; }
            set { plant = value; }
        }
        
        /// <summary>
        /// Gets or Sets Plc
        /// </summary>
        [DataMember(Name="Plc", EmitDefaultValue=true)]
        public MachineConfigurationPlc Plc
        {
            get { return plc; }
            set { plc = value; }
        }
        
        /// <summary>
        /// Gets or Sets Production
        /// </summary>
        [DataMember(Name="Production", EmitDefaultValue=true)]
        public MachineConfigurationProduction Production
        {
            get { return production; }
            set { production = value; }
        }
        
        /// <summary>
        /// Gets or Sets Programming
        /// </summary>
        [DataMember(Name="Programming", EmitDefaultValue=true)]
        public MachineConfigurationProgramming Programming
        {
            get { return programming; }
            set { programming = value; }
        }
        
        /// <summary>
        /// Gets or Sets SerialNumber
        /// </summary>
        [DataMember(Name="SerialNumber", EmitDefaultValue=true)]
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        
        /// <summary>
        /// Gets or Sets Setup
        /// </summary>
        [DataMember(Name="Setup", EmitDefaultValue=true)]
        public MachineConfigurationSetup Setup
        {
            get { return setup; }
            set { setup = value; }
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each member goes through StringBuilder.Append(object), which appends nothing for
            // null, so a missing section appears as an empty value such as a line reading "  Cnc:
            // ", while a present section contributes whatever its own ToString returns.
            var sb = new System.Text.StringBuilder();
            sb.Append("class MachineConfiguration {\n");
            sb.Append("  Backlogs: ").Append(Backlogs).Append("\n");
            sb.Append("  Cleanup: ").Append(Cleanup).Append("\n");
            sb.Append("  Cnc: ").Append(Cnc).Append("\n");
            sb.Append("  DefaultCulture: ").Append(DefaultCulture).Append("\n");
            sb.Append("  ImportExport: ").Append(ImportExport).Append("\n");
            sb.Append("  Machine: ").Append(Machine).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Plant: ").Append(Plant).Append("\n");
            sb.Append("  Plc: ").Append(Plc).Append("\n");
            sb.Append("  Production: ").Append(Production).Append("\n");
            sb.Append("  Programming: ").Append(Programming).Append("\n");
            sb.Append("  SerialNumber: ").Append(SerialNumber).Append("\n");
            sb.Append("  Setup: ").Append(Setup).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET honours the DataContract and DataMember attributes on this class, so the
            // JSON property names come from those attributes, and with Json.NET's default null
            // handling a null member is written as null rather than omitted; the method is
            // virtual, so a subclass can replace the output.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast yields null both for a null argument and for an object of an unrelated
            // type, and the typed overload turns that null into false; an instance of a derived
            // type passes the cast and is compared member by member.
            return this.Equals(input as MachineConfiguration);
        }

        /// <summary>
        /// Returns true if MachineConfiguration instances are equal
        /// </summary>
        /// <param name="input">Instance of MachineConfiguration to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MachineConfiguration input)
        {
            // A configuration is never equal to null, even one whose members are all null.
            if (input == null)
                return false;

            // Each member is equal when both sides are the same reference, which includes both
            // being null, or when this side is non-null and its Equals accepts the other side. For
            // example, if both Cnc values are null the first test passes, and if only this side's
            // Cnc is null both tests fail and the result is false. The chain stops at the first
            // member that differs, in the order listed, and any member added here must also be
            // added to GetHashCode.
            return 
                (
                    this.Backlogs == input.Backlogs ||
                    (this.Backlogs != null &&
                    this.Backlogs.Equals(input.Backlogs))
                ) && 
                (
                    this.Cleanup == input.Cleanup ||
                    (this.Cleanup != null &&
                    this.Cleanup.Equals(input.Cleanup))
                ) && 
                (
                    this.Cnc == input.Cnc ||
                    (this.Cnc != null &&
                    this.Cnc.Equals(input.Cnc))
                ) && 
                (
                    this.DefaultCulture == input.DefaultCulture ||
                    (this.DefaultCulture != null &&
                    this.DefaultCulture.Equals(input.DefaultCulture))
                ) && 
                (
                    this.ImportExport == input.ImportExport ||
                    (this.ImportExport != null &&
                    this.ImportExport.Equals(input.ImportExport))
                ) && 
                (
                    this.Machine == input.Machine ||
                    (this.Machine != null &&
                    this.Machine.Equals(input.Machine))
                ) && 
                (
                    this.Name == input.Name ||
                    (this.Name != null &&
                    this.Name.Equals(input.Name))
                ) && 
                (
                    this.Plant == input.Plant ||
                    (this.Plant != null &&
                    this.Plant.Equals(input.Plant))
                ) && 
                (
                    this.Plc == input.Plc ||
                    (this.Plc != null &&
                    this.Plc.Equals(input.Plc))
                ) && 
                (
                    this.Production == input.Production ||
                    (this.Production != null &&
                    this.Production.Equals(input.Production))
                ) && 
                (
                    this.Programming == input.Programming ||
                    (this.Programming != null &&
                    this.Programming.Equals(input.Programming))
                ) && 
                (
                    this.SerialNumber == input.SerialNumber ||
                    (this.SerialNumber != null &&
                    this.SerialNumber.Equals(input.SerialNumber))
                ) && 
                (
                    this.Setup == input.Setup ||
                    (this.Setup != null &&
                    this.Setup.Equals(input.Setup))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Inside unchecked the repeated multiply and add wraps around on int overflow instead
            // of throwing, even when the project compiles with overflow checking turned on.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41, and each non-null member multiplies the running value by
                // 59 and adds its own hash, in the same member order Equals uses. For example, if
                // only Name is set with hash h, the result is 41 × 59 + h = 2419 + h. A null
                // member is skipped rather than mixed in as zero, so an instance with all members
                // null hashes to 41.
                int hashCode = 41;
                if (this.Backlogs != null)
                    hashCode = hashCode * 59 + this.Backlogs.GetHashCode();
                if (this.Cleanup != null)
                    hashCode = hashCode * 59 + this.Cleanup.GetHashCode();
                if (this.Cnc != null)
                    hashCode = hashCode * 59 + this.Cnc.GetHashCode();
                if (this.DefaultCulture != null)
                    hashCode = hashCode * 59 + this.DefaultCulture.GetHashCode();
                if (this.ImportExport != null)
                    hashCode = hashCode * 59 + this.ImportExport.GetHashCode();
                if (this.Machine != null)
                    hashCode = hashCode * 59 + this.Machine.GetHashCode();
                if (this.Name != null)
                    hashCode = hashCode * 59 + this.Name.GetHashCode();
                if (this.Plant != null)
                    hashCode = hashCode * 59 + this.Plant.GetHashCode();
                if (this.Plc != null)
                    hashCode = hashCode * 59 + this.Plc.GetHashCode();
                if (this.Production != null)
                    hashCode = hashCode * 59 + this.Production.GetHashCode();
                if (this.Programming != null)
                    hashCode = hashCode * 59 + this.Programming.GetHashCode();
                if (this.SerialNumber != null)
                    hashCode = hashCode * 59 + this.SerialNumber.GetHashCode();
                if (this.Setup != null)
                    hashCode = hashCode * 59 + this.Setup.GetHashCode();
                // Equal instances give equal hashes here only as long as each nested section
                // type's GetHashCode agrees with its own Equals, since those results are folded in
                // directly.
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
            // The iterator yields no results, so validating this object through the
            // data-annotations validator reports no errors from this method whatever the members
            // hold, including all nulls; nested sections are not visited from here either.
            yield break;
        }
    }

}
