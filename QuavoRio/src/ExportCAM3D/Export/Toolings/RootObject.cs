/*
 * Top-level object that Newtonsoft.Json maps to a document with Bolts and BoltAssemblies arrays,
 * one element per Bolt or BoltAssembly.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace QuavoRio.ExportCAM3D.Export.Toolings
{
    public class RootObject
    {
        /// <summary>
        /// Both lists start null, so a missing JSON key leaves the property null.
        /// </summary>
        private List<BoltAssembly> boltAssemblies;

        private List<Bolt> bolts;

        /// <summary>
        /// JsonProperty fixes the JSON key, independent of the property name.
        /// </summary>
        [JsonProperty("BoltAssemblies")]
        public List<BoltAssembly> BoltAssemblies
        {
            get
            {
                return this.boltAssemblies;
            }
            set
            {
                this.boltAssemblies = value;
            }
        }

        [JsonProperty("Bolts")]
        public List<Bolt> Bolts
        {
            get
            {
                return this.bolts;
            }
            set
            {
                this.bolts = value;
            }
        }
    }
}
