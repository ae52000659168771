using System.ComponentModel;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading
{
    /// <summary>
    /// Parameter used to store the value to be used in an operation involving texts.
    /// </summary>
    public record DataBaseTextParameterDto : DataBaseParameterDto
    {
        /// <summary>
        /// Starts as an empty string instead of null, so callers can read it without a null check
        /// when no text was sent.
        /// </summary>
        [Description("Value.")]
        public string Value { get; set; } = string.Empty;
    }
}
