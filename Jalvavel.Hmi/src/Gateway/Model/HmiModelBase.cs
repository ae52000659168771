using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Hmi Model Base,. All models should inherit from this one.
    /// </summary>
    public class HmiModelBase : IValidatableObject
    {
        /// <summary>
        /// Returns the JSON string presentation of the object.
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Serialized with default settings, so property names follow the JSON attributes or
            // the member names, not camelCase.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Default Validate reports no validation errors
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>IEnumerable of ValidationResult</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Reports no errors; subclasses cannot override this because it is not virtual.
            yield break;
        }
    }
}
