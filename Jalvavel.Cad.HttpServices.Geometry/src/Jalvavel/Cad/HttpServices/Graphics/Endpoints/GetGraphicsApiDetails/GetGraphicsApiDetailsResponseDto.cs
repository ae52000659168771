/*
 * Holds the renderer details for the query result as four mutable strings: API, name, version and
 * vendor, each with a Description attribute. As a record, it gets value equality across its four
 * backing fields.
 */
using System.ComponentModel;

namespace Jalvavel.Cad.HttpServices.Graphics.Endpoints.GetGraphicsApiDetails
{
    public sealed record GetGraphicsApiDetailsResponseDto
    {
        /// <summary>
        /// The arguments are stored as given, and null is not rejected here.
        /// </summary>
        public GetGraphicsApiDetailsResponseDto(string Api, string Name, string Version, string Vendor)
        {
            this.api = Api;
            this.name = Name;
            this.version = Version;
            this.vendor = Vendor;
        }

        /// <summary>
        /// Delegates with empty strings, so a default instance starts with every field set and none
        /// of them null.
        /// </summary>
        public GetGraphicsApiDetailsResponseDto() : this(string.Empty, string.Empty, string.Empty, string.Empty) { }

        string api;
        [Description("Graphics renderer API")]
        public string Api
        {
            get => api;
            set => api = value;
        }

        string name;
        [Description("Graphics renderer name")]
        public string Name
        {
            get => name;
            set => name = value;
        }

        string version;
        [Description("Graphics renderer version")]
        public string Version
        {
            get => version;
            set => version = value;
        }

        string vendor;
        [Description("Graphics renderer vendor")]
        public string Vendor
        {
            get => vendor;
            set => vendor = value;
        }
    }
}
