using System;

using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Définit les variables globale liés au traitement CN
    /// </summary>
    public static class VMacroVar
    {
        /// <summary>
        /// Les technologies de couppe
        /// </summary>
        public enum TECHNOLOGY_
        {
            INDEFINI = 0,       // N'est pas définit, on prendra la technologie courante
            OXYCOUPAGE = 1,     // Technologie d'oxycoupage
            PLASMA = 2,         // Technologie de plasma
            FRAISAGE = 3,       // Technologie de fraisage
            ALL = 4,
            FICTIF = 9,         // Aucune technologie de coupe: le code 9 de VMacro.Oxycoupage
            // Named by the CAnalyse.LectureIni piece of another version; VMacro.Oxycoupage and GetTechnology never give them here (PERFORATION is set only for the stozza ini).
            LASER = 10,
            AUTRE = 11,
            PERFORATION = 12
        }

        /// <summary>
        /// Modes of VMacro.oxy and VMacro.plasma: VMacro sets each to 1 when the robot analyser cuts
        /// with that process.
        /// </summary>
        public static class modeAnalyse
        {
            public const int ANALYSEUR = 1;
        }

        /// <summary>
        /// Récupère le type de technologie d'une contour par sa macro pouvant être fraisée ou non
        /// </summary>
        /// <param name="txt">Une string contenant la macro</param>
        /// <returns>retourne le type</returns>
        public static TECHNOLOGY_ GetTechnology(string txt)
        {
            TECHNOLOGY_ technology = TECHNOLOGY_.INDEFINI;

            int a = txt.IndexOf(jm.fwd(64247));

            string buff1;
            // With no marker, a fixed default text is parsed instead, so parsing never runs on an
            // empty remainder.
            if ( a == -1)
            {
                buff1 = jm.fwd(64010);
            }
            else
            {
                buff1 = txt.Substring(a);
            }

            // When the separator is missing, a is -1 and a+1 takes the text from its start.
            a = buff1.IndexOf(jm.fwd(64015));
            int b;
            string technologie;
            if ((b = buff1.IndexOf(jm.fwd(64001))) == -1)
            {
                technologie = buff1.Substring(a + 1);
            }
            else
            {
                // If the terminator comes before the separator, b-a is negative and Substring
                // throws.
                technologie = buff1.Substring(a + 1, b - a);
            }

            technologie = technologie.Trim();
            // String.Compare(string,string) is case-sensitive and culture-aware, so only an exact
            // keyword after Trim matches.
            if (String.Compare(technologie, jm.fwd(64003)) == 0)
            {
                technology = TECHNOLOGY_.FRAISAGE;
            }

            if (String.Compare(technologie, jm.fwd(64005)) == 0)
            {
                technology = TECHNOLOGY_.OXYCOUPAGE;
            }

            if (String.Compare(technologie, jm.fwd(64007)) == 0)
            {
                technology = TECHNOLOGY_.PLASMA;
            }

            if (String.Compare(technologie, jm.fwd(64025)) == 0)
            {
                technology = TECHNOLOGY_.INDEFINI;
            }

            if (String.Compare(technologie, jm.fwd(64028)) == 0)
            {
                technology = TECHNOLOGY_.ALL;
            }
            return technology;
        }

    }
}
