/*
 * Reads analysed points through the ind position list, validates and normalises milling macros,
 * mirrors a shape code string, and decides whether a macro code is known by looking it up in one
 * of several ini files. GetAnlDist, GetAnlAngle and GetAnlData all fetch points through
 * GetAnlPoint, so they see whatever order ind holds; inverse_str reverses that order to match the
 * string it mirrors. Test_MacroIni derives a type and a numeric code from the macro name, picks
 * the ini file and technology from VMacro settings, and calls LectureIni. It reads and writes the
 * shared fields cat, m_bPercage, the findMilling and findOxyPlasma flags, and the shape category.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Generic;
using System.Text;
using ValvoNia.Cad.Cam;
using devDept.Eyeshot;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Macro;
using System.Windows.Forms;
using devDept.Geometry;
using System.Reflection.Emit;
using Newtonsoft.Json.Linq;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CAnalyse
    {

        /// <summary>
        /// Positions are first mapped through ind, so position 0 is whichever point ind[0] names; a
        /// position outside ind makes the List indexer throw.
        /// </summary>
        private def_anl1 GetAnlPoint(int pos)
        {
            return anl[ind[pos]];
        }

        private double GetAnlDist(int pos1, int pos2)
        {
            def_anl1 t1 = GetAnlPoint(pos1);
            def_anl1 t2 = GetAnlPoint(pos2);
            // Rounded to two decimals, so distances that differ by less than 0.005 compare equal.
            return Math.Round(
              CMacro.CadDist(t1.X, t1.Y, t2.X, t2.Y), 2);
        }

        private double GetAnlAngle(int pos1, int pos2)
        {
            def_anl1 tp1 = GetAnlPoint(pos1);
            def_anl1 tp2 = GetAnlPoint(pos2);
            // Atan2 gets absolute differences with the X difference first, so the result is the
            // angle from the Y axis, always between 0 and 90 degrees; for example dx = 1, dy = 1
            // gives 45, dx = 0, dy = 5 gives 0, and two equal points give 0.
            return Math.Round(Math.Atan2(Math.Abs(tp1.X - tp2.X), Math.Abs(tp1.Y - tp2.Y)) * 180 / Math.PI, 2);
        }

        private double GetAnlAngle(double x, double y, int pos)
        {
            def_anl1 tp1 = GetAnlPoint(pos);
            // Same measure as the two-position overload, but from a free (x, y) point to a stored
            // point.
            return Math.Round(Math.Atan2(Math.Abs(x - tp1.X), Math.Abs(y - tp1.Y)) * 180 / Math.PI, 2);
        }

        private double GetAnlData(int pos, short TData)
        {
            def_anl1 tp = GetAnlPoint(pos);
            // Codes 0 to 2 select the coordinates and radius and 10 to 13 select V0 to V3; any
            // other code falls through to 0, which cannot be told apart from a real zero value.
            switch (TData)
            {
                case 0: return tp.X;
                case 1: return tp.Y;
                case 2: return tp.Radius;
                case 10: return tp.V0;
                case 11: return tp.V1;
                case 12: return tp.V2;
                case 13: return tp.V3;
            }
            return 0;
        }


        bool analyse_milling(CamMacro macro)
        {
            bool ret = true;
            // In this first group, d and b must agree within M_PRECISION; when they do, alpha, c
            // and e are cleared, otherwise the macro is rejected.
            if (macro.nom == "AAASHP1" || macro.nom == "AAASHP2"
               || macro.nom == "AAASHP3" || macro.nom == "AAASHP4" )
            {
                if (System.Math.Abs(macro.d - macro.b) > VMacro.M_PRECISION)
                    ret = false;
                else
                    macro.alpha = macro.c = macro.e = 0;
            }
            else if (macro.nom == "AAAEPA1" || macro.nom == "AAAEPA2" ||
                     macro.nom == "AAAEEA1" || macro.nom == "AAAEEA2")
            {
                // Same check on d and b, but alpha is kept and only c and e are cleared.
                if (System.Math.Abs(macro.d - macro.b) > VMacro.M_PRECISION)
                    ret = false;
                else
                    macro.c = macro.e = 0;
            }
            else if (macro.nom == "AAASCO" || macro.nom == "AAASCP201"
                  || macro.nom == "AAAEPA201" || macro.nom == "AAAEEA203"
                  || macro.nom == "AAAETA201" || macro.nom == "AAAETA202"
                  || macro.nom == "AAAETA203" || macro.nom == "AAASTHA")
            {
                // Handled exactly like the previous group.
                if (System.Math.Abs(macro.d - macro.b) > VMacro.M_PRECISION)
                    ret = false;
                else
                    macro.c = macro.e = 0;
            }
            else if (macro.nom == "AAASTHAS" || macro.nom == "AAATH1" || macro.nom == "AAATH2"
                  || macro.nom == "AAATH3" || macro.nom == "AAAEEA201"
                  || macro.nom == "VIS_BT_OT" || macro.nom == "AAAEPA1A" ||
                macro.nom == "AAAEPA1B")
            {
                // This group is never rejected; only beta and alpha are zeroed.
                macro.beta = macro.alpha = 0;
            }
            else if (macro.nom == "RZF")
            {
                // RZF is rejected only when g is 1, and any name in no list is accepted unchanged.
                if (macro.g == 1)
                    ret = false;
            }
            return ret;
        }

        string inverse_str(string str, bool setInd = true)
        {
            // ni collects the old ind entries in reverse order so that ind can be swapped for it
            // once the loop ends.
            List<int> ni = new List<int> { };
            string ret = "";
            char chr;
            // Walking from the end reverses the string while each letter is swapped with its
            // partner, so "AE" becomes "HB"; C, D, K, L, S, T, c and d map to themselves.
            for (int i = str.Length - 1; i >= 0; i--)
            {
                switch (str[i])
                {
                    case 'A':
                        chr = 'B';
                        break;
                    case 'B':
                        chr = 'A';
                        break;
                    case 'C':
                        chr = 'C';
                        break;
                    case 'D':
                        chr = 'D';
                        break;
                    case 'E':
                        chr = 'H';
                        break;
                    case 'F':
                        chr = 'G';
                        break;
                    case 'G':
                        chr = 'F';
                        break;
                    case 'H':
                        chr = 'E';
                        break;
                    case 'I':
                        chr = 'J';
                        break;
                    case 'J':
                        chr = 'I';
                        break;
                    case 'K':
                        chr = 'K';
                        break;
                    case 'L':
                        chr = 'L';
                        break;
                    case 'M':
                        chr = 'P';
                        break;
                    case 'N':
                        chr = 'O';
                        break;
                    case 'O':
                        chr = 'N';
                        break;
                    case 'P':
                        chr = 'M';
                        break;
                    case 'Q':
                        chr = 'R';
                        break;
                    case 'R':
                        chr = 'Q';
                        break;
                    case 'S':
                        chr = 'S';
                        break;
                    case 'T':
                        chr = 'T';
                        break;
                    case 'U':
                        chr = 'X';
                        break;
                    case 'V':
                        chr = 'W';
                        break;
                    case 'W':
                        chr = 'V';
                        break;
                    case 'X':
                        chr = 'U';
                        break;
                    case 'a':
                        chr = 'b';
                        break;
                    case 'b':
                        chr = 'a';
                        break;
                    case 'c':
                        chr = 'c';
                        break;
                    case 'd':
                        chr = 'd';
                        break;
                    case 'e':
                        chr = 'h';
                        break;
                    case 'f':
                        chr = 'g';
                        break;
                    case 'g':
                        chr = 'f';
                        break;
                    case 'h':
                        chr = 'e';
                        break;
                    default:
                        // Any character outside the table, including lowercase letters after h and
                        // digits, becomes '?'.
                        chr = '?';
                        break;
                }

                ret += chr.ToString();

                if (setInd)
                    ni.Add(ind[i]);
            }
            if (setInd)
                ind = ni;
            return ret;
        }

        bool Test_MacroIni(string sMacro, bool bNotch, bool autoValidateCuttingMacros = true)
        {
            bool ret;
            string sfile;

            int itype = 0;
            string sdep = string.Empty;
            CDefMacro def;
            int lDep;
            string sCat;
            VMacroVar.TECHNOLOGY_ tprec;

            // Reset on every call, so only the coping fallback further down can leave it true.
            m_bPercage = false;

            sfile = VMacro.robot_ini;

            ret = false;

            // XXX and RRR codes are accepted without any ini lookup, and the early return also
            // skips setting macro.type.
            if (sMacro.Left(3) == "XXX")
                return true;

            if (sMacro.Left(3) == "RRR")
                return true;

            if (cat == "AAA")
            {
                // In category AAA, a code starting "CCC" has its third character replaced, so
                // "CCC" becomes "CCA" before any lookup.
                if (sMacro.Left(3) == "CCC")
                {
                    StringBuilder sb = new StringBuilder(sMacro);
                    sb[2] = 'A';
                    sMacro = sb.ToString();
                }
            }

            def = new CDefMacro();
            if (bNotch)
            {
                // analyse inchangtee
                itype = 5;
                // For "AC" codes containing "A-" or "B-", sdep is the last two characters followed
                // by the first two; other AC codes are used whole.
                if (sMacro.Left(2) == "AC")
                {
                    if (sMacro.IndexOf("A-") > -1)
                        sdep = sMacro.Right(2) + sMacro.Left(2);
                    else if (sMacro.IndexOf("B-") > -1)
                        sdep = sMacro.Right(2) + sMacro.Left(2);
                    else
                        sdep = sMacro;
                }
                else
                {
                    // sdep is the last two characters followed by the text between the first
                    // character and the "A-" or "B-" marker, so "R5A-02" gives "025", which parses
                    // as 25.
                    if (sMacro.IndexOf("A-") > -1)
                        sdep = sMacro.Right(2) + sMacro.Substring(1, sMacro.IndexOf("A-") - 1);
                    else if (sMacro.IndexOf("B-") > -1)
                        sdep = sMacro.Right(2) + sMacro.Substring(1, sMacro.IndexOf("B-") - 1);
                    else
                        sdep = sMacro.Right(sMacro.Length - 1);
                }
            }
            else
            {
                // analyse etoile-trou
                if (sMacro.IndexOf("ZZZ01-") == 0)
                {
                    itype = 1;
                    // "ZZZ01-" codes keep everything from the fifth character on, and "ZZZ00-"
                    // codes below keep only their last two characters.
                    sdep = sMacro.Substring(4, sMacro.Length - 4);
                }
                else if (sMacro.IndexOf("ZZZ00-") == 0)
                {
                    itype = 2;
                    sdep = sMacro.Right(2);
                }
                else if (sMacro.IndexOf("ZZ01-") == 0)
                {
                    itype = 3;
                    sdep = sMacro.Substring(4, sMacro.Length - 4);
                }
                else if (sMacro.IndexOf("ZZ00-") == 0)
                {
                    itype = 4;
                    sdep = sMacro.Right(2);
                }
            }
            // A code that is not a whole number leaves lDep at -1, which takes the general
            // macro_analysis path below.
            if (int.TryParse(sdep, out lDep) == false)
                lDep = -1;

            // The file defaults to robot_ini; a notch overrides any lDep test, and lDep of 500 or
            // more is tested before the milling-only mode.
            if (bNotch)
                sfile = VMacro.stozza_ini;
            else if (lDep >= 500)
                sfile = VMacro.macro_sp_ini;
            else if (VMacro.Oxycoupage == 3)
                sfile = VMacro.mill_ini;

            // Type 1 codes "200" and "300" skip the ini lookup when auto-validation is on:
            // cut_analysis alone accepts or rejects them.
            if (itype == 1 && autoValidateCuttingMacros && (sdep.Equals("200") || sdep.Equals("300")))
            {
                if (VMacro.cut_analysis == 0)
                    return false;
                else
                    ret = true;
            }
            else if (VMacro.Oxycoupage != 9 && itype > 0 || itype == 5)
            {
                ret = false;
                // Each code range has its own enable setting: 502 and 504 use macro_haunch, 512 to
                // 515 use macro_mcut, and all other codes use macro_analysis; a zero setting
                // rejects the code.
                if (lDep == 502 || lDep == 504)
                {
                    if (VMacro.macro_haunch == 0)
                        return false;
                }
                else if (lDep == 512 || lDep == 513 || lDep == 514 || lDep == 515)
                {
                    if (VMacro.macro_mcut == 0)
                        return false;
                }
                else
                {
                    if (VMacro.macro_analysis == 0)
                        return false;
                }

                if (VMacro.Oxycoupage == 4) // mixte
                {
                    if (lDep >= 500)
                    {
                        sCat = cat;
                        // cat is switched to AAA only while codes 502 and 504 are looked up; it is
                        // restored only when the lookup fails, so a match leaves cat as AAA.
                        if (lDep == 502 || lDep == 504)
                            cat = "AAA"; // pour les soudures que l'on recherche des sous macro "indef"
                        // Codes of 500 or more try the undefined technology first and fall back to
                        // milling, both in macro_sp_ini.
                        ret = LectureIni(sMacro, itype, sdep, def, VMacro.macro_sp_ini, VMacroVar.TECHNOLOGY_.INDEFINI);
                        if (ret == false)
                            ret = LectureIni(sMacro, itype, sdep, def, VMacro.macro_sp_ini, VMacroVar.TECHNOLOGY_.FRAISAGE);
                        if (lDep == 502 || lDep == 504)
                        {
                            if (ret)
                                this.Cam.Shape.Category = Profile_Category.AC;
                            else
                                cat = sCat;
                        }

                    }
                    else
                    {
                        // The three clauses reduce to one test on the side being analysed: type 3
                        // codes use the Int flags and all other types use the Ext flags, so the
                        // robot file is read only while milling has not matched on that side.
                        if (findMillingExt == false && findMillingInt == false || (itype == 3 && findMillingInt == false) || (itype != 3 && findMillingExt == false))
                        {
                            tprec = VMacroVar.TECHNOLOGY_.INDEFINI;

                            // If only one of oxy and plasma is in analyser mode, the other
                            // technology is searched; with both or neither in analyser mode the
                            // lookup stays undefined.
                            if (VMacro.oxy == VMacroVar.modeAnalyse.ANALYSEUR
                            && VMacro.plasma == VMacroVar.modeAnalyse.ANALYSEUR)
                                tprec = VMacroVar.TECHNOLOGY_.INDEFINI;
                            else if (VMacro.oxy != VMacroVar.modeAnalyse.ANALYSEUR
                            && VMacro.plasma == VMacroVar.modeAnalyse.ANALYSEUR)
                                tprec = VMacroVar.TECHNOLOGY_.PLASMA;
                            else if (VMacro.oxy == VMacroVar.modeAnalyse.ANALYSEUR
                                && VMacro.plasma != VMacroVar.modeAnalyse.ANALYSEUR)
                                tprec = VMacroVar.TECHNOLOGY_.OXYCOUPAGE;

                            ret = LectureIni(sMacro, itype, sdep, def, VMacro.robot_ini, tprec);
                            if (ret)
                            {
                                if (itype == 3)
                                    findOxyPlasmaInt = true;
                                else
                                    findOxyPlasmaExt = true;
                            }
                        }

                        if ((findOxyPlasmaExt == false && findOxyPlasmaInt == false) || (itype == 3 && findOxyPlasmaInt == false) || (itype != 3 && findOxyPlasmaExt == false))
                        {
                            // When both lookups run, the mill result overwrites the robot result;
                            // when the flags skip both, ret stays false.
                            ret = LectureIni(sMacro, itype, sdep, def, VMacro.mill_ini, VMacroVar.TECHNOLOGY_.FRAISAGE);
                            if (ret)
                            {
                                if (itype == 3)
                                    findMillingInt = true;
                                else
                                    findMillingExt = true;
                            }
                        }
                    }
                }
                else // oxycoupage ou fraisage
                {
                    sCat = cat;
                    if (lDep == 502 || lDep == 504)
                        cat = "AAA"; // pour les soudures que l'on recherche des sous macro "indef"

                    // Milling-only mode restricts the lookup to milling; any other mode searches
                    // the chosen file with an undefined technology.
                    if (VMacro.Oxycoupage == 3) // on recherche uniqement fraisage
                        ret = LectureIni(sMacro, itype, sdep, def, sfile, VMacroVar.TECHNOLOGY_.FRAISAGE);
                    else
                        ret = LectureIni(sMacro, itype, sdep, def, sfile, VMacroVar.TECHNOLOGY_.INDEFINI);

                    if (lDep == 502 || lDep == 504)
                    {
                        if (ret)
                            this.Cam.Shape.Category = Profile_Category.AC;
                        else
                            cat = sCat;
                    }
                }
            }
            else if (VMacro.Oxycoupage == 9 && lDep >= 500) // elec
            {
                if (lDep == 502 || lDep == 504)
                {
                    if (VMacro.macro_haunch == 0)
                        return false;
                }
                else if (lDep == 512 || lDep == 513 || lDep == 514 || lDep == 515)
                {
                    if (VMacro.macro_mcut == 0)
                        return false;
                }

                sCat = cat;
                if (lDep == 502 || lDep == 504)
                    cat = "AAA"; // pour les soudures que l'on recherche des sous macro "indef"
                ret = LectureIni(sMacro, itype, sdep, def, VMacro.macro_sp_ini, VMacroVar.TECHNOLOGY_.ALL);
                if (lDep == 502 || lDep == 504)
                {
                    if (ret)
                        this.Cam.Shape.Category = Profile_Category.AC;
                    else
                        cat = sCat;
                }
            }
            // Coping is a last fallback: a non-notch code starting "RC" and ending "98" or "99" is
            // accepted and flags m_bPercage.
            if (ret == false && VMacro.macro_coping > 0)
            {
                if (sMacro.Left(2) == "RC")
                {
                    if (bNotch == false)
                    {
                        if (sMacro.Right(2) == "99")
                        {
                            ret = true;
                            m_bPercage = true;
                        }
                        else if (sMacro.Right(2) == "98")
                        {
                            ret = true;
                            m_bPercage = true;
                        }
                    }
                }
            }

            // macro here is a field rather than a parameter, and its type is set from def even
            // when the lookup failed; def holds whatever LectureIni left in it, or stays fresh if
            // no lookup ran.
            if (macro != null)
                macro.type = (MacroType)def.type;

            return ret;
        }
    }
}
