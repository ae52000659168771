using System.ComponentModel;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading
{
    /// <summary>
    /// Parameter used to store the value to be used in an operation involving XML values.
    /// </summary>
    public record DataBaseXmlParameterDto : DataBaseParameterDto
    {
        /// <summary>
        /// Held as plain text; it starts empty rather than null, and nothing here checks that it is
        /// well-formed XML.
        /// </summary>
        [Description("Value.")]
        public string Value { get; set; } = string.Empty;
    }
}
