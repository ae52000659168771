using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options
{
    /// <summary>
    /// Options for the folder parameter.
    /// </summary>
    public record FolderParameterOptionsDto : ParameterOptionsDto
    {
        /// <summary>
        /// Maximum allowed length for the folder path.
        /// </summary>
        [Required]
        [Description("Maximum length.")]
        public int MaxLength { get; set; } = 250;
    }
}
