/*
 * Holds one painting-to-tooling link with its creation and modification audit fields, and carries
 * the linked tooling only when it has been filled in.
 */
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using NormeLin.HttpServices.Toolings.Dto;

namespace NormeLin.HttpServices.Paintings.Dto {
    public record PaintingToolingDto(int PaintingId, int ToolingId, DateTime CreationDate, DateTime ModificationDate,
        int CreationUserId, int ModificationUserId, ToolingDto Tooling) {
        /// <summary>
        /// Parameterless constructor sets both ids and both user ids to -1 and leaves Tooling null;
        /// each date reads DateTime.Now separately, so the two can differ slightly.
        /// </summary>
        public PaintingToolingDto() :
            this(-1, -1, DateTime.Now, DateTime.Now, -1, -1, null) {
        }

        [Description("Painting Id")]
        public int PaintingId { get; set; } = PaintingId;

        [Description("Tooling Id")]
        public int ToolingId { get; set; } = ToolingId;

        [Description("Creation date")]
        public DateTime CreationDate { get; set; } = CreationDate;

        [Description("Modification date")]
        public DateTime ModificationDate { get; set; } = ModificationDate;

        [Description("Id of creation user")]
        public int CreationUserId { get; set; } = CreationUserId;

        [Description("Id of modification user")]
        public int ModificationUserId { get; set; } = ModificationUserId;

        [Description("Tooling (when expanded)")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public ToolingDto Tooling { get; set; } = Tooling;
    }
}
