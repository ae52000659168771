using System.ComponentModel;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading
{
    /// <summary>
    /// Parameter used to store the value to be used in an operation involving dates.
    /// </summary>
    public record DataBaseDateParameterDto : DataBaseParameterDto
    {
        /// <summary>
        /// Nullable, unlike the numeric value, so a missing date stays null instead of taking
        /// DateTime's default.
        /// </summary>
        [Description("Value.")]
        public DateTime? Value { get; set; }
    }
}
