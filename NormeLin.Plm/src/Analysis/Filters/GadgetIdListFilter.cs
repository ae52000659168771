/*
 * Keeps a sorted, duplicate-free set of integer ids and writes it as comma-separated text, reading
 * it back from the same form.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Analysis.Filters
{
    public class GadgetIdListFilter : SortedSet<int>, IGadgetFilterBase
    {
        GadgetFilterType IGadgetFilterBase.Type => GadgetFilterType.IdList;

        public GadgetIdListFilter()
        {
        }

        /// <summary>
        /// Values come out in ascending order with no repeats: adding 5, 2 and 5 gives "2,5"; an
        /// empty set gives an empty string, which DeserialiseValue reads back as an empty set.
        /// </summary>
        public String GetFilterString()
        {
            String tmp = String.Empty;
            foreach (Int32 val in this)
            {
                if (tmp != String.Empty)
                {
                    tmp += ",";
                }
                tmp += val.ToString();
            }
            return tmp;
        }

        public String SerializeValue()
        {
            return this.GetFilterString();
        }

        public void DeserialiseValue(String value)
        {
            // Clearing first makes the set hold only the ids from this text.
            Clear();
            if (value.Length == 0)
            {
                return;
            }
            // An empty string leaves the set empty, and each unreadable entry becomes -1;
            // the set keeps one -1 however many there are.
            String[] arr = value.Split(new char[] { ',' });
            for (Int32 i = 0; i < arr.Length; i++)
            {
                String strVal = arr[i];
                Add(strVal.ToInt32(-1));
            }
        }
    }
}
