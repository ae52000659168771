/*
 * Six double values for a part's placement, mapped to JSON by Newtonsoft.Json under the property
 * names as written.
 */
using Newtonsoft.Json;

namespace Jalvavel.Interfaces.Ralnenex.Models
{
	/// <summary>
	/// Positioning attributes of a part.
	/// </summary>
	public class PartPositioningAttributes
	{
		/// <summary>
		/// Populate writes each value even when it is 0 and sets 0 for a key missing from the JSON.
		/// Ignore on nulls skips a JSON null, so the value stays 0. All six properties use these
		/// settings.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
		public double x { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
		public double y { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
		public double z { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
		public double horizontalRotation { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
		public double inclination { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
		public double axisRotation { get; set; }
	}
}
