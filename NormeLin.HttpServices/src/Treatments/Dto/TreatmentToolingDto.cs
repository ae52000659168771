/*
 * Carries the link between one treatment and one tooling, with creation and modification dates and
 * user ids, and optionally the expanded tooling record. Every property is settable and labelled
 * through a Description attribute.
 */
using NormeLin.HttpServices.Toolings.Dto;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Treatments.Dto
{
    public record TreatmentToolingDto
    {
        /// <summary>
        /// Copies each argument to its matching property without validation.
        /// </summary>
        public TreatmentToolingDto(int TreatmentId, 
            int ToolingId, 
            DateTime CreationDate, 
            DateTime ModificationDate, 
            int CreationUserId, 
            int ModificationUserId, 
            ToolingDto? Tooling)
        {
            this.TreatmentId = TreatmentId;
            this.ToolingId = ToolingId;
            this.CreationDate = CreationDate;
            this.ModificationDate = ModificationDate;
            this.CreationUserId = CreationUserId;
            this.ModificationUserId = ModificationUserId;
            this.Tooling = Tooling;

        }

        /// <summary>
        /// Sets both ids and both user ids to -1, both dates to the current local time, and Tooling
        /// to null.
        /// </summary>
        public TreatmentToolingDto() : this(-1, -1, DateTime.Now, DateTime.Now, -1, -1, null)
        {
        }

        [Description("Treatment Id")]
        public int TreatmentId { get; set; }

        [Description("Tooling Id")]
        public int ToolingId { get; set; }

        [Description("Creation date")]
        public DateTime CreationDate { get; set; }

        [Description("Modification date")]
        public DateTime ModificationDate { get; set; }


        [Description("Id of creation user")]
        public int CreationUserId { get; set; }

        [Description("Id of modification user")]
        public int ModificationUserId { get; set; }

        [Description("Tooling (when expanded)")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public ToolingDto? Tooling { get; set; }


    }
}
