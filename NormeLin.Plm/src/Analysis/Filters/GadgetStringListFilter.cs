/*
 * Keeps a set of distinct filter strings and turns it into a quoted display list and into a
 * comma-separated stored form. Because it is a SortedSet, Add drops duplicates and enumeration
 * follows the default string comparer, so both outputs list the items in that order.
 */
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Analysis.Filters
{
    public class GadgetStringListFilter : SortedSet<string>, IGadgetFilterBase
    {
        GadgetFilterType IGadgetFilterBase.Type => GadgetFilterType.StringList;

        public GadgetStringListFilter()
        {
        }

        public string GetFilterString()
        {
            string result = string.Empty;

            foreach (string item in this)
            {
                if (item != null)
                {
                    // Items are quoted and joined with " ou ", so A and B give 'A' ou 'B'. Null
                    // items are skipped.
                    if (result != string.Empty)
                        result += " ou ";
                    result += "'" + item.ToString().Trim() + "'";
                }
            }
            return result;
        }

        public string SerializeValue()
        {
            string sout = string.Empty;

            foreach (string item in this)
            {
                if (item != null)
                {
                    if (sout != string.Empty)
                        sout += ",";

                    // An item that contains a comma becomes several items when this text is
                    // deserialised.
                    sout += item.ToString().Trim();
                }
            }
            return sout;
        }

        /// <summary>
        /// An empty string leaves the set empty.
        /// </summary>
        public void DeserialiseValue(string value)
        {
            // Clearing first means the set holds only what is in the given text, which must not be
            // null.
            Clear();
            if (value.Length == 0)
            {
                return;
            }

            // Split always returns at least one element, so the do-while never reads past the
            // array.
            string[] valuesList = value.Split(',');
            int index = 0;
            string valueSplit;

            do
            {
                valueSplit = valuesList[index];
                Add(valueSplit.Trim());
                index++;
            }
            while (index < valuesList.Length);
        }
    }
}
