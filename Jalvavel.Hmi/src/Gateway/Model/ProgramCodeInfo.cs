using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.Hmi.Gateway.Model
{

    /// <summary>
    /// Serializers that honour DataContract write only members marked DataMember, under the names
    /// given there. Every member sets EmitDefaultValue to true, so zero counts and null strings are
    /// still written out.
    /// </summary>
    [DataContract(Name = "ProgramCodeInfo")]
    public class ProgramCodeInfo : IEquatable<ProgramCodeInfo>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramCodeInfo" /> class.
        /// </summary>
        /// <param name="executionLineNumber">In case of G code format, the number of code lines which were executed, or the index of the next point that will be processed, in case of sps3d or whitehouse\tcfile formats (default to 0).</param>
        /// <param name="totalLinesNumber">In case of G code format, the total number of code lines, or the number of points used to describe the profile till that index, in case of sps3d or whitehouse\tcfile formats (default to 0).</param>
        /// <param name="progressPercentage">The progress percentage (is calculated based on the 2 parameters from above) (default to 0).</param>
        /// <param name="remainingTime">The remaining time [seconds] (default to 0).</param>
        /// <param name="id">The program id.</param>
        /// <param name="name">The program name (or abbreviated path).</param>
        /// <param name="numberOfTools">Number of tools used by this program (default to 0).</param>
        /// <param name="profileType">0=G_Code, 1=Sps3D, 2=WhiteHouse, 3=Wzr.</param>
        /// <param name="suggestedCodeFormat">Format in which the Edit program form should be suggested: \&quot;Sps3D\&quot;, \&quot;Whitehouse\&quot;, \&quot;Wzr\&quot;, \&quot;Gcode\&quot;, \&quot;Heider3d\&quot;.</param>
        /// <param name="codeGenerators">codeGenerators.</param>
        public ProgramCodeInfo(int executionLineNumber = 0
            , int totalLinesNumber = 0
            , int progressPercentage = 0
            , int remainingTime = 0
            , int id = 0, string name = null
            , int numberOfTools = 0
            , int profileType = 0
            , string suggestedCodeFormat = null
            , ProgramCodeInfoCodeGenerators codeGenerators = null)
        {
            // Values are stored exactly as passed, with no range checks. A negative line count or
            // a percentage outside 0 to 100 is kept unchanged. ProgressPercentage is taken as
            // given and not computed here from the two line counts.
            this.ExecutionLineNumber = executionLineNumber;
            this.TotalLinesNumber = totalLinesNumber;
            this.ProgressPercentage = progressPercentage;
            this.RemainingTime = remainingTime;
            this.Id = id;
            this.Name = name;
            this.NumberOfTools = numberOfTools;
            // ProfileType is a plain int, so values outside the codes listed in the property
            // summary are accepted and stored.
            this.ProfileType = profileType;
            this.SuggestedCodeFormat = suggestedCodeFormat;
            this.CodeGenerators = codeGenerators;
        }

        /// <summary>
        /// In case of G code format, the number of code lines which were executed, or the index of the next point that will be processed, in case of sps3d or whitehouse\tcfile formats
        /// </summary>
        /// <value>In case of G code format, the number of code lines which were executed, or the index of the next point that will be processed, in case of sps3d or whitehouse\tcfile formats</value>
        [DataMember(Name = "ExecutionLineNumber", EmitDefaultValue = true)]
        public int ExecutionLineNumber { get; set; }

        /// <summary>
        /// In case of G code format, the total number of code lines, or the number of points used to describe the profile till that index, in case of sps3d or whitehouse\tcfile formats
        /// </summary>
        /// <value>In case of G code format, the total number of code lines, or the number of points used to describe the profile till that index, in case of sps3d or whitehouse\tcfile formats</value>
        [DataMember(Name = "TotalLinesNumber", EmitDefaultValue = true)]
        public int TotalLinesNumber { get; set; }

        /// <summary>
        /// The progress percentage (is calculated based on the 2 parameters from above)
        /// </summary>
        /// <value>The progress percentage (is calculated based on the 2 parameters from above)</value>
        [DataMember(Name = "ProgressPercentage", EmitDefaultValue = true)]
        public int ProgressPercentage { get; set; }

        /// <summary>
        /// The remaining time [seconds]
        /// </summary>
        /// <value>The remaining time [seconds]</value>
        [DataMember(Name = "RemainingTime", EmitDefaultValue = true)]
        public int RemainingTime { get; set; }

        /// <summary>
        /// The program id
        /// </summary>
        /// <value>The program id</value>
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public int Id { get; set; }

        /// <summary>
        /// The program name (or abbreviated path)
        /// </summary>
        /// <value>The program name (or abbreviated path)</value>
        [DataMember(Name = "Name", EmitDefaultValue = true)]
        public string Name { get; set; }

        /// <summary>
        /// Number of tools used by this program
        /// </summary>
        /// <value>Number of tools used by this program</value>
        [DataMember(Name = "NumberOfTools", EmitDefaultValue = true)]
        public int NumberOfTools { get; set; }

        /// <summary>
        /// 0&#x3D;G_Code, 1&#x3D;Sps3D, 2&#x3D;WhiteHouse, 3&#x3D;Wzr
        /// </summary>
        /// <value>0&#x3D;G_Code, 1&#x3D;Sps3D, 2&#x3D;WhiteHouse, 3&#x3D;Wzr</value>
        [DataMember(Name = "ProfileType", EmitDefaultValue = true)]
        public int ProfileType { get; set; }

        /// <summary>
        /// Format in which the Edit program form should be suggested: \&quot;Sps3D\&quot;, \&quot;Whitehouse\&quot;, \&quot;Wzr\&quot;, \&quot;Gcode\&quot;, \&quot;Heider3d\&quot;
        /// </summary>
        /// <value>Format in which the Edit program form should be suggested: \&quot;Sps3D\&quot;, \&quot;Whitehouse\&quot;, \&quot;Wzr\&quot;, \&quot;Gcode\&quot;, \&quot;Heider3d\&quot;</value>
        [DataMember(Name = "SuggestedCodeFormat", EmitDefaultValue = true)]
        public string SuggestedCodeFormat { get; set; }

        /// <summary>
        /// Gets or Sets CodeGenerators
        /// </summary>
        [DataMember(Name = "CodeGenerators", EmitDefaultValue = true)]
        public ProgramCodeInfoCodeGenerators CodeGenerators { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ProgramCodeInfo {\n");
            sb.Append("  ExecutionLineNumber: ").Append(ExecutionLineNumber).Append("\n");
            sb.Append("  TotalLinesNumber: ").Append(TotalLinesNumber).Append("\n");
            sb.Append("  ProgressPercentage: ").Append(ProgressPercentage).Append("\n");
            sb.Append("  RemainingTime: ").Append(RemainingTime).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            // A null Name or SuggestedCodeFormat prints as an empty value after its label, the
            // same as an empty string would.
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  NumberOfTools: ").Append(NumberOfTools).Append("\n");
            sb.Append("  ProfileType: ").Append(ProfileType).Append("\n");
            sb.Append("  SuggestedCodeFormat: ").Append(SuggestedCodeFormat).Append("\n");
            // A null CodeGenerators appends nothing after the label. Otherwise its own ToString
            // text is inserted, which may span several lines.
            sb.Append("  CodeGenerators: ").Append(CodeGenerators).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET reads the DataContract and DataMember attributes, so the JSON keys follow
            // the DataMember names. The output is indented over several lines. The method is
            // virtual, so a derived type may change the JSON it returns.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Anything that is not a ProgramCodeInfo becomes null through the "as" cast, so the
            // typed overload returns false for it. An instance of a derived class passes the cast
            // and is compared on these members only.
            return this.Equals(input as ProgramCodeInfo);
        }

        /// <summary>
        /// Returns true if ProgramCodeInfo instances are equal
        /// </summary>
        /// <param name="input">Instance of ProgramCodeInfo to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProgramCodeInfo input)
        {
            // Comparing against null returns false rather than throwing, so x.Equals(null) is
            // always false.
            if (input == null)
                return false;

            // Two instances are equal only when all ten members match. Two null strings or two
            // null CodeGenerators count as equal. Strings compare by ordinal value. CodeGenerators
            // compares through its own Equals. Any member added to this check must also be added
            // to GetHashCode, or equal objects could hash differently.
            return
                (
                    this.ExecutionLineNumber == input.ExecutionLineNumber ||
                    this.ExecutionLineNumber.Equals(input.ExecutionLineNumber)
                ) &&
                (
                    this.TotalLinesNumber == input.TotalLinesNumber ||
                    this.TotalLinesNumber.Equals(input.TotalLinesNumber)
                ) &&
                (
                    this.ProgressPercentage == input.ProgressPercentage ||
                    this.ProgressPercentage.Equals(input.ProgressPercentage)
                ) &&
                (
                    this.RemainingTime == input.RemainingTime ||
                    this.RemainingTime.Equals(input.RemainingTime)
                ) &&
                (
                    this.Id == input.Id ||
                    this.Id.Equals(input.Id)
                ) &&
                (
                    this.Name == input.Name ||
                    (this.Name != null &&
                    this.Name.Equals(input.Name))
                ) &&
                (
                    this.NumberOfTools == input.NumberOfTools ||
                    this.NumberOfTools.Equals(input.NumberOfTools)
                ) &&
                (
                    this.ProfileType == input.ProfileType ||
                    this.ProfileType.Equals(input.ProfileType)
                ) &&
                (
                    this.SuggestedCodeFormat == input.SuggestedCodeFormat ||
                    (this.SuggestedCodeFormat != null &&
                    this.SuggestedCodeFormat.Equals(input.SuggestedCodeFormat))
                ) &&
                (
                    this.CodeGenerators == input.CodeGenerators ||
                    (this.CodeGenerators != null &&
                    this.CodeGenerators.Equals(input.CodeGenerators))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Unchecked keeps the repeated multiplication by 59 wrapping around. In a build with
            // overflow checking on, it would otherwise throw OverflowException after a few
            // members.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41 and, for each member, multiplies by 59 and adds that
                // member's hash. For example, with ExecutionLineNumber 5 the first step gives 41 *
                // 59 + 5 = 2424. An int's hash is its own value, so a zero member still shifts the
                // running value by one multiplication.
                int hashCode = 41;
                    hashCode = hashCode * 59 + this.ExecutionLineNumber.GetHashCode();
                    hashCode = hashCode * 59 + this.TotalLinesNumber.GetHashCode();
                    hashCode = hashCode * 59 + this.ProgressPercentage.GetHashCode();
                    hashCode = hashCode * 59 + this.RemainingTime.GetHashCode();
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                // A null reference member is skipped rather than mixed in as zero. Equal objects
                // still hash alike, because Equals only matches null to null.
                if (this.Name != null)
                    hashCode = hashCode * 59 + this.Name.GetHashCode();
                    hashCode = hashCode * 59 + this.NumberOfTools.GetHashCode();
                    hashCode = hashCode * 59 + this.ProfileType.GetHashCode();
                if (this.SuggestedCodeFormat != null)
                    hashCode = hashCode * 59 + this.SuggestedCodeFormat.GetHashCode();
                if (this.CodeGenerators != null)
                    hashCode = hashCode * 59 + this.CodeGenerators.GetHashCode();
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
            // No rules are checked, so validation reports no errors for any combination of member
            // values.
            yield break;
        }
    }
}
