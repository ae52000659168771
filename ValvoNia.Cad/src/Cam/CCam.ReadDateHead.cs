/*
 * Reads typed values from the CAM header and builds the lookup tables that a CCam instance relies
 * on. ReadDateHead and ReadTimeHead both get a raw string through ReadHead(key), which delegates
 * to the ReadHead(key, ref string) overload. Each then parses that string against one exact format
 * in the invariant culture and falls back to the caller's default when parsing fails. GetContour
 * copies either the Outline or the Inline contour collection into a fresh list, optionally
 * filtered by level. InitTableau fills the bloc array, the m_old_key and m_new_key lists and the
 * tab_figure table, replacing whatever those fields held before.
 */
#region Imports

using ValvoNia.Cad;
using ValvoNia.Cad.Cam;

#endregion

namespace ValvoNia.Cad.Cam;

/// <summary>
/// Classe des fichiers CAM
/// </summary>
public partial class CCam : ICamFile
{
    #region Attributes

    /// <summary>
    /// Returns the header value for key as a date with its time of day cleared, or defaultValue
    /// when the value cannot be parsed. Parsing uses TryParseExact with the invariant culture and
    /// DateTimeStyles.None, so the text must match the given format exactly, with no surrounding
    /// whitespace tolerated. A null or empty header value also fails and yields defaultValue, which
    /// may itself be null.
    /// </summary>
    public System.Nullable<System.DateTime> ReadDateHead(string key, System.Nullable<System.DateTime> defaultValue)
    {
        System.DateTime l_date;
        if (System.DateTime.TryParseExact(this.ReadHead(key), jm.fwd(59962), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out l_date))
        {
            // Date drops the time component, so a value that parses to a moment in mid-afternoon
            // comes back at midnight of the same day; callers comparing results should expect
            // whole days only.
            return new System.Nullable<System.DateTime>(l_date.Date);
        }
        return defaultValue;
    }

    /// <summary>
    /// Follows the same read-then-parse pattern as ReadDateHead, but for a duration, using
    /// TimeSpan.TryParseExact with the invariant culture and no style flags. It returns the parsed
    /// span unchanged on success and defaultValue on a mismatch or on null or empty header text.
    /// Unlike the date reader, nothing is truncated, so every component the format captures is
    /// kept.
    /// </summary>
    public System.Nullable<System.TimeSpan> ReadTimeHead(string key, System.Nullable<System.TimeSpan> defaultValue)
    {
        System.TimeSpan l_time;
        if (System.TimeSpan.TryParseExact(this.ReadHead(key), jm.fwd(59977), System.Globalization.CultureInfo.InvariantCulture, out l_time))
        {
            return new System.Nullable<System.TimeSpan>(l_time);
        }
        return defaultValue;
    }

    /// <summary>
    /// Overload for callers that need only the returned text. It passes a null local by reference
    /// to ReadHead(key, ref string), ignores whatever that overload writes back into it and returns
    /// only its result; ReadDateHead and ReadTimeHead both go through here.
    /// </summary>
    public string ReadHead(string key)
    {
        string l_value = null;
        return this.ReadHead(key, ref l_value);
    }

    #endregion

