/*
 * Holds the settings for a PLC machine configuration as seven nullable properties, set through
 * optional constructor arguments or directly. The same properties feed a readable text dump,
 * indented JSON via Newtonsoft.Json, field-by-field equality and a combined hash. Equals and
 * GetHashCode read exactly the same properties, so instances that compare equal also hash alike.
 * Validation adds no rules of its own.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{
    [DataContract(Name = "MachineConfigurationPlc")]
    public class MachineConfigurationPlc : System.IEquatable<MachineConfigurationPlc>, IValidatableObject
    {
        /// <summary>
        /// EmitDefaultValue = true keeps null members in the serialized output instead of dropping
        /// them; every property here uses it.
        /// </summary>
        [DataMember(Name = "ApplicationArgs", EmitDefaultValue = true)]
        public string ApplicationArgs { get; set; }

        [DataMember(Name = "ApplicationPath", EmitDefaultValue = true)]
        public string ApplicationPath { get; set; }

        [DataMember(Name = "CompilerArgs", EmitDefaultValue = true)]
        public string CompilerArgs { get; set; }

        [DataMember(Name = "CompilerPath", EmitDefaultValue = true)]
        public string CompilerPath { get; set; }

        [DataMember(Name = "ProjectName", EmitDefaultValue = true)]
        public string ProjectName { get; set; }

        [DataMember(Name = "Platform", EmitDefaultValue = true)]
        public decimal? Platform { get; set; }

        /// <summary>
        /// Log is compared with object.Equals, so two instances match on Log only if it is the same
        /// reference or its runtime type defines value equality.
        /// </summary>
        [DataMember(Name = "Log", EmitDefaultValue = true)]
        public object Log { get; set; }

        /// <summary>
        /// Every parameter defaults to null, so a parameterless call gives an all-null instance;
        /// the values are stored without any checks.
        /// </summary>
        public MachineConfigurationPlc(string applicationArgs = null, string applicationPath = null, string compilerArgs = null, string compilerPath = null, string projectName = null, decimal? platform = null, object log = null)
        {
            ApplicationArgs = applicationArgs;
            ApplicationPath = applicationPath;
            CompilerArgs = compilerArgs;
            CompilerPath = compilerPath;
            ProjectName = projectName;
            Platform = platform;
            Log = log;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MachineConfigurationPlc {\n");
            // A null property appends nothing, so it shows as the label followed by an empty
            // value.
            sb.Append("  ApplicationArgs: ").Append(ApplicationArgs).Append("\n");
            sb.Append("  ApplicationPath: ").Append(ApplicationPath).Append("\n");
            sb.Append("  CompilerArgs: ").Append(CompilerArgs).Append("\n");
            sb.Append("  CompilerPath: ").Append(CompilerPath).Append("\n");
            sb.Append("  ProjectName: ").Append(ProjectName).Append("\n");
            sb.Append("  Platform: ").Append(Platform).Append("\n");
            sb.Append("  Log: ").Append(Log).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        public virtual string ToJson()
        {
            // The JSON uses the DataMember names, and the EmitDefaultValue setting keeps null
            // properties in it.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        public override bool Equals(object input)
        {
            // The as cast yields null for null input or any other type, which the typed overload
            // turns into false.
            return Equals(input as MachineConfigurationPlc);
        }

        public bool Equals(MachineConfigurationPlc input)
        {
            if (input == null)
                return false;
            // Each clause is true when both values are null or equal; string == compares contents,
            // decimal? == compares values, and for Log, == tests reference identity before falling
            // back to Equals.
            return 
                (
                    ApplicationArgs == input.ApplicationArgs ||
                    (ApplicationArgs != null &&
                    ApplicationArgs.Equals(input.ApplicationArgs))
                ) && 
                (
                    ApplicationPath == input.ApplicationPath ||
                    (ApplicationPath != null &&
                    ApplicationPath.Equals(input.ApplicationPath))
                ) && 
                (
                    CompilerArgs == input.CompilerArgs ||
                    (CompilerArgs != null &&
                    CompilerArgs.Equals(input.CompilerArgs))
                ) && 
                (
                    CompilerPath == input.CompilerPath ||
                    (CompilerPath != null &&
                    CompilerPath.Equals(input.CompilerPath))
                ) && 
                (
                    ProjectName == input.ProjectName ||
                    (ProjectName != null &&
                    ProjectName.Equals(input.ProjectName))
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

        public override int GetHashCode()
        {
                // Each non-null property does hash = hash * 59 + its hash, starting at 41, and
                // null properties are skipped, so with only ProjectName set the result is 41 * 59
                // + ProjectName.GetHashCode().
                int hashCode = 41;
                if (ApplicationArgs != null)
                    hashCode = hashCode * 59 + ApplicationArgs.GetHashCode();
                if (ApplicationPath != null)
                    hashCode = hashCode * 59 + ApplicationPath.GetHashCode();
                if (CompilerArgs != null)
                    hashCode = hashCode * 59 + CompilerArgs.GetHashCode();
                if (CompilerPath != null)
                    hashCode = hashCode * 59 + CompilerPath.GetHashCode();
                if (ProjectName != null)
                    hashCode = hashCode * 59 + ProjectName.GetHashCode();
                if (Platform != null)
                    hashCode = hashCode * 59 + Platform.GetHashCode();
                if (Log != null)
                    hashCode = hashCode * 59 + Log.GetHashCode();
                // The properties are settable, so changing one after the instance is placed in a
                // hashed collection changes this value and the instance may no longer be found.
                return hashCode;
        }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Yields no results, so every instance passes validation.
            yield break;
        }
    }
}
