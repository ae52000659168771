/*
 * Holds one dimension value and a flag marking it as a parameter of an automatic profile; the
 * defaults are 0 and false.
 */
using NormeLin.Profiles;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Profiles.Dto
{
    public record ProfileDimValueDto
    {
        [Description("Value"), Required]
        public double Value { get; set; }

        /// <summary>
        /// When serializing, Auto is left out while it is false, its default, so only true appears
        /// in the output.
        /// </summary>
        [Description("Define if the value is a parameter value for automatic profile"), Required, JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool Auto { get; set; }

        public ProfileDimValueDto() : this(0, false)
        {
            // Nothing to do
        }

        public ProfileDimValueDto(double Value, bool Auto)
        {
            this.Value = Value;
            this.Auto = Auto;
        }

        /// <summary>
        /// A record without positional parameters gets no generated Deconstruct, so this method is
        /// what allows var (value, auto) = dimValue.
        /// </summary>
        public void Deconstruct(out double Value, out bool Auto)
        {
            Value = this.Value;
            Auto = this.Auto;
        }
    }
}