    /// <summary>
    /// Builds a new list of contours from one of two collections: getOutline true reads Outline,
    /// and false reads Inline. The result never aliases either field, so callers can add or remove
    /// entries without touching the stored collections, though the contour objects themselves are
    /// shared.
    /// </summary>
    public System.Collections.Generic.List<ValvoNia.Cad.Cam.Blocs.CamContour> GetContour(bool getOutline = true, Niveau niv = Niveau.UNKNOW)
    {
        System.Collections.Generic.List<ValvoNia.Cad.Cam.Blocs.CamContour> list = new System.Collections.Generic.List<ValvoNia.Cad.Cam.Blocs.CamContour>();
        // The getOutline test appears in both branches, so a null or empty Outline with getOutline
        // true does not fall back to Inline; the method then returns an empty list rather than
        // null.
        if (this.Outline != null && this.Outline.Count > 0 && getOutline)
        {
            foreach (ValvoNia.Cad.Cam.Blocs.CamContour item in this.Outline)
            {
                // Niveau.UNKNOW acts as a wildcard that keeps every contour, while any other level
                // keeps only contours whose niv equals it. For example, asking for one level over
                // three contours of which one carries that level yields a one-element list.
                if (niv == Niveau.UNKNOW || (niv != Niveau.UNKNOW && item.niv == niv))
                {
                    list.Add(item);
                }
            }
        }
        else if (this.Inline != null && this.Inline.Count > 0 && getOutline == false)
        {
            foreach (ValvoNia.Cad.Cam.Blocs.CamContour item2 in this.Inline)
            {
                // Applies the same level filter as the Outline branch, here to the Inline
                // contours.
                if (niv == Niveau.UNKNOW || (niv != Niveau.UNKNOW && item2.niv == niv))
                {
                    list.Add(item2);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Initialise le tableau de figures
    /// </summary>
    public void InitTableau()
    {
        // MAX_BLOC sizes the bloc array and must equal the number of slots assigned below (indices
        // 0 to 30, so 31). Adding an entry without raising it throws IndexOutOfRangeException when
        // InitTableau runs.
        this.MAX_BLOC = 31;
        // A fresh array replaces any earlier one, so calling InitTableau again discards the
        // previous bloc contents; a slot left unassigned would stay null.
        this.bloc = new string[this.MAX_BLOC];
        this.bloc[0] = jm.fwd(61436);
        this.bloc[1] = jm.fwd(61428);
        this.bloc[2] = jm.fwd(61220);
        this.bloc[3] = jm.fwd(61246);
        this.bloc[4] = jm.fwd(61239);
        this.bloc[5] = jm.fwd(61263);
        this.bloc[6] = jm.fwd(61031);
        this.bloc[7] = jm.fwd(61046);
        this.bloc[8] = jm.fwd(57786);
        this.bloc[9] = jm.fwd(57791);
        this.bloc[10] = jm.fwd(57780);
        this.bloc[11] = jm.fwd(57800);
        this.bloc[12] = jm.fwd(57794);
        this.bloc[13] = jm.fwd(57799);
        this.bloc[14] = jm.fwd(57819);
        this.bloc[15] = jm.fwd(57809);
        this.bloc[16] = jm.fwd(57700);
        this.bloc[17] = jm.fwd(57722);
        this.bloc[18] = jm.fwd(57712);
        this.bloc[19] = jm.fwd(57482);
        this.bloc[20] = jm.fwd(57473);
        this.bloc[21] = jm.fwd(57500);
        this.bloc[22] = jm.fwd(57494);
        this.bloc[23] = jm.fwd(57507);
        this.bloc[24] = jm.fwd(57534);
        this.bloc[25] = jm.fwd(57527);
        this.bloc[26] = jm.fwd(4209);
        this.bloc[27] = jm.fwd(57766);
        this.bloc[28] = jm.fwd(57773);
        this.bloc[29] = jm.fwd(57750);
        this.bloc[30] = jm.fwd(57730);
        // MAX_KEY matches the 51 entries in each of the two key lists. Unlike the arrays, the
        // lists take their size from their initializers, so this value has to be kept in step by
        // hand whenever keys are added or removed.
        this.MAX_KEY = 51;
        // The old-key list holds 51 entries laid out 16, 16 and 19 per row. Some jm.fwd arguments
        // recur, for example 6246 at positions 22 and 34 and 59159 at positions 23 and 35, so the
        // same argument can sit at more than one index.
        this.m_old_key = new System.Collections.Generic.List<string>(new string[]
        {
            jm.fwd(6823), jm.fwd(6847), jm.fwd(6734), jm.fwd(6726), jm.fwd(6613), jm.fwd(6637), jm.fwd(6629), jm.fwd(6645), jm.fwd(6432), jm.fwd(6479), jm.fwd(6288), jm.fwd(6312), jm.fwd(6307), jm.fwd(6326), jm.fwd(6352), jm.fwd(6376),
            jm.fwd(6396), jm.fwd(6388), jm.fwd(6156), jm.fwd(6172), jm.fwd(6224), jm.fwd(6251), jm.fwd(6246), jm.fwd(59159), jm.fwd(59192), jm.fwd(59208), jm.fwd(59226), jm.fwd(59243), jm.fwd(58530), jm.fwd(58306), jm.fwd(58323), jm.fwd(58207),
            jm.fwd(58212), jm.fwd(58229), jm.fwd(6246), jm.fwd(59159), jm.fwd(59192), jm.fwd(59243), jm.fwd(58530), jm.fwd(58013), jm.fwd(58020), jm.fwd(6224), jm.fwd(57867), jm.fwd(57910), jm.fwd(57965), jm.fwd(57957), jm.fwd(57981), jm.fwd(57973), jm.fwd(57736), jm.fwd(57739), jm.fwd(57742)
        });
        // The new-key list also holds 51 entries (16, 16, 16 and 3 per row), so any index valid in
        // m_old_key is valid here too and the two lists can be walked side by side.
        this.m_new_key = new System.Collections.Generic.List<string>(new string[]
        {
            jm.fwd(8076), jm.fwd(8068), jm.fwd(8082), jm.fwd(8165), jm.fwd(7964), jm.fwd(7959), jm.fwd(7969), jm.fwd(7998), jm.fwd(7990), jm.fwd(8014), jm.fwd(8006), jm.fwd(8030), jm.fwd(8022), jm.fwd(8046), jm.fwd(8038), jm.fwd(8062),
            jm.fwd(8054), jm.fwd(7822), jm.fwd(7814), jm.fwd(7838), jm.fwd(7831), jm.fwd(7855), jm.fwd(7847), jm.fwd(7861), jm.fwd(7877), jm.fwd(7708), jm.fwd(7747), jm.fwd(7771), jm.fwd(7763), jm.fwd(7787), jm.fwd(7779), jm.fwd(7803),
            jm.fwd(7795), jm.fwd(7563), jm.fwd(7555), jm.fwd(7579), jm.fwd(7571), jm.fwd(7595), jm.fwd(7587), jm.fwd(7611), jm.fwd(7603), jm.fwd(7631), jm.fwd(7663), jm.fwd(7655), jm.fwd(7679), jm.fwd(7671), jm.fwd(7439), jm.fwd(7431),
            jm.fwd(7446), jm.fwd(7477), jm.fwd(6831)
        });
        // NB_FIGURE sizes tab_figure and must equal the highest index filled below plus one (173 +
        // 1 = 174). Each figure takes a jm.fwd value, two integers and two characters. The first
        // integer forms groups 1 to 4, and the second numbers sub-groups within a group in
        // ascending order, with gaps allowed (group 3 skips 6).
        this.NB_FIGURE = 174;
        this.tab_figure = new figure[this.NB_FIGURE];
        // Most sub-groups are built from blocks of four entries ordered D/H, D/B, F/H, F/B. In
        // this first block a single argument serves all four combinations.
        this.tab_figure[0] = new figure(jm.fwd(4580), 1, 1, 'D', 'H');
        this.tab_figure[1] = new figure(jm.fwd(4580), 1, 1, 'D', 'B');
        this.tab_figure[2] = new figure(jm.fwd(4580), 1, 1, 'F', 'H');
        this.tab_figure[3] = new figure(jm.fwd(4580), 1, 1, 'F', 'B');
        // Where two arguments alternate within a block, the one used for D/H is reused for F/B and
        // the other for D/B and F/H, as here with 4600, 4605, 4605, 4600.
        this.tab_figure[4] = new figure(jm.fwd(4600), 1, 1, 'D', 'H');
        this.tab_figure[5] = new figure(jm.fwd(4605), 1, 1, 'D', 'B');
        this.tab_figure[6] = new figure(jm.fwd(4605), 1, 1, 'F', 'H');
        this.tab_figure[7] = new figure(jm.fwd(4600), 1, 1, 'F', 'B');
        this.tab_figure[8] = new figure(jm.fwd(4594), 1, 2, 'D', 'H');
        this.tab_figure[9] = new figure(jm.fwd(4594), 1, 2, 'D', 'B');
        this.tab_figure[10] = new figure(jm.fwd(4594), 1, 2, 'F', 'H');
        this.tab_figure[11] = new figure(jm.fwd(4594), 1, 2, 'F', 'B');
        this.tab_figure[12] = new figure(jm.fwd(4561), 1, 2, 'D', 'H');
        this.tab_figure[13] = new figure(jm.fwd(4220), 1, 2, 'D', 'B');
        this.tab_figure[14] = new figure(jm.fwd(4220), 1, 2, 'F', 'H');
        this.tab_figure[15] = new figure(jm.fwd(4561), 1, 2, 'F', 'B');
        this.tab_figure[16] = new figure(jm.fwd(4587), 1, 3, 'D', 'H');
        this.tab_figure[17] = new figure(jm.fwd(4587), 1, 3, 'D', 'B');
        this.tab_figure[18] = new figure(jm.fwd(4587), 1, 3, 'F', 'H');
        this.tab_figure[19] = new figure(jm.fwd(4587), 1, 3, 'F', 'B');
        this.tab_figure[20] = new figure(jm.fwd(4591), 1, 3, 'D', 'H');
        this.tab_figure[21] = new figure(jm.fwd(4566), 1, 3, 'D', 'B');
        this.tab_figure[22] = new figure(jm.fwd(4566), 1, 3, 'F', 'H');
        this.tab_figure[23] = new figure(jm.fwd(4591), 1, 3, 'F', 'B');
        this.tab_figure[24] = new figure(jm.fwd(4280), 1, 4, 'D', 'H');
        this.tab_figure[25] = new figure(jm.fwd(4275), 1, 4, 'D', 'B');
        this.tab_figure[26] = new figure(jm.fwd(4275), 1, 4, 'F', 'H');
        this.tab_figure[27] = new figure(jm.fwd(4280), 1, 4, 'F', 'B');
        this.tab_figure[28] = new figure(jm.fwd(4296), 1, 4, 'D', 'H');
        this.tab_figure[29] = new figure(jm.fwd(4301), 1, 4, 'D', 'B');
        this.tab_figure[30] = new figure(jm.fwd(4301), 1, 4, 'F', 'H');
        this.tab_figure[31] = new figure(jm.fwd(4296), 1, 4, 'F', 'B');
        this.tab_figure[32] = new figure(jm.fwd(4468), 1, 4, 'D', 'H');
        this.tab_figure[33] = new figure(jm.fwd(4478), 1, 4, 'D', 'B');
        this.tab_figure[34] = new figure(jm.fwd(4478), 1, 4, 'F', 'H');
        this.tab_figure[35] = new figure(jm.fwd(4468), 1, 4, 'F', 'B');
        this.tab_figure[36] = new figure(jm.fwd(4234), 1, 4, 'D', 'H');
        this.tab_figure[37] = new figure(jm.fwd(4224), 1, 4, 'D', 'B');
        this.tab_figure[38] = new figure(jm.fwd(4224), 1, 4, 'F', 'H');
        this.tab_figure[39] = new figure(jm.fwd(4234), 1, 4, 'F', 'B');
        this.tab_figure[40] = new figure(jm.fwd(4230), 1, 5, 'D', 'H');
        this.tab_figure[41] = new figure(jm.fwd(4242), 1, 5, 'D', 'B');
        this.tab_figure[42] = new figure(jm.fwd(4242), 1, 5, 'F', 'H');
        this.tab_figure[43] = new figure(jm.fwd(4230), 1, 5, 'F', 'B');
        this.tab_figure[44] = new figure(jm.fwd(4186), 1, 5, 'D', 'H');
        this.tab_figure[45] = new figure(jm.fwd(4191), 1, 5, 'D', 'B');
        this.tab_figure[46] = new figure(jm.fwd(4191), 1, 5, 'F', 'H');
        this.tab_figure[47] = new figure(jm.fwd(4186), 1, 5, 'F', 'B');
        this.tab_figure[48] = new figure(jm.fwd(4180), 1, 5, 'D', 'H');
        this.tab_figure[49] = new figure(jm.fwd(4204), 1, 5, 'D', 'B');
        this.tab_figure[50] = new figure(jm.fwd(4204), 1, 5, 'F', 'H');
        this.tab_figure[51] = new figure(jm.fwd(4180), 1, 5, 'F', 'B');
        this.tab_figure[52] = new figure(jm.fwd(60825), 1, 5, 'D', 'H');
        this.tab_figure[53] = new figure(jm.fwd(60823), 1, 5, 'D', 'B');
        this.tab_figure[54] = new figure(jm.fwd(60823), 1, 5, 'F', 'H');
        this.tab_figure[55] = new figure(jm.fwd(60825), 1, 5, 'F', 'B');
        this.tab_figure[56] = new figure(jm.fwd(60833), 1, 6, 'D', 'H');
        this.tab_figure[57] = new figure(jm.fwd(60856), 1, 6, 'D', 'B');
        this.tab_figure[58] = new figure(jm.fwd(60856), 1, 6, 'F', 'H');
        this.tab_figure[59] = new figure(jm.fwd(60833), 1, 6, 'F', 'B');
        this.tab_figure[60] = new figure(jm.fwd(57579), 1, 6, 'D', 'H');
        this.tab_figure[61] = new figure(jm.fwd(57575), 1, 6, 'D', 'B');
        this.tab_figure[62] = new figure(jm.fwd(57575), 1, 6, 'F', 'H');
        this.tab_figure[63] = new figure(jm.fwd(57579), 1, 6, 'F', 'B');
        this.tab_figure[64] = new figure(jm.fwd(57392), 1, 6, 'D', 'H');
        this.tab_figure[65] = new figure(jm.fwd(57422), 1, 6, 'D', 'B');
        this.tab_figure[66] = new figure(jm.fwd(57422), 1, 6, 'F', 'H');
        this.tab_figure[67] = new figure(jm.fwd(57392), 1, 6, 'F', 'B');
        this.tab_figure[68] = new figure(jm.fwd(4312), 1, 6, 'D', 'H');
        this.tab_figure[69] = new figure(jm.fwd(4290), 1, 6, 'D', 'B');
        this.tab_figure[70] = new figure(jm.fwd(4290), 1, 6, 'F', 'H');
        this.tab_figure[71] = new figure(jm.fwd(4312), 1, 6, 'F', 'B');
        // From index 72 to 95 (sub-groups 7 to 9 of group 1), only H entries exist. Each argument
        // appears once with D and once with F, giving eight entries per sub-group in place of the
        // D/F by H/B grid.
        this.tab_figure[72] = new figure(jm.fwd(4318), 1, 7, 'D', 'H');
        this.tab_figure[73] = new figure(jm.fwd(4318), 1, 7, 'F', 'H');
        this.tab_figure[74] = new figure(jm.fwd(4309), 1, 7, 'D', 'H');
        this.tab_figure[75] = new figure(jm.fwd(4309), 1, 7, 'F', 'H');
        this.tab_figure[76] = new figure(jm.fwd(4323), 1, 7, 'D', 'H');
        this.tab_figure[77] = new figure(jm.fwd(4323), 1, 7, 'F', 'H');
        this.tab_figure[78] = new figure(jm.fwd(60893), 1, 7, 'D', 'H');
        this.tab_figure[79] = new figure(jm.fwd(60893), 1, 7, 'F', 'H');
        this.tab_figure[80] = new figure(jm.fwd(60902), 1, 8, 'D', 'H');
        this.tab_figure[81] = new figure(jm.fwd(60902), 1, 8, 'F', 'H');
        this.tab_figure[82] = new figure(jm.fwd(60672), 1, 8, 'D', 'H');
        this.tab_figure[83] = new figure(jm.fwd(60672), 1, 8, 'F', 'H');
        this.tab_figure[84] = new figure(jm.fwd(60717), 1, 8, 'D', 'H');
        this.tab_figure[85] = new figure(jm.fwd(60717), 1, 8, 'F', 'H');
        this.tab_figure[86] = new figure(jm.fwd(4339), 1, 8, 'D', 'H');
        this.tab_figure[87] = new figure(jm.fwd(4339), 1, 8, 'F', 'H');
        this.tab_figure[88] = new figure(jm.fwd(4100), 1, 9, 'D', 'H');
        this.tab_figure[89] = new figure(jm.fwd(4100), 1, 9, 'F', 'H');
        this.tab_figure[90] = new figure(jm.fwd(4145), 1, 9, 'D', 'H');
        this.tab_figure[91] = new figure(jm.fwd(4145), 1, 9, 'F', 'H');
        this.tab_figure[92] = new figure(jm.fwd(4168), 1, 9, 'D', 'H');
        this.tab_figure[93] = new figure(jm.fwd(4168), 1, 9, 'F', 'H');
        this.tab_figure[94] = new figure(jm.fwd(4161), 1, 9, 'D', 'H');
        this.tab_figure[95] = new figure(jm.fwd(4161), 1, 9, 'F', 'H');
        // Here '*' takes the place of D or F, as it also does at indices 138 and 139, giving a
        // two-entry sub-group that varies only between H and B.
        this.tab_figure[96] = new figure(jm.fwd(4598), 1, 10, '*', 'H');
        this.tab_figure[97] = new figure(jm.fwd(4598), 1, 10, '*', 'B');
        // Group 2 begins with its own four-entry sub-group 1. Its sub-groups 2 to 4 (indices 102
        // to 125) reuse, in the same order, the arguments of group 1 sub-groups 1 to 3 (indices 0
        // to 23).
        this.tab_figure[98] = new figure(jm.fwd(4580), 2, 1, 'D', 'H');
        this.tab_figure[99] = new figure(jm.fwd(4580), 2, 1, 'D', 'B');
        this.tab_figure[100] = new figure(jm.fwd(4580), 2, 1, 'F', 'H');
        this.tab_figure[101] = new figure(jm.fwd(4580), 2, 1, 'F', 'B');
        this.tab_figure[102] = new figure(jm.fwd(4580), 2, 2, 'D', 'H');
        this.tab_figure[103] = new figure(jm.fwd(4580), 2, 2, 'D', 'B');
        this.tab_figure[104] = new figure(jm.fwd(4580), 2, 2, 'F', 'H');
        this.tab_figure[105] = new figure(jm.fwd(4580), 2, 2, 'F', 'B');
        this.tab_figure[106] = new figure(jm.fwd(4600), 2, 2, 'D', 'H');
        this.tab_figure[107] = new figure(jm.fwd(4605), 2, 2, 'D', 'B');
        this.tab_figure[108] = new figure(jm.fwd(4605), 2, 2, 'F', 'H');
        this.tab_figure[109] = new figure(jm.fwd(4600), 2, 2, 'F', 'B');
        this.tab_figure[110] = new figure(jm.fwd(4594), 2, 3, 'D', 'H');
        this.tab_figure[111] = new figure(jm.fwd(4594), 2, 3, 'D', 'B');
        this.tab_figure[112] = new figure(jm.fwd(4594), 2, 3, 'F', 'H');
        this.tab_figure[113] = new figure(jm.fwd(4594), 2, 3, 'F', 'B');
        this.tab_figure[114] = new figure(jm.fwd(4561), 2, 3, 'D', 'H');
        this.tab_figure[115] = new figure(jm.fwd(4220), 2, 3, 'D', 'B');
        this.tab_figure[116] = new figure(jm.fwd(4220), 2, 3, 'F', 'H');
        this.tab_figure[117] = new figure(jm.fwd(4561), 2, 3, 'F', 'B');
        this.tab_figure[118] = new figure(jm.fwd(4587), 2, 4, 'D', 'H');
        this.tab_figure[119] = new figure(jm.fwd(4587), 2, 4, 'D', 'B');
        this.tab_figure[120] = new figure(jm.fwd(4587), 2, 4, 'F', 'H');
        this.tab_figure[121] = new figure(jm.fwd(4587), 2, 4, 'F', 'B');
        this.tab_figure[122] = new figure(jm.fwd(4591), 2, 4, 'D', 'H');
        this.tab_figure[123] = new figure(jm.fwd(4566), 2, 4, 'D', 'B');
        this.tab_figure[124] = new figure(jm.fwd(4566), 2, 4, 'F', 'H');
        this.tab_figure[125] = new figure(jm.fwd(4591), 2, 4, 'F', 'B');
        this.tab_figure[126] = new figure(jm.fwd(4380), 2, 5, 'D', 'H');
        this.tab_figure[127] = new figure(jm.fwd(4370), 2, 5, 'D', 'B');
        this.tab_figure[128] = new figure(jm.fwd(4370), 2, 5, 'F', 'H');
        this.tab_figure[129] = new figure(jm.fwd(4380), 2, 5, 'F', 'B');
        this.tab_figure[130] = new figure(jm.fwd(4392), 2, 5, 'D', 'H');
        this.tab_figure[131] = new figure(jm.fwd(4397), 2, 5, 'D', 'B');
        this.tab_figure[132] = new figure(jm.fwd(4397), 2, 5, 'F', 'H');
        this.tab_figure[133] = new figure(jm.fwd(4392), 2, 5, 'F', 'B');
        this.tab_figure[134] = new figure(jm.fwd(4353), 2, 6, 'D', 'H');
        this.tab_figure[135] = new figure(jm.fwd(4353), 2, 6, 'D', 'B');
        this.tab_figure[136] = new figure(jm.fwd(4353), 2, 6, 'F', 'H');
        this.tab_figure[137] = new figure(jm.fwd(4353), 2, 6, 'F', 'B');
        this.tab_figure[138] = new figure(jm.fwd(4598), 2, 7, '*', 'H');
        this.tab_figure[139] = new figure(jm.fwd(4598), 2, 7, '*', 'B');
        // Sub-group 8 of group 2 has only two entries, pairing D with H and F with B.
        this.tab_figure[140] = new figure(jm.fwd(4598), 2, 8, 'D', 'H');
        this.tab_figure[141] = new figure(jm.fwd(4598), 2, 8, 'F', 'B');
        // Group 3 uses H only, except for sub-groups 2 and 7. Those keep the full four-entry block
        // with the single argument 4353, which is also used for group 2 sub-group 6.
        this.tab_figure[142] = new figure(jm.fwd(4363), 3, 1, 'D', 'H');
        this.tab_figure[143] = new figure(jm.fwd(4366), 3, 1, 'D', 'H');
        this.tab_figure[144] = new figure(jm.fwd(4363), 3, 1, 'F', 'H');
        this.tab_figure[145] = new figure(jm.fwd(4366), 3, 1, 'F', 'H');
        this.tab_figure[146] = new figure(jm.fwd(4353), 3, 2, 'D', 'H');
        this.tab_figure[147] = new figure(jm.fwd(4353), 3, 2, 'D', 'B');
        this.tab_figure[148] = new figure(jm.fwd(4353), 3, 2, 'F', 'H');
        this.tab_figure[149] = new figure(jm.fwd(4353), 3, 2, 'F', 'B');
        this.tab_figure[150] = new figure(jm.fwd(4363), 3, 3, 'D', 'H');
        this.tab_figure[151] = new figure(jm.fwd(4366), 3, 3, 'D', 'H');
        this.tab_figure[152] = new figure(jm.fwd(4363), 3, 3, 'F', 'H');
        this.tab_figure[153] = new figure(jm.fwd(4366), 3, 3, 'F', 'H');
        this.tab_figure[154] = new figure(jm.fwd(4448), 3, 4, 'D', 'H');
        this.tab_figure[155] = new figure(jm.fwd(4475), 3, 4, 'D', 'H');
        this.tab_figure[156] = new figure(jm.fwd(4475), 3, 4, 'F', 'H');
        this.tab_figure[157] = new figure(jm.fwd(4448), 3, 4, 'F', 'H');
        // Sub-group 5 holds three arguments, each listed once with D and then once with F, so it
        // has six entries instead of four.
        this.tab_figure[158] = new figure(jm.fwd(4412), 3, 5, 'D', 'H');
        this.tab_figure[159] = new figure(jm.fwd(4388), 3, 5, 'D', 'H');
        this.tab_figure[160] = new figure(jm.fwd(4408), 3, 5, 'D', 'H');
        this.tab_figure[161] = new figure(jm.fwd(4412), 3, 5, 'F', 'H');
        this.tab_figure[162] = new figure(jm.fwd(4388), 3, 5, 'F', 'H');
        this.tab_figure[163] = new figure(jm.fwd(4408), 3, 5, 'F', 'H');
        this.tab_figure[164] = new figure(jm.fwd(4353), 3, 7, 'D', 'H');
        this.tab_figure[165] = new figure(jm.fwd(4353), 3, 7, 'D', 'B');
        this.tab_figure[166] = new figure(jm.fwd(4353), 3, 7, 'F', 'H');
        this.tab_figure[167] = new figure(jm.fwd(4353), 3, 7, 'F', 'B');
        // Group 4 has a single sub-group laid out like group 3 sub-group 5: three arguments with
        // D, then the same three with F. Index 173 is the last slot that NB_FIGURE allows.
        this.tab_figure[168] = new figure(jm.fwd(60737), 4, 1, 'D', 'H');
        this.tab_figure[169] = new figure(jm.fwd(60765), 4, 1, 'D', 'H');
        this.tab_figure[170] = new figure(jm.fwd(60774), 4, 1, 'D', 'H');
        this.tab_figure[171] = new figure(jm.fwd(60737), 4, 1, 'F', 'H');
        this.tab_figure[172] = new figure(jm.fwd(60765), 4, 1, 'F', 'H');
        this.tab_figure[173] = new figure(jm.fwd(60774), 4, 1, 'F', 'H');
    }
}
