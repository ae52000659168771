using System.ComponentModel;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading
{
    /// <summary>
    /// Parameter used to store the value to be used in an operation involving numbers.
    /// </summary>
    public record DataBaseNumericParameterDto : DataBaseParameterDto
    {
        /// <summary>
        /// A non-nullable double, so a missing value reads as 0 rather than null and cannot be told
        /// apart from an explicit zero.
        /// </summary>
        [Description("Value.")]
        public double Value { get; set; }
    }
}
