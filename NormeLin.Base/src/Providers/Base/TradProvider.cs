/*
 * Looks up translated strings through Trad_Factory, keyed by language number and translation key.
 * One overload translates a set of keys into one language, choosing between one query per key and
 * loading the whole language table. The other gathers the distinct translations of one key across
 * the Langue values.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Base;
using NormeLin.Base.Trad;
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace NormeLin.Base.Providers.Base
{
    public class TradProvider : ProviderBase, ITradProvider
    {
        public TradProvider(IDbParams dbParams) : base(dbParams)
        {

        }
        public List<String> GetTradList(int langNumber, HashSet<string> tradKeys)
        {
            // The result starts as a copy of the keys, and each slot is overwritten in place, so
            // translations follow the set's enumeration order.
            List<string> tradList = new List<string>(tradKeys);

            // number of Keys to fetch
            if (tradKeys.Count < 30)
            {
                // Below 30 keys, each key gets its own query; for example, 5 keys make 5 calls
                // instead of loading every row for the language.
                for (int i = 0; i < tradList.Count; i++)
                {
                    string tradKey = tradList[i];
                    string traduction = Trad_Factory.GetStringTradLangCle((Langue)langNumber, tradKey, Connection);
                    tradList[i] = traduction;
                }
            }
            else
            {

                // From 30 keys up, the language table is loaded once and each key is searched in
                // it by language and key.
                Trad_Table table = Trad_Factory.GetTradLang(langNumber);
                for (int i = 0; i < tradList.Count; i++)
                {
                    Trad_Row t = table.FindPrimaryKey(langNumber, tradList[i]);
                    // A key with no matching row keeps the key text itself in the result.
                    if (t != null)
                        tradList[i] = t.TRAD_MESS.ToString();
                }
            }
            return tradList;
        }


        public List<string> GetTradList(List<int> langNumbers, string tradKey)
        {
            var tradList = new List<string>();

            foreach (Langue langEnum in Enum.GetValues(typeof(Langue)))
            {
                // A null or empty langNumbers list applies no filter, so every Langue value is
                // queried.
                if(langNumbers != null && langNumbers.Count != 0 && !langNumbers.Contains((int)langEnum))
                    continue;

                string translation = Trad_Factory.GetStringTradLangCle(langEnum, tradKey, Connection);
                // Repeated translations are skipped, so the list can be shorter than the number of
                // languages queried, and it keeps enum order.
                if (!tradList.Contains(translation))
                    tradList.Add(translation);
            }
            return tradList;
        }
    }
}
