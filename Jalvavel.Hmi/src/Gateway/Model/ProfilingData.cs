using Newtonsoft.Json;
using Jalvavel.Hmi.Gateway.Api.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Jalvavel.Hmi.Gateway.Model {
    /// <summary>
    /// Metadata for profiling call
    /// </summary>
    [DataContract(Name = "ProfilingData")]
    public class ProfilingData : IEquatable<ProfilingData>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfilingData" /> class.
        /// </summary>
        /// <param name="productionRowId">Actual ProductionRowID</param>
        /// <param name="programId">Actual ProgramID</param>
        /// <param name="programName">Actual ProgramName</param>
        /// <param name="pieceId">Actual PieceID</param>
        /// <param name="contract">Contract</param>
        /// <param name="project">Project</param>
        /// <param name="drawing">Drawing</param>
        /// <param name="assembly">Assembly</param>
        /// <param name="part">Part</param>
        /// <param name="data">Contains complex data about external string</param>
        public ProfilingData(decimal productionRowId = 0m, decimal programId = 0m, string programName = null, decimal pieceId = 0m, string contract = null, string project = null, string drawing = null, string assembly = null, string part = null, string data = null) {
            // Every argument has a default, so new ProfilingData() yields zero IDs and null
            // strings. WorkingArea, PlateXPosition, RunOffSkip and PointProbeEnable are not set
            // here. They keep their type defaults until assigned.
            this.ProductionRowId = productionRowId;
            this.ProgramId = programId;
            this.ProgramName = programName;
            this.PieceId = pieceId;
            this.Contract = contract;
            this.Project = project;
            this.Drawing = drawing;
            this.Assembly = assembly;
            this.Part = part;
            this.Data = data;
        }

        /// <summary>
        /// Actual ProductionRowID
        /// </summary>
        /// <value>Actual ProductionRowID</value>
        [DataMember(Name = "ProductionRowId", EmitDefaultValue = true)]
        public decimal ProductionRowId { get; set; }

        /// <summary>
        /// Actual ProgramID
        /// </summary>
        /// <value>Actual ProgramID</value>
        [DataMember(Name = "ProgramId", EmitDefaultValue = true)]
        public decimal ProgramId { get; set; }

        /// <summary>
        /// Actual ProgramName
        /// </summary>
        /// <value>Actual ProgramName</value>
        [DataMember(Name = "ProgramName", EmitDefaultValue = true)]
        public string ProgramName { get; set; }

        /// <summary>
        /// Actual PieceID
        /// </summary>
        /// <value>Actual PieceID</value>
        [DataMember(Name = "PieceId", EmitDefaultValue = true)]
        public decimal PieceId { get; set; }

        /// <summary>
        /// Contract
        /// </summary>
        /// <value>Contract</value>
        [DataMember(Name = "Contract", EmitDefaultValue = true)]
        public string Contract { get; set; }

        /// <summary>
        /// Project
        /// </summary>
        /// <value>Project</value>
        [DataMember(Name = "Project", EmitDefaultValue = true)]
        public string Project { get; set; }

        /// <summary>
        /// Drawing
        /// </summary>
        /// <value>Drawing</value>
        [DataMember(Name = "Drawing", EmitDefaultValue = true)]
        public string Drawing { get; set; }

        /// <summary>
        /// Assembly
        /// </summary>
        /// <value>Assembly</value>
        [DataMember(Name = "Assembly", EmitDefaultValue = true)]
        public string Assembly { get; set; }

        /// <summary>
        /// Part
        /// </summary>
        /// <value>Part</value>
        [DataMember(Name = "Part", EmitDefaultValue = true)]
        public string Part { get; set; }

        /// <summary>
        /// Gets or Sets WorkingArea
        /// </summary>
        /// <value>Gets or Sets WorkingArea</value>
        [JsonProperty("WorkingArea")]
        public WorkingAreaEnum WorkingArea { get; set; }

        /// <summary>
        /// Gets or Sets PlateXPosition
        /// </summary>
        /// <value>Gets or Sets PlateXPosition</value>
        [JsonProperty("PlateXPosition")]
        public float PlateXPosition { get; set; }

        /// <summary>
        /// Gets or Sets RunOffSkip
        /// </summary>
        /// <value>Gets or Sets RunOffSkip</value>
        [JsonProperty("RunOffSkip")]
        public bool RunOffSkip { get; set; }

        /// <summary>
        /// Gets or Sets PointProbeEnable
        /// </summary>
        /// <value>Gets or Sets PointProbeEnable</value>
        [JsonProperty("PointProbeEnable")]
        public bool PointProbeEnable { get; set; }

        /// <summary>
        /// Contains complex data about external string
        /// </summary>
        /// <value>Contains complex data about external string</value>
        [DataMember(Name = "Data", EmitDefaultValue = true)]
        public string Data { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            // Each line is indented two spaces and ends with "\n" on every platform. Null strings
            // print as empty text after the label.
            var sb = new StringBuilder();
            sb.Append("class ProfilingData {\n");
            sb.Append("  ProductionRowId: ").Append(ProductionRowId).Append("\n");
            sb.Append("  ProgramId: ").Append(ProgramId).Append("\n");
            sb.Append("  ProgramName: ").Append(ProgramName).Append("\n");
            sb.Append("  PieceId: ").Append(PieceId).Append("\n");
            sb.Append("  Contract: ").Append(Contract).Append("\n");
            sb.Append("  Project: ").Append(Project).Append("\n");
            sb.Append("  Drawing: ").Append(Drawing).Append("\n");
            sb.Append("  Assembly: ").Append(Assembly).Append("\n");
            sb.Append("  Part: ").Append(Part).Append("\n");
            sb.Append("  Data: ").Append(Data).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // Because the class carries [DataContract], Newtonsoft serializes only members marked
            // [DataMember] or [JsonProperty]. JSON keys come from those attributes, not from the
            // property names. Indented output is for readability, and a compact payload would need
            // Formatting.None.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            // Any object that is not a ProfilingData becomes null here, so the comparison returns
            // false instead of throwing.
            return this.Equals(input as ProfilingData);
        }

        /// <summary>
        /// Returns true if ProfilingData instances are equal
        /// </summary>
        /// <param name="input">Instance of ProfilingData to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProfilingData input) {
            // A null argument is never equal, which keeps x.Equals(null) false for every instance.
            if (input == null)
                return false;

            // Strings compare ordinally and case-sensitively. Two nulls match through the ==
            // branch, and a null on only one side never matches. Decimals compare by value, not
            // scale, so 1.0m equals 1.00m.
            return
                (
                    this.ProductionRowId == input.ProductionRowId ||
                    this.ProductionRowId.Equals(input.ProductionRowId)
                ) &&
                (
                    this.ProgramId == input.ProgramId ||
                    this.ProgramId.Equals(input.ProgramId)
                ) &&
                (
                    this.ProgramName == input.ProgramName ||
                    (this.ProgramName != null &&
                    this.ProgramName.Equals(input.ProgramName))
                ) &&
                (
                    this.PieceId == input.PieceId ||
                    this.PieceId.Equals(input.PieceId)
                ) &&
                (
                    this.Contract == input.Contract ||
                    (this.Contract != null &&
                    this.Contract.Equals(input.Contract))
                ) &&
                (
                    this.Project == input.Project ||
                    (this.Project != null &&
                    this.Project.Equals(input.Project))
                ) &&
                (
                    this.Drawing == input.Drawing ||
                    (this.Drawing != null &&
                    this.Drawing.Equals(input.Drawing))
                ) &&
                (
                    this.Assembly == input.Assembly ||
                    (this.Assembly != null &&
                    this.Assembly.Equals(input.Assembly))
                ) &&
                (
                    this.Part == input.Part ||
                    (this.Part != null &&
                    this.Part.Equals(input.Part))
                ) &&
                (
                    this.WorkingArea == input.WorkingArea ||
                    (this.WorkingArea.Equals(input.WorkingArea))
                ) &&
                (
                    this.PlateXPosition == input.PlateXPosition ||
                    (this.PlateXPosition.Equals(input.PlateXPosition))
                ) &&
                (
                    this.RunOffSkip == input.RunOffSkip ||
                    (this.RunOffSkip.Equals(input.RunOffSkip))
                ) &&
                (
                    this.PointProbeEnable == input.PointProbeEnable ||
                    (this.PointProbeEnable.Equals(input.PointProbeEnable))
                ) &&
                (
                    this.Data == input.Data ||
                    (this.Data != null &&
                    this.Data.Equals(input.Data))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // Each step multiplies by 59 and adds a field hash. The running value wraps past
            // int.MaxValue without throwing, even under a checked build.
            unchecked // Overflow is fine, just wrap
            {
                // Any field added to Equals must also be mixed in here, or equal instances could
                // land in different buckets. Decimal hashing ignores scale, so 1.0m and 1.00m give
                // the same hash, matching Equals.
                int hashCode = 41;
                hashCode = (hashCode * 59) + this.ProductionRowId.GetHashCode();
                hashCode = (hashCode * 59) + this.ProgramId.GetHashCode();
                // A null string adds nothing, so the field is skipped rather than hashed as a
                // constant. Equal instances still hash the same because Equals needs both sides to
                // be null.
                if (this.ProgramName != null)
                    hashCode = (hashCode * 59) + this.ProgramName.GetHashCode();
                hashCode = (hashCode * 59) + this.PieceId.GetHashCode();
                if (this.Contract != null)
                    hashCode = (hashCode * 59) + this.Contract.GetHashCode();
                if (this.Project != null)
                    hashCode = (hashCode * 59) + this.Project.GetHashCode();
                if (this.Drawing != null)
                    hashCode = (hashCode * 59) + this.Drawing.GetHashCode();
                if (this.Assembly != null)
                    hashCode = (hashCode * 59) + this.Assembly.GetHashCode();
                if (this.Part != null)
                    hashCode = (hashCode * 59) + this.Part.GetHashCode();
                hashCode = (hashCode * 59) + this.WorkingArea.GetHashCode();
                hashCode = (hashCode * 59) + this.PlateXPosition.GetHashCode();
                hashCode = (hashCode * 59) + this.RunOffSkip.GetHashCode();
                hashCode = (hashCode * 59) + this.PointProbeEnable.GetHashCode();
                if (this.Data != null)
                    hashCode = (hashCode * 59) + this.Data.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) {
            // No rule is checked, so every instance passes validation, whatever its field values.
            yield break;
        }
    }
}
