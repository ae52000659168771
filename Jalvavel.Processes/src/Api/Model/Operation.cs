/*
 * Holds one tracked operation: the work done on a project and drawing, the employee and
 * workstation involved, phase and job, timing and validation state, plus the operation type fields
 * it inherits from OperationType. Start and end times are kept as DateTime values but serialized
 * as tick counts through StartDateTimeTicks and EndDateTimeTicks. DateTime.MinValue, tick 0, marks
 * a time as absent. The HasValue checks and IsInCheckingProgress read that state.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Api.Model.Interfaces;

namespace Jalvavel.Processes.Api.Model
{

    [Description("Operation")]
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Operation : OperationType
    {
        /// <summary>
        /// Declares its own Id under the serialized name OperationId, which hides the inherited
        /// OperationType Id; the type's id is also carried separately in OperationTypeId.
        /// </summary>
        [DataMember(Name = "OperationId")]
        [JsonProperty("OperationId")]
        [Description("Operation Id")]
        public int Id { get; set; }

        [DataMember]
        [Description("Operation type Id")]
        public int OperationTypeId { get; set; }

        [DataMember(Name = "ComId")]
        [JsonProperty("ComId")]
        [Description("Project Id")]
        public int? ProjectId { get; set; }

        [DataMember(Name = "ComName")]
        [JsonProperty("ComName")]
        [Description("Project name")]
        public string ProjectName { get; set; }

        [DataMember(Name = "DwgId")]
        [JsonProperty("DwgId")]
        [Description("Drawing Id")]
        public int? DrawingId { get; set; }

        [DataMember(Name = "DwgName")]
        [JsonProperty("DwgName")]
        [Description("Drawing name")]
        public string DrawingName { get; set; }

        [DataMember]
        [Description("Employee Id")]
        public int? EmployeeId { get; set; }

        [DataMember]
        [Description("Employee name")]
        public string EmployeeName { get; set; }

        [DataMember]
        [Description("Workstation Id")]
        public int? WorkstationId { get; set; }

        [DataMember]
        [Description("Workstation name")]
        public string WorkstationName { get; set; }

        [DataMember]
        [Description("Company name")]
        public string CompanyName { get; set; }

        [DataMember]
        [Description("Start DateTime")]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        [Description("End DateTime")]
        public DateTime? EndDateTime { get; set; }

        [DataMember]
        [Description("Duration")]
        public int Duration { get; set; }

        [DataMember(Name = "OperationValid")]
        [JsonProperty("OperationValid")]
        [Description("Indicates if operation is validated or not")]
        public bool Validated { get; set; }

        [Description("Checking state")]
        public CheckingState CheckingState { get; set; }

        [DataMember(Name = "DateStart")]
        [JsonProperty("DateStart")]
        [Description("DateTime when operation starts.")]
        public long StartDateTimeTicks
        {
            get
            {
                // An unset StartDateTime is default(DateTime), DateTime.MinValue, so this returns
                // 0.
                return StartDateTime.Ticks;
            }
            set
            {
                // StartDateTime is non-nullable, so the converted result is unwrapped with .Value,
                // and DateTime.MinValue is passed as the second argument.
                this.StartDateTime = DateTimeFunctions.TicksToDateTime(value, DateTime.MinValue).Value;
            }
        }

        [DataMember(Name = "DateEnd")]
        [JsonProperty("DateEnd")]
        [Description("DateTime when operation ends.")]
        public long EndDateTimeTicks
        {
            get
            {
                // When there is no end time, this writes DateTime.MinValue ticks (0) rather than
                // omitting the value, so readers see 0 for an operation still running.
                return EndDateTimeHasValue() ? EndDateTime.Value.Ticks : DateTime.MinValue.Ticks;
            }
            set
            {
                // Unlike the start setter, this passes null as the second argument and keeps the
                // nullable result, so EndDateTime may end up null.
                this.EndDateTime = DateTimeFunctions.TicksToDateTime(value, null);
            }
        }

        public bool EndDateTimeHasValue()
        {
            // Only a converted value strictly later than DateTime.MinValue counts, so an end set
            // to MinValue is treated as no end.
            return EndDateTime.ToDateTime(true) > DateTime.MinValue;
        }

        public bool IsInCheckingProgress()
        {
            // All four conditions must hold. For example, Id 0 (not yet stored) returns false
            // whatever the other fields are, and so does any operation that has an end time.
            if (Id > 0 && !Validated && !this.EndDateTimeHasValue() && CheckingState != CheckingState.None)
                return true;
            return false;
        }

        [DataMember]
        public bool HasOtherTrackingInProgress { get; set; }

        public bool StartDateTimeHasValue()
        {
            return StartDateTime.ToDateTime(true) > DateTime.MinValue;
        }

        [DataMember(Name = "PhaseId")]
        [Description("Phase Id")]
        public int? PhaseId { get; set; }
        [DataMember(Name = "PhaseName")]
        [Description("Phase name")]
        public string PhaseName { get; set; }

        [DataMember(Name = "JobId")]
        [Description("Job Id")]
        public int? JobId { get; set; }
        [DataMember(Name = "JobName")]
        [Description("Job name")]
        public string JobName { get; set; }
    }
}
