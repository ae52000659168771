using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options
{
    /// <summary>
    /// Options for the file parameter.
    /// </summary>
    public record FileParameterOptionsDto : ParameterOptionsDto
    {
        /// <summary>
        /// Maximum allowed length for the file name.
        /// </summary>
        [Required]
        [Description("Maximum length.")]
        public int MaxLength { get; set; } = 250;

        /// <summary>
        /// File filter.
        /// </summary>
        [Required]
        [Description("File filter (e.g. *.txt, *.csv, etc.). The filter is used to specify the types of files that can be selected in the file dialog. The filter is a string that contains one or more filter patterns separated by semicolons. Each filter pattern consists of a description and a filter string separated by a vertical bar (|). For example: \"Text files (*.txt)|*.txt|CSV files (*.csv)|*.csv|All files (*.*)|*.*\". The first part of each filter pattern is the description that is displayed in the file dialog, and the second part is the filter string that is used to filter the files in the file dialog.")]
        public string Filter { get; set; } = string.Empty;
    }
}
