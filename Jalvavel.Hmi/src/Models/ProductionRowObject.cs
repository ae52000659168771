using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Jalvavel.Hmi.Models
{
    /// <summary>
    /// Encapsulates a row object containing the path of a program and the list of manufacturing tasks assigned to it
    /// </summary>
    public class ProductionRowObject
    {
        /// <summary>
        /// Returns or sets the path of the program.
        /// This is usually the same the program name.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ProgramName { get; set; }

        /// <summary>
        /// Returns or sets how many programs will be manufactured.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(-1)]
        public int ScheduledQuantity { get; set; } = -1;

        /// <summary>
        /// Returns or sets the starting date an time of programmed pieces.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime Date { get; set; }

        /// <summary>
        /// Returns or sets the machine base station number.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(-1)]
        public int Station { get; set; } = -1;
    }
}
