/*
 * Reads and writes the key-value header and post entries of a CCam, sets the contour status code
 * kept under header key %103, and shifts section coordinates between nine reference origins.
 * Header access goes through ReadHead and WriteHead, which pair each key with an older alias found
 * at the same index of m_new_key and m_old_key, so both names stay readable and in step. Header
 * text is converted through the encoder to ASCII when written and to Unicode when returned. Post
 * entries use a plain first-match lookup without aliases. GenereContour builds on ReadHead and
 * WriteHead, while coin_haut and yz_ref both route through yz_to_ref, which takes its sizes from
 * Shape.
 */
using SX;
using Xbim.IO;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;
using System.Linq;
using System.Security;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using _System = System;
using Path = System.IO.Path;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        /// <summary>
        /// Looks up a header value by key, also accepting the older key paired with it: the index
        /// of key in m_new_key gives its alias at the same index in m_old_key, and the first Head
        /// entry whose key matches either name wins. A key found in neither place returns an empty
        /// string and leaves value untouched.
        /// </summary>
        public string ReadHead(string key, ref string value)
        {
            int num = this.m_new_key.IndexOf(key);
            string str = string.Empty;
            if (num >= 0)
            {
                str = this.m_old_key[num];
            }
            for (int i = 0; i < this.Head.Count; i++)
            {
                if (this.Head[i].GetCle() == key || this.Head[i].GetCle() == str)
                {
                    string val = this.Head[i].GetVal();
                    // The raw stored text is assigned only when the caller passed a non-null
                    // string, so passing null reads through the return value alone.
                    if (value != null)
                    {
                        value = val;
                    }
                    // Unlike the text assigned to value, the returned text goes through
                    // StringToUnicode with the encoder, matching the ASCII conversion done in
                    // WriteHead.
                    return StringToUnicode(this.encoder, val);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same as the three-argument overload without upper-casing.
        /// </summary>
        public string ReadHead(string key, int max) {
            return this.ReadHead(key, max, false);
        }

        /// <summary>
        /// Reads through the single-argument ReadHead, trims, optionally upper-cases, then cuts to
        /// at most max characters, so "  abcd " with max 3 gives "abc". Trimming comes first so
        /// surrounding spaces do not use up the length; max must not be negative, since Substring
        /// would then throw.
        /// </summary>
        public string ReadHead(string key, int max, bool uppercase) {
            string headText = this.ReadHead(key);
            headText = headText.Trim();
            if (uppercase) {
                headText = headText.ToUpper();
            }
            if (headText.Length > max) {
                headText = headText.Substring(0, max);
            }
            return headText;
        }

        /// <summary>
        /// Stores a date as year-month-day text in the invariant culture, so the format does not
        /// depend on the machine's locale. The time part is dropped, and a null date writes an
        /// empty value rather than removing the key.
        /// </summary>
        public void WriteDateHead(string key, DateTime? value)
        {
            if (value.HasValue)
            {
                this.WriteHead(key, value.Value.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                this.WriteHead(key, string.Empty);
            }
        }

        /// <summary>
        /// Stores value under key and keeps any older alias key in step, updating entries that
        /// exist and appending those that do not.
        /// </summary>
        public void WriteHead(string key, string value)
        {
            CamHead camHead = null;
            // Conversion happens before any lookup, so the new-key entry and its alias both
            // receive the same ASCII text.
            value = ValvoNia.Base.Tools.StringFunctions.StringToASCII(this.encoder, value);
            int num = this.m_new_key.IndexOf(key);
            string str = string.Empty;
            if (num >= 0)
            {
                str = this.m_old_key[num];
                camHead = new CamHead(str, value);
                // Head.IndexOf searches with a freshly built CamHead, so whether an existing entry
                // is found depends on how CamHead defines equality.
                int num2 = this.Head.IndexOf(camHead);
                if (num2 >= 0)
                {
                    this.Head[num2].Val = value;
                    // Clearing str marks the alias as already present, which stops it from being
                    // appended a second time below.
                    str = string.Empty;
                }
            }
            CamHead camHead1 = new CamHead(key, value);
            int num1 = this.Head.IndexOf(camHead1);
            if (num1 >= 0)
            {
                this.Head[num1].Val = value;
                // Returning here also skips adding a missing alias: when only the new key exists,
                // no alias entry is created.
                return;
            }
            // The new key is appended first and the alias after it, the alias only when it was not
            // found earlier.
            this.Head.Add(camHead1);
            if (str != string.Empty)
            {
                this.Head.Add(camHead);
            }
        }

        /// <summary>
        /// Reports whether key or its alias is present, using the new_key and old_key arrays
        /// scanned up to MAX_KEY rather than m_new_key and m_old_key as ReadHead does. As in
        /// ReadHead, the raw value is assigned to _val only when _val is non-null, and no Unicode
        /// conversion is applied.
        /// </summary>
        public bool bReadHead(string _cle, ref string _val) {
            int i = 0;
            string str = "";
            while (i < this.MAX_KEY) {
                if (!(_cle == this.new_key[i]))
                {
                    i++;
                }
                else
                {
                    str = this.old_key[i];
                    break;
                }
            }
            for (int j = 0; j < this.Head.Count; j++)
            {
                if (this.Head[j].GetCle() == _cle || this.Head[j].GetCle() == str)
                {
                    string val = this.Head[j].GetVal();
                    if (_val != null)
                    {
                        _val = val;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the value of the first Post entry whose key equals _cle, with no alias lookup
        /// and no encoding conversion. A missing key returns an empty string, the same as a stored
        /// empty value, and leaves _val unchanged; _val is only assigned when it is non-null.
        /// </summary>
        public string ReadPost(string _cle, ref string _val)
        {
            int v = 0;
            string postVal = "";
            while (v < Post.Count)
            {
                if (Post[v].GetCle() == _cle)
                {
                    postVal = Post[v].GetVal();
                    if (_val != null)
                    {
                        _val = postVal;
                    }
                    return postVal;
                }
                v++;
            }
            return "";
        }

        /// <summary>
        /// Updates the first Post entry with this key or, when none matches, appends a new one. v
        /// reaches Post.Count only when the loop ran out without a match, which is what triggers
        /// the append.
        /// </summary>
        public void WritePost(string _cle, string _val) {
            int v = 0;
            while (v < Post.Count)
            {
                if (Post[v].GetCle() == _cle)
                {
                    Post[v].SetVal(_val);
                    break;
                }
                v++;
            }
            if (v >= Post.Count) {
                Post.Add(new CamPost(_cle, _val));
            }
        }

        /// <summary>
        /// Sets the header code %103 from the profile category and the ContourAnalysis setting,
        /// regenerating the macro first for categories outside the seven listed. A stored 5 or 6 is
        /// never overwritten on any branch. With analysis off the code becomes 0;
        /// PLAT_LAMINE_EPAIS, CORNIERE and CORNIERE_BREVIAIRE get 3, the other four listed
        /// categories get 4, and every other category gets 2.
        /// </summary>
        public void GenereContour(bool force = false)
        {
            if (Param.ContourAnalysis)
            {
                if (Shape.Category != Profile_Category.PLAT_LAMINE_EPAIS && Shape.Category != Profile_Category.CORNIERE
                    && Shape.Category != Profile_Category.CORNIERE_BREVIAIRE && Shape.Category != Profile_Category.TUBE_RECTANGULAIRE
                    && Shape.Category != Profile_Category.PLAT_LAMINE_EPAIS_ANGLE && Shape.Category != Profile_Category.CORNIERE_LAMINEE
                    && Shape.Category != Profile_Category.PLAT_LAMINE)
                {
                    // Regeneration goes ahead only when forced or when Outline exists but is
                    // empty; a null Outline without force returns without touching %103.
                    if (!force && !(Outline != null && Outline.Count == 0))
                    {
                        return;
                    }
                    // Both contour lists are emptied before GenerateMacro runs, so regeneration
                    // starts from empty lists.
                    if ((Outline != null && Outline.Count > 0) || (Inline != null && Inline.Count > 0))
                    {
                        Outline.Clear();
                        Inline.Clear();
                    }
                    GenerateMacro();
                    // The code is read after GenerateMacro, so a 5 or 6 present at this point is
                    // kept and the method returns without writing.
                    switch (this.ReadHead("%103").ToInt32(0))
                    {
                        case 5:
                        case 6:
                            {
                                return;
                            }
                    }
                    this.WriteHead("%103", "2");
                    return;
                }
                if (this.Shape.Category == Profile_Category.PLAT_LAMINE_EPAIS || Shape.Category == Profile_Category.CORNIERE
                    || Shape.Category == Profile_Category.CORNIERE_BREVIAIRE)
                {
                    if (this.ReadHead("%103").ToInt32(0) != 5 && this.ReadHead("%103").ToInt32(0) != 6)
                    {
                        this.WriteHead("%103", "3");
                        return;
                    }
                }
                else if (this.ReadHead("%103").ToInt32(0) != 5 && this.ReadHead("%103").ToInt32(0) != 6)
                {
                    this.WriteHead("%103", "4");
                    return;
                }
            }
            else if (this.ReadHead("%103").ToInt32(0) != 5 && this.ReadHead("%103").ToInt32(0) != 6)
            {
                this.WriteHead("%103", "0");
            }
        }

        /// <summary>
        /// Shifts a section point (y, z) in place from origin org to origin dest. The nine origins
        /// form a grid: the y shift depends on the groups 1-4-7, 2-5-8 and 3-6-9, spaced H/2 apart,
        /// and the z shift on the groups 1-2-3, 4-5-6 and 7-8-9. An origin outside Org_1 to Org_9,
        /// such as NULL, matches no case and leaves both values unchanged.
        /// </summary>
        public void yz_to_ref(Niveau niv, Origine org, Origine dest, ref double y, ref double z)
        {
            double b;
            switch (org)
            {
                case Origine.Org_1:
                case Origine.Org_4:
                case Origine.Org_7:
                    {
                        switch (dest)
                        {
                            case Origine.Org_1:
                                {
                                    break;
                                }
                            case Origine.Org_2:
                            case Origine.Org_5:
                            case Origine.Org_8:
                                {
                                    y += Shape.H / 2;
                                    break;
                                }
                            case Origine.Org_3:
                            case Origine.Org_6:
                            case Origine.Org_9:
                                {
                                    y += Shape.H;
                                    break;
                                }
                        }
                        break;
                    }
                case Origine.Org_2:
                case Origine.Org_5:
                case Origine.Org_8:
                    {
                        switch (dest)
                        {
                            case Origine.Org_1:
                            case Origine.Org_4:
                            case Origine.Org_7:
                                {
                                    y -= Shape.H / 2;
                                    break;
                                }
                            case Origine.Org_3:
                            case Origine.Org_6:
                            case Origine.Org_9:
                                {
                                    y += Shape.H / 2;
                                    break;
                                }
                        }
                        break;
                    }
                case Origine.Org_3:
                case Origine.Org_6:
                case Origine.Org_9:
                    {
                        switch (dest)
                        {
                            case Origine.Org_9:
                                {
                                    break;
                                }
                            case Origine.Org_1:
                            case Origine.Org_4:
                            case Origine.Org_7:
                                {
                                    // Only this direction has an angle-profile case: for
                                    // CORNIERE_ANGLE the shift is H·sin 30° + (H/2)/cos 30°, so H
                                    // = 100 gives 50 + 57.735 = 107.735 instead of 100, while
                                    // moving the other way still adds H.
                                    if (Shape.Category != Profile_Category.CORNIERE_ANGLE)
                                    {
                                        y -= Shape.H;
                                    }
                                    else
                                    {
                                        y -= Shape.H * Math.Sin(Utility.DegreesToRadians(30)) + Shape.H / 2 / Math.Cos(Utility.DegreesToRadians(30));
                                    }
                                    break;
                                }
                            case Origine.Org_2:
                            case Origine.Org_5:
                            case Origine.Org_8:
                                {
                                    y -= Shape.H / 2;
                                    break;
                                }
                        }
                        break;
                    }
            }
            // b is the width used for the z shifts, and this is the only place niv matters: on the
            // upper or lower flange some categories take another dimension of Shape.
            b = Shape.B;

            // Profil particulière
            if (niv == Niveau.AILE_SUP)
            {
                if (Shape.Category == Profile_Category.HEA)
                {
                    b = Shape.C;
                }

                //-- Profil particulier
                if (Shape.Category == Profile_Category.IPET)
                {
                    b = Shape.B1;
                }

                if (Shape.Category == Profile_Category.U) { b = Shape.A; }
                if (Shape.Category == Profile_Category.TE) { b = Shape.C; }
            }

            if (niv == Niveau.AILE_INF)
            {
                if (Shape.Category == Profile_Category.U)
                {
                    b = Shape.A;
                }
                if (Shape.Category == Profile_Category.TU)
                {
                    // For example, B = 100, C = 20 and A = 10 give b = 100 + 2·10 = 120.
                    b = Shape.B + 2 * (Shape.C - Shape.A);
                }
            }

            // The z offsets agree with groups 4-5-6 and 7-8-9 lying b apart and 1-2-3 midway
            // between them: with b = 200, Org_4 to Org_7 adds 200 and Org_1 to Org_4 subtracts
            // 100. The early returns for a shared group come after y has already been shifted, so
            // they skip only the z step.
            switch (org)
            {
                case Origine.Org_1:
                case Origine.Org_2:
                case Origine.Org_3:
                    {
                        switch (dest)
                        {
                            case Origine.Org_1:
                            case Origine.Org_2:
                            case Origine.Org_3:
                                {
                                    return;
                                }
                            case Origine.Org_4:
                            case Origine.Org_5:
                            case Origine.Org_6:
                                {
                                    z -= b / 2;
                                    break;
                                }
                            case Origine.Org_7:
                            case Origine.Org_8:
                            case Origine.Org_9:
                                {
                                    z += b / 2;
                                    break;
                                }
                        }
                        break;
                    }
                case Origine.Org_4:
                case Origine.Org_5:
                case Origine.Org_6:
                    {
                        switch (dest)
                        {
                            case Origine.Org_4:
                            case Origine.Org_5:
                            case Origine.Org_6:
                                {
                                    return;
                                }
                            case Origine.Org_1:
                            case Origine.Org_2:
                            case Origine.Org_3:
                                {
                                    z += b / 2;
                                    break;
                                }
                            case Origine.Org_7:
                            case Origine.Org_8:
                            case Origine.Org_9:
                                {
                                    z += b;
                                    break;
                                }
                        }
                        break;
                    }
                case Origine.Org_7:
                case Origine.Org_8:
                case Origine.Org_9:
                    {
                        switch (dest)
                        {
                            case Origine.Org_7:
                            case Origine.Org_8:
                            case Origine.Org_9:
                                {
                                    return;
                                }
                            case Origine.Org_1:
                            case Origine.Org_2:
                            case Origine.Org_3:
                                {
                                    z -= b / 2;
                                    break;
                                }
                            case Origine.Org_4:
                            case Origine.Org_5:
                            case Origine.Org_6:
                                {
                                    z -= b;
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Shifts a point between origins and returns y for AME and AME_ARRIERE, z for every other
        /// level. y and z are passed by value, so the caller's variables keep their values.
        /// </summary>
        public double yz_ref(Origine org, Origine dest, double y, double z, Niveau niv)
        {
            this.yz_to_ref(niv, org, dest, ref y, ref z);
            if (niv == Niveau.AME || niv == Niveau.AME_ARRIERE)
            {
                return y;
            }
            return z;
        }

        /// <summary>
        /// Picks a corner origin per level (Org_1 for AME, Org_7 for AILE_SUP, Org_6 for AILE_INF,
        /// Org_3 for AME_ARRIERE) and shifts the point (0, 0) from it to Shape.Reference. For
        /// example, AME with Reference Org_3 moves y by +H and returns H. Any other level keeps
        /// Origine.NULL, so no shift happens and the result is 0.
        /// </summary>
        public double coin_haut(Niveau niveau)
        {
            Origine origine = Origine.NULL;
            switch (niveau)
            {
                case Niveau.AME:
                    {
                        origine = Origine.Org_1;
                        break;
                    }
                case Niveau.AILE_SUP:
                    {
                        origine = Origine.Org_7;
                        break;
                    }
                case Niveau.AILE_INF:
                    {
                        origine = Origine.Org_6;
                        break;
                    }
                case Niveau.AME_ARRIERE:
                    {
                        origine = Origine.Org_3;
                        break;
                    }
            }
            return yz_ref(origine, this.Shape.Reference, 0, 0, niveau);
        }
    }
}
