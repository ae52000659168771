/*
 * Decides whether a macro is defined in a technology INI text and accepted for the current cutting
 * process. It also keeps the list of macros to run free of near-duplicates, and tests whether two
 * consecutive analysed points cut straight across a flange at the start or end of the bar.
 * LectureIni parses the INI text it is given on every call, reads the section built from the class
 * field cat, and sets the type of the element passed in as a side effect. TestStraightFlanges
 * reads the class fields anl, ind and cat and the width B and Length of the shape in Cam.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CAnalyse
    {
        /// <summary>
        /// Retourne true si l'élément existe dans le fichier ini
        /// </summary>
        private bool LectureIni(String sMacro, Int32 groupe, String sNum, CDefMacro elt, String iniFile, VMacroVar.TECHNOLOGY_ techno)
        {
            // The section name is "MACRO_I_" followed by cat, so cat "ext" gives MACRO_I_ext; the
            // early return also covers every groupe above 5 and an empty INI text for the chosen
            // groupe.
            String key, technique, tech;
            IniFile I;
            Boolean ret = false;

            // determination de la technologie
            if ((groupe < 5 && !String.IsNullOrEmpty(iniFile)) || (groupe == 5 && !String.IsNullOrEmpty(VMacro.stozza_ini)))
                technique = String.Format("{0}I_{1}", "MACRO_", cat);
            else
                return false;

            // détermination de la clé dans le bon ini
            key = String.Format("{0}", sMacro);
            // The INI is parsed afresh from a string each time: groupe below 5 reads the iniFile
            // text, groupe 5 reads VMacro.stozza_ini.
            if (groupe < 5)
                using (StringReader R = new StringReader(iniFile))
                {
                    I = new IniFile();
                    I.Open(R, TrimValueStyle.NONE);
                }
            else
                using (StringReader R = new StringReader(VMacro.stozza_ini))
                {
                    I = new IniFile();
                    I.Open(R, TrimValueStyle.NONE);
                }

            // For groupe 5 the key is read only for cat "int" with a nonzero VMacro.notch_angle or
            // cat "ext" with a nonzero VMacro.notch_flat; otherwise tech stays empty and the
            // element counts as absent.
            tech = string.Empty;
            if (groupe == 5 && (cat == "int" && VMacro.notch_angle != 0 || cat == "ext" && VMacro.notch_flat != 0))
                tech = I.GetString(technique, key, "");
            else if (groupe != 5)
                tech = I.GetString(technique, key, "");

            if (tech == "")
            {
                // A groupe 3 macro whose name starts with IMP gets a second lookup under an
                // IMPCOO_ key built from sMacro.Left(4) and sMacro.Right(2); a hit returns true at
                // once, without setting elt.type or applying the process checks below.
                if (sMacro.Left(3) == "IMP" && groupe == 3)
                {
                    key = String.Format("IMPCOO_{0}{1}", sMacro.Left(4), sMacro.Right(2));
                    tech = I.GetString(technique, key, "");
                    if (tech.Equals(""))
                        ret = false;
                    else
                        ret = true; // astuce pour les coup special
                    return ret;
                }
                else
                    // L'element est absent du fichier
                    return false;
            }

            // The type depends on which INI text was passed, compared by string value: the milling
            // text gives FRAISAGE, the stozza text gives PERFORATION, and any other text maps the
            // value read through VMacroVar.GetTechnology.
            if (iniFile == VMacro.mill_ini) elt.type = (int)VMacroVar.TECHNOLOGY_.FRAISAGE;
            else
                if (iniFile == VMacro.stozza_ini) elt.type = (int)VMacroVar.TECHNOLOGY_.PERFORATION;
                else
                    elt.type = (int)VMacroVar.GetTechnology(tech);

            // tests complémentaires
            if (!int.TryParse(sNum, out int num)) num = -1;

            // Accepted outright when VMacro.Oxycoupage is 0 or FICTIF, or when the element is
            // AUTRE or FICTIF and not (num below 500 outside groupe 5), since && binds tighter
            // than ||. A non-numeric sNum becomes -1 and so counts as below 500: an AUTRE element
            // with sNum "x" in groupe 3 is not accepted here and falls to the test below.
            if (VMacro.Oxycoupage == 0 || VMacro.Oxycoupage == (int)VMacroVar.TECHNOLOGY_.FICTIF ||
                (elt.type == (int)VMacroVar.TECHNOLOGY_.AUTRE || elt.type == (int)VMacroVar.TECHNOLOGY_.FICTIF) && !(num < 500 && groupe != 5))
                ret = true;
            else
            {
                // For a LASER, PLASMA or OXYCOUPAGE process the element must match that process or
                // be AUTRE; any other process value leaves ret false.
                if (VMacro.Oxycoupage == (int)VMacroVar.TECHNOLOGY_.LASER || VMacro.Oxycoupage == (int)VMacroVar.TECHNOLOGY_.PLASMA || VMacro.Oxycoupage == (int)VMacroVar.TECHNOLOGY_.OXYCOUPAGE)
                    if (elt.type == VMacro.Oxycoupage || elt.type == (int)VMacroVar.TECHNOLOGY_.AUTRE)
                        ret = true;
            }

            return ret;
        }


        /// <summary>
        /// Rajoute la macro à la liste des macros à éxecuter
        /// </summary>
        private void AddMacro(CCam Cam, CamMacro macro)
        {
            // The macro is appended only when no entry already in Cam.Macro has the same nom and
            // all twenty-two numeric fields each within VMacro.M_PRECISION. With a precision of
            // 0.001, a macro whose dia differs by 0.0005 from an existing one is dropped as a
            // duplicate.
            Boolean flag = false;
            // recherche d'une eventuelle correspondance
            for (int i = 0; i < Cam.Macro.Count; i++)
                if (Cam.Macro[i].nom == macro.nom && System.Math.Abs(Cam.Macro[i].a - macro.a) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].r - macro.r) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].i - macro.i) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].beta - macro.beta) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].l - macro.l) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].m - macro.m) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].dia - macro.dia) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].o - macro.o) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].alpha - macro.alpha) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].s - macro.s) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].f - macro.f) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].n - macro.n) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].j - macro.j) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].k - macro.k) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].c - macro.c) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].q - macro.q) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].e - macro.e) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].b - macro.b) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].g - macro.g) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].p - macro.p) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].d - macro.d) < VMacro.M_PRECISION && System.Math.Abs(Cam.Macro[i].h - macro.h) < VMacro.M_PRECISION)
                {
                    flag = true;
                    break;
                }

            if (!flag)
                Cam.Macro.Add(macro);
        }

        /// <summary>
        /// Returns true when anl[ind[p]] and anl[ind[p + 1]] share the same X within
        /// VMacro.M_PRECISION and lie at the Y edges expected for the flange level, cat and start
        /// or end of the bar; ind must hold an entry at p + 1.
        /// </summary>
        private bool TestStraightFlanges(Niveau niv, int p, bool begining, double xOffset = 0)
        {
            bool ret = false;
            if (niv == Niveau.AILE_SUP && begining)
            {
                // For ext both |Y| must equal B/2: with B = 100, the points (20, 50) and (20, -50)
                // pass.
                if (cat == "ext")
                    ret = Math.Abs(Math.Abs(anl[ind[p]].Y) - this.Cam.Shape.B / 2.0) < VMacro.M_PRECISION && Math.Abs(Math.Abs(anl[ind[p + 1]].Y) - this.Cam.Shape.B / 2.0) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                // At the start int_autre wants the first point at Y = B and the second at a Y
                // below the precision, which any negative Y also satisfies.
                if (cat == "int_autre")
                    ret = Math.Abs(anl[ind[p]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && anl[ind[p + 1]].Y < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                if (cat == "extM")
                    ret = Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                if (cat == "int")
                    ret = Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - anl[ind[p]].X) < VMacro.M_PRECISION;
                // A nonzero xOffset also pins the X of the cut: at the start X must equal xOffset,
                // so the example above passes with xOffset 20 and fails with 30.
                if (Math.Abs(xOffset) > 0)
                {
                    if (ret)
                        ret = Math.Abs(anl[ind[p]].X - xOffset) < VMacro.M_PRECISION;
                }
            }
            else
            {
                if (niv == Niveau.AILE_INF && begining)
                {
                    // This generic test applies to any cat without its own case below; it passes
                    // whenever each |Y| is at least B/2 minus the precision.
                    ret = Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && this.Cam.Shape.B / 2.0 - Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && this.Cam.Shape.B / 2.0 - Math.Abs(anl[ind[p + 1]].Y) < VMacro.M_PRECISION;
                    if (cat == "int_autre")
                        ret = Math.Abs(anl[ind[p]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                    // extM only needs the two Y values to be B apart, in either order.
                    if (cat == "extM")
                        ret = Math.Abs(this.Cam.Shape.B - Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y)) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                    if (cat == "int")
                        if (cat == "int") ret = Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < VMacro.M_PRECISION;
                    if (Math.Abs(xOffset) > 0)
                    {
                        if (ret)
                            ret = Math.Abs(anl[ind[p]].X - xOffset) < VMacro.M_PRECISION;
                    }
                }
                else
                {
                    // At the end of the bar ext wants the first point at Y = -B/2 and the second
                    // at +B/2, in that order.
                    if (niv == Niveau.AILE_SUP && begining == false)
                    {
                        if (cat == "ext")
                            ret = Math.Abs(this.Cam.Shape.B / 2.0 + anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(this.Cam.Shape.B / 2.0 - anl[ind[p + 1]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                        if (cat == "int_autre")
                            ret = Math.Abs(anl[ind[p + 1]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && anl[ind[p]].Y < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                        if (cat == "extM")
                            ret = Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                        if (cat == "int")
                            ret = Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - anl[ind[p]].X) < VMacro.M_PRECISION;
                        // At the end a nonzero xOffset is measured back from Shape.Length: with
                        // Length 1000 and xOffset 20 the cut must sit at X = 980.
                        if (Math.Abs(xOffset) > 0)
                        {
                            if (ret)
                                ret = Math.Abs(anl[ind[p]].X - (this.Cam.Shape.Length - xOffset)) < VMacro.M_PRECISION;
                        }
                    }
                    else
                    {
                        if (niv == Niveau.AILE_INF && begining == false)
                        {
                            // The generic end test needs the first point at -B/2 and the second at
                            // +B/2, unless cat has its own case below.
                            ret = Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && Math.Abs(this.Cam.Shape.B / 2.0 + anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(this.Cam.Shape.B / 2.0 - anl[ind[p + 1]].Y) < VMacro.M_PRECISION;
                            if (cat == "int_autre")
                                ret = Math.Abs(anl[ind[p + 1]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                            if (cat == "extM")
                                ret = Math.Abs(this.Cam.Shape.B - Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y)) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION;
                            if (cat == "int")
                                ret = Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - this.Cam.Shape.B) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < VMacro.M_PRECISION;
                            if (Math.Abs(xOffset) > 0)
                            {
                                if (ret)
                                    ret = Math.Abs(anl[ind[p]].X - (this.Cam.Shape.Length - xOffset)) < VMacro.M_PRECISION;
                            }
                        }
                    }
                }
            }
            // ret stays false when niv is neither AILE_SUP nor AILE_INF, or for an AILE_SUP cat
            // with no case.
            return ret;
        }


    }
}
