/*
 * Builds translation lookups from stored key/message rows and writes new keywords back. GetTrad
 * resolves a culture name to a language, falling back to "en", and reads that language's rows. It
 * keeps the raw key map in the static Translations field and returns a Trad whose keys lose some
 * punctuation and accents. AddKeyWords copies each wording into rows for language indexes 0 to 13
 * and saves each key separately.
 */
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using Jalvavel.Rest.FeedbackMobile.Model;
using Language = ValvoNia.Base.TradCombos.Language;
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public class TradMobileRepository
    {
        /// <summary>
        /// Shared by every instance and replaced whole on each GetTrad call; it holds keys before
        /// the punctuation and accent cleanup.
        /// </summary>
        internal static Dictionary<string, string> Translations = new Dictionary<string, string>();
        public Trad GetTrad(string culture)
        {
            Language actualLanguage;
            // Passing the name through CultureInfo normalizes its form before the match; a name
            // CultureInfo does not recognize throws here.
            var cult_2 = new System.Globalization.CultureInfo(culture);
            culture = cult_2.ToString();
            actualLanguage = LanguageCollection.GetAll().FirstOrDefault(lge => lge.WindowsCulture == culture);
            if (actualLanguage == null)
            {
                actualLanguage = LanguageCollection.GetAll().FirstOrDefault(lge => lge.WindowsCulture == "en");
            }
            var translations = new Dictionary<string, string>();
            var result = new Dictionary<string, string>();
            using (var dr = Data.Base.Trad.Trad_Factory.drTradCleTradMessForLangue(actualLanguage.Value, true, null))
            {
                while (dr.Read())
                {
                    // Add throws if two rows give the same normalized key.
                    translations.Add(Traduction.ToUpperForTrad(dr[Data.Base.Trad.Trad_Field.TRAD_CLE.ToString()].ToString().Trim()), dr[Data.Base.Trad.Trad_Field.TRAD_MESS.ToString()].ToString());
                }
            }

            Translations = translations;
            foreach (var s in translations)
            {
                string value;
                // For example "A#B&C" becomes "ABC"; distinct keys that clean to the same text
                // make the Add below throw.
                value = s.Key.Replace("#", string.Empty).Replace("&", string.Empty).Replace("'", string.Empty).Replace("â", "a").Replace("ê", "e").Replace("ö", "o");
                result.Add(value, s.Value);
            }
            return new Trad(result) { Culture = culture, LangageNumber = actualLanguage.Value };
        }
        public void AddKeyWords(Dictionary<string, string> trads)
        {
            // Null or empty input does nothing.
            if (trads != null && trads.Count > 0)
            {
                foreach (var key in trads.Keys)
                {
                    string wording = trads[key];
                    // The lookup passes the wording, not the dictionary key, along with the
                    // current Variables.Langue.
                    Data.Base.Trad.Trad_Table tradTable = Data.Base.Trad.Trad_Factory.GetTradLangCle((int)Variables.Langue, trads[key]);
                    Data.Base.Trad.Trad_Row tradLine = null;
                    for (int i = 0; i < 14; i++)
                    {
                        tradLine = new Data.Base.Trad.Trad_Row(tradTable.GetTable());
                        tradLine.TRAD_CLE = key;
                        tradLine.TRAD_LANG = i;
                        tradLine.TRAD_BOO_MESS = 0;
                        tradLine.TRAD_MESS = wording;
                        tradTable.NewRow(tradLine);
                    }
                    // Saved once per key, after all of its rows are added.
                    Data.Base.Trad.Trad_Factory.Save(tradTable);
                }
            }
        }
    }
}
