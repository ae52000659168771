using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options
{
    /// <summary>
    /// Choice list value.
    /// </summary>
    public record ChoiceListValueDto([property: Required][property: Description("Key (value to be stored)")] int Key, [property: Required][property: Description("Value (display text)")] string Value)
    {
        /// <summary>
        /// Creates an empty value.
        /// </summary>
        public ChoiceListValueDto() : this(-1, string.Empty) { }
    }
}
