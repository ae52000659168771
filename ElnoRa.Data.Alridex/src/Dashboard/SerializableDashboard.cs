/*
 * Serializable data holders: a gadget keeps a selected group id and a list of filters, each filter
 * being three strings.
 */
using System.Collections.Generic;
namespace ElnoRa.Data.Alridex.Dashboard
{

    [System.Serializable()]
    public class SerializableGadget
    {
        public int SelectedGroupById;
        public List<Filter> Filters { get; set; }
        /// <summary>
        /// Starts Filters as an empty list, so a new gadget has no filters rather than null.
        /// </summary>
        public SerializableGadget() { Filters = new List<Filter>(); }
    }
    [System.Serializable()]
    public class Filter
    {
        public string GflId { get; set; }
        public string GflTyp { get; set; }
        public string CriteriaValue { get; set; }
        public Filter() { }
    }
}
