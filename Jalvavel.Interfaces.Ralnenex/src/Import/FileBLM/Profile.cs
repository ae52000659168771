/*
 * Parses a profile name into a name, a fixed CAM category and three lengths, lenA, lenB and lenH.
 * The first letter test that matches chooses the layout: "L" names go through gauge lookup with a
 * fallback, "H" names read three tokens, and names starting with "UMCNA" strip that prefix first.
 * Every branch splits tokens on spaces and 'X'. Name and CamCat are set only after a successful
 * parse, so IsValid reports whether the last ParseName call succeeded.
 */
using System;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Ralnenex.Import.FileBLM
{
    class Profile
    {
        string name;
        public string Name { get { return name; } set { name = value; } }
        string camCat;
        public string CamCat { get { return camCat; } set { camCat = value; } }
        double lenH;
        public double LenH { get { return lenH; } set { lenH = value; } }
        double lenB;
        public double LenB { get { return lenB; } set { lenB = value; } }
        double lenA;
        public double LenA { get { return lenA; } set { lenA = value; } }

        /// <summary>
        /// A null or empty name leaves an unparsed profile. A name that fails to parse throws, so a
        /// constructed profile given a name is always valid.
        /// </summary>
        public Profile(string prfName = null)
        {
            if (!string.IsNullOrEmpty(prfName))
            {
                if (!ParseName(prfName))
                    throw new ArgumentNullException("PrfName");
            }
        }

        public bool IsValid()
        {
            if (name == null || camCat == null) return false;
            return true;
        }

        /// <summary>
        /// Every field is reset before parsing, so a false result never leaves old values behind.
        /// "L" is tested before "H", so a name containing both takes the L branch.
        /// </summary>
        public bool ParseName(string prfName)
        {
            name = null;
            camCat = null;
            lenA = lenB = lenH = 0.0;

            if (string.IsNullOrEmpty(prfName)) return false;

            var tmp = prfName.ToUpper();
            if (tmp.Contains("L"))
            {
                if (!tmp.Contains("-"))
                {
                    string[] splitName = tmp.Split(new char[] { ' ', 'X' }, StringSplitOptions.RemoveEmptyEntries);
                    // All three lengths start from the first token, then lenA is replaced by the
                    // gauge. For example, if the first token converts to 4.0 and the gauge lookup
                    // returns 0, lenA falls back to 4.0 / 4 = 1.0.
                    lenA = lenB = lenH = FileUtilities.Imperial2Metric(splitName[0]);
                    lenA = FileUtilities.GetGaugeForShape(GetIndex(splitName));
                    if (lenA <= 0.0)
                        lenA = lenH / 4.0;
                    if (lenH <= 0)
                        return false;
                }
                else
                {
                    string[] splitName = tmp.Split(new char[] { ' ', 'X' }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitName.Length < 2) return false;
                    // With a dash, the first token is lenB and the second is lenH, and the gauge
                    // fallback is lenB / 4.
                    lenB = FileUtilities.Imperial2Metric(splitName[0]);
                    lenH = FileUtilities.Imperial2Metric(splitName[1]);
                    lenA = FileUtilities.GetGaugeForShape(GetIndex(splitName));
                    if (lenA <= 0)
                        lenA = lenB / 4.0;
                }
            }
            else if (tmp.Contains("H") && tmp.Left(5) != "UMCNA")
            {
                var tmpSplit = tmp.Split(new char[] { ' ', 'X' }, StringSplitOptions.RemoveEmptyEntries);
                if (tmpSplit.Length < 3) return false;
                lenB = FileUtilities.Imperial2Metric(tmpSplit[0]);
                lenA = FileUtilities.Imperial2Metric(tmpSplit[2]);
                lenH = FileUtilities.Imperial2Metric(tmpSplit[1]);
            }
            else if (tmp.Left(5) == "UMCNA")
            {
                // tmp is reassigned to drop the five-character prefix, so the stored Name has no
                // UMCNA prefix.
                tmp = tmp.Right(tmp.Length - 5);
                var tmpSplit = tmp.Split(new char[] { ' ', 'X' }, StringSplitOptions.RemoveEmptyEntries);
                if (tmpSplit.Length < 3) return false;
                lenB = FileUtilities.Imperial2Metric(tmpSplit[0]);
                lenH = FileUtilities.Imperial2Metric(tmpSplit[1]);
                if (tmpSplit[2].Contains("SCH"))
                {
                    // For an SCH token, the last two characters are dropped and the rest is
                    // converted with ToInt32(0) before the gauge lookup.
                    var pos = tmpSplit[2].Left(tmpSplit[2].Length - 2);
                    lenA = FileUtilities.GetGaugeForShape(pos.ToInt32(0));
                }
                else
                {
                    lenA = FileUtilities.Imperial2Metric(tmpSplit[2]);
                }
            }
            else
                return false;

            name = tmp;
            // The category is the same for every shape that parses.
            camCat = "WCaxisRC";
            return true;
        }

        /// <summary>
        /// Returns the digits of the first token containing a double quote, joined and parsed as
        /// one number; for example, 12" gives 12. It returns 0 when no token has a quote. A quoted
        /// token with no digits makes int.Parse throw.
        /// </summary>
        private int GetIndex(string[] test)
        {
            for (int i = 0; i < test.Length; i++)
            {
                string str = test[i];
                if (str.Contains(@""""))
                    return int.Parse(new string(str.Where(o => char.IsDigit(o)).ToArray()));
            }
            return 0;
        }
    }
}
