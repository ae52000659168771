using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>Models plants' handling configuration.</summary>
    public class PlantHandlingConfiguration
    {
        /// <summary>
        /// This key is shared by the constructor parameter and the property, so reading and writing
        /// use the same JSON name.
        /// </summary>
        internal const string s_elementsJsonProperty = "elements";

        /// <summary>
        /// This key is shared by the constructor parameter and the property, so hosts are read and
        /// written under one name.
        /// </summary>
        internal const string s_hostsJsonProperty = "hosts";

        /// <summary>Initializes a new instance of the <see cref="PlantHandlingConfiguration" /> class.</summary>
        public PlantHandlingConfiguration()
        { }

        /// <summary>Initializes a new instance of the <see cref="PlantHandlingConfiguration" /> class.</summary>
        /// <param name="handlingElements">
        ///  The handling elements configurations,
        ///  key is: fixture name
        /// </param>
        /// <param name="handlingHosts">
        ///  The handling hosts configurations,
        ///  key is: host name
        /// </param>
        [JsonConstructor]
        public PlantHandlingConfiguration(
            [JsonProperty(s_elementsJsonProperty)] Dictionary<string, HandlingElementConfiguration> handlingElements,
            [JsonProperty(s_hostsJsonProperty)] Dictionary<string, HandlingHostConfiguration> handlingHosts)
        {
            // The dictionaries are stored as passed. If a key is missing from the JSON, its
            // property stays null.
            HandlingElements = handlingElements;
            Hosts = handlingHosts;
        }

        /// <summary>Gets the handling hosts configurations, key is host name.</summary>
        /// <value>The handling hosts configurations.</value>
        [JsonProperty(s_hostsJsonProperty)]
        public Dictionary<string, HandlingHostConfiguration> Hosts { get; set; }

        /// <summary>Gets the handling elements configurations, key is: fixture name.</summary>
        /// <value>The handling elements configurations.</value>
        [JsonProperty(s_elementsJsonProperty)]
        public Dictionary<string, HandlingElementConfiguration> HandlingElements { get; set; }

        /// <summary>Gets the local handling elements configurations, key is: fixture name.</summary>
        /// <value>The local handling elements configurations.</value>
        public Dictionary<string, HandlingElementConfiguration> LocalHandlingElements { get; set; }

        /// <summary>Assigns the previous indexes.</summary>
        public void AssignPreviousIndexes()
        {
            // LocalHandlingElements is not filled from JSON and must be assigned before this call.
            // Each element that names a next index makes the element at that index point back to
            // it. For example, the chain 1 -> 2 -> 3 gives 2 a previous of 1 and 3 a previous of
            // 2.
            foreach (var item in this.LocalHandlingElements)
            {
                // An element with no next index links nothing. Its own previous is set only if
                // another element points to it.
                if (item.Value.IndHdlNext != null)
                {
                    foreach (var item2 in this.LocalHandlingElements)
                    {
                        // IndHdlNext is non-null here, so an element whose IndHdl is null never
                        // matches. If several elements share the target index, all of them get the
                        // same previous. If several elements point to one target, the last one
                        // visited sets it.
                        if (item2.Value.IndHdl == item.Value.IndHdlNext)
                        {
                            item2.Value.IndHdlPrev = item.Value.IndHdl;
                        }
                    }
                }
            }
        }
    }
}
