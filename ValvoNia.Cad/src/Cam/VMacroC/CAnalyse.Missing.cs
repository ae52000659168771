using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Members of CAnalyse that Analyse_macro and FindAngleCut call but whose bodies did not come
    /// with the commit: the checks and dimensions of the three-face figures, of the figure table
    /// and of the notches (their pattern data is missing too, see CAnalyseVar), and the angle-cut
    /// search of one beam end. Each one throws NotSupportedException when reached.
    /// </summary>
    partial class CAnalyse
    {
        /// <summary>Checks a three-face figure of table tab3 at position p.</summary>
        private bool verif_figure3(int fig, Niveau niv, int num, int p)
        {
            throw new NotSupportedException("CAnalyse.verif_figure3: its body did not come with the commit");
        }

        /// <summary>Fills the dimensions of a matched three-face figure.</summary>
        private void cotes_figure3(int fig, int num, int p)
        {
            throw new NotSupportedException("CAnalyse.cotes_figure3: its body did not come with the commit");
        }

        /// <summary>Checks a figure of table tab at position p on level niv.</summary>
        private bool verif_figure(Niveau niv, int num, int p)
        {
            throw new NotSupportedException("CAnalyse.verif_figure: its body did not come with the commit");
        }

        /// <summary>Turns a matched figure of table tab into a macro.</summary>
        private void cotes_figure(int niv, int num, int p)
        {
            throw new NotSupportedException("CAnalyse.cotes_figure: its body did not come with the commit");
        }

        /// <summary>Generates the notch whose three faces matched.</summary>
        private void genere_notch(int fig, bool cool)
        {
            throw new NotSupportedException("CAnalyse.genere_notch: its body did not come with the commit");
        }

        /// <summary>Looks for an angle cut at one end of the beam from its web contour.</summary>
        private void FindAngleCutBySection(List<CamContour> outEnd, bool endProfil)
        {
            throw new NotSupportedException("CAnalyse.FindAngleCutBySection: its body did not come with the commit");
        }
    }
}
