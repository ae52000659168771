using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options
{
    /// <summary>
    /// Double options.
    /// </summary>
    public record DoubleParameterOptionsDto : ParameterOptionsDto
    {
        /// <summary>
        /// Minimum value for a numerical parameter.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [Description("Minimum value.")]
        public double? MinimumValue { get; set; }

        /// <summary>
        /// Maximum value for a numerical parameter.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [Description("Maximum value.")]
        public double? MaximumValue { get; set; }

        /// <summary>
        /// Type of the double parameter (e.g. number, currency, etc.).
        /// </summary>
        [Required]
        [Description("Type of the double parameter.")]
        public ParameterDoubleTypeDto DoubleType { get; set; }
    }
}
