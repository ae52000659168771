using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options
{
    /// <summary>
    /// Choice list options.
    /// </summary>
    public record ChoiceListParameterOptionsDto : ParameterOptionsDto
    {
        /// <summary>
        /// Allow multiple selection.
        /// </summary>
        [Required]
        [Description("User can select multiple values.")]
        public bool Multiple { get; set; }

        /// <summary>
        /// List values need translation.
        /// </summary>
        [Required]
        [Description("List values need translation.")]
        public bool NeedTranslation { get; set; }

        /// <summary>
        /// List of available values.
        /// </summary>
        [Required]
        [Description("List of available values.")]
        public List<ChoiceListValueDto> AvailableValues { get; set; } = [];
    }
}
