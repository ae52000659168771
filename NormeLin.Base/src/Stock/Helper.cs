/*
 * Two stateless stock helpers. GetAutoNumber fills a numbering pattern's tokens from a date and a
 * counter. GetFirstKeyItemFromDictionary flattens a dictionary of string sets into counts, the
 * first key and code, a distinct set, and key/value pairs.
 */
using NormeLin.Base.Properties;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Stock
{
    internal static class Helper
    {
        public static string GetAutoNumber(string pattern, int number, DateTime dateTime)
        {
            string format = default;
            var retour = string.Empty;

            if (!string.IsNullOrWhiteSpace(pattern))
            {
                var index = pattern.IndexOf(@"<IDNM>");

                // The <IDNM> token is required and its absence throws, so past this point index is
                // never negative.
                if (index < 0)
                    throw new LogicException(ErrorCode.InvalidPattern, Resources.msgInvalidAutoCompletionPattern, Resources.msgTheToken_IDNM_IsNotValid);

                // <AN> becomes the two-digit year and <CAN> the four-digit year of dateTime.
                if (pattern.IndexOf(@"<AN>") >= 0)
                    pattern = pattern.Replace(@"<AN>", dateTime.ToString("yy"));

                if (pattern.IndexOf(@"<CAN>") >= 0)
                    pattern = pattern.Replace(@"<CAN>", dateTime.ToString("yyyy"));

                // A number of zero or less leaves the <IDNM> token in the output unchanged.
                if (number > 0 && index >= 0)
                {
                    format = global::ed.azm(401765);
                    pattern = pattern.Replace(@"<IDNM>", number.ToString(format));
                }

                retour = pattern;
            }

            // A null, empty or whitespace pattern returns an empty string without any token check.
            return retour;
        }

        /// <summary>
        /// Null or empty sets are skipped and not counted; positionEnterToDataBase counts the rest,
        /// and keyForCode and firstCode come only from the first of them. Example: {5:{A,B}, 7:{},
        /// 9:{C}} gives 2 sets, 3 items, key 5, firstCode whichever of A or B is enumerated first,
        /// and pairs (5,A), (5,B), (9,C). If the first non-empty set holds only empty strings, its
        /// key is kept but firstCode stays null.
        /// </summary>
        public static (int positionEnterToDataBase, int nbItemWithEntryInChecksDic, int keyForCode, string firstCode, HashSet<string> entryContentSet, List<TabGenericStringString> tabGenericStringString) GetFirstKeyItemFromDictionary(Dictionary<int, HashSet<string>> dictionaryToProcess)
        {
            var positionEnterToDataBase = 0;
            var nbItemWithEntryInChecksDic = 0;
            var keyForCode = 0;
            string firstCode = default;
            HashSet<string> entryContentSet = new HashSet<string>();
            List<TabGenericStringString> tabGenericStringString = new List<TabGenericStringString>();

            if (dictionaryToProcess != null && dictionaryToProcess.Any())
            {
                foreach (var kvp in dictionaryToProcess)
                {
                    var hashSetPos = kvp.Value;

                    if (hashSetPos != null && hashSetPos.Any())
                    {
                        if (positionEnterToDataBase == 0)
                        {
                            keyForCode = kvp.Key;
                        }

                        foreach (var item in kvp.Value)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                if (positionEnterToDataBase == 0)
                                {
                                    if (nbItemWithEntryInChecksDic == 0)
                                    {
                                        firstCode = item;
                                    }
                                }

                                // A string found under two keys is stored once in the set but is
                                // counted and paired for each key.
                                entryContentSet.Add(item);
                                tabGenericStringString.Add(new TabGenericStringString(kvp.Key.ToString(), item));
                                nbItemWithEntryInChecksDic++;
                            }
                        }

                        positionEnterToDataBase++;
                    }
                }
            }

            return (positionEnterToDataBase, nbItemWithEntryInChecksDic, keyForCode, firstCode, entryContentSet, tabGenericStringString);
        }
    }
}
