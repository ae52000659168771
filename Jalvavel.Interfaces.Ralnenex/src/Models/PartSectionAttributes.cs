/*
 * Describes a part's section as string and double values for JSON via Newtonsoft.Json; each value
 * is written only when it differs from its default.
 */
using Newtonsoft.Json;

namespace Jalvavel.Interfaces.Ralnenex.Models
{
	/// <summary>
	/// Section attributes of a part.
	/// </summary>
	public class PartSectionAttributes
	{
		/// <summary>
		/// Ignore leaves out a null string or a 0 number when serialising. For example, a section
		/// with only type set and a width of 40 produces just the type and width keys. On reading,
		/// absent keys leave null or 0.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public string type { get; set; }

		/// <summary>
		/// After a round trip, a width of 0 cannot be told apart from a width that was never set.
		/// </summary>
		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double width { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double height { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double side { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double edgesRadius { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double internalEdgeRadius { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double externalEdgeRadius { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double wingsInternalEdgeRadius { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public double thickness { get; set; }

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public string mirror { get; set; }
	}
}
