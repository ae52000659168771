/*
 * Holds three helpers of CAnalyse that read and change the shared Cam data during analysis.
 * Test_NiveauFigure walks the letter path str3[niv] and its point indices ind3[niv] in anl to
 * judge one figure at its extreme X. Test_Percage_Macro finds a level-zero hole in Cam.Hole at a
 * corner position, removes it and returns its diameter. GetChamferForG1F61_F copies the chamfer
 * values of outline entry p into a macro.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CAnalyse
    {

        /// <summary>
        /// Level 0 returns true without any check. With bDebut the search seeks the smallest X,
        /// starting from Cam.Shape.Length, and otherwise the largest, starting from 0. Character j
        /// of the path pairs with point ind[j], so ind needs at least as many entries as the path
        /// has characters.
        /// </summary>
        private bool Test_NiveauFigure(int niv, bool bDebut)
        {
            string str_chemFig = "";
            List<int> ind = null;
            int j = 0;
            bool figure_fermee = true;
            double X = ((bDebut) ? Cam.Shape.Length : 0);
            if (niv != 0)
            {
                figure_fermee = false;
                str_chemFig = str3[niv];
                ind = ind3[niv];
                for (j = 0; j < str_chemFig.Length; j++)
                {
                    if (bDebut && X > anl[ind[j]].X)
                        X = anl[ind[j]].X;
                    else if (!bDebut && X < anl[ind[j]].X)
                        X = anl[ind[j]].X;
                }
                for (j = 0; j < str_chemFig.Length; j++)
                {
                    string segment;
                    // The last segment wraps back to the first character, so the path is read as a
                    // closed loop. For example, "RLL" gives the segments "RL", "LL" and "LR".
                    if (j == str_chemFig.Length - 1)
                        segment = str_chemFig[j] + str_chemFig.Substring(0, 1);
                    else segment = str_chemFig.Substring(j, 2);
                    if (!segment.Equals("RL") && !segment.Equals("LR"))
                        continue;
                    // Only an RL or LR transition with an end within 10*M_PRECISION of the extreme
                    // X is judged. It then counts as closed when both of its ends lie within
                    // M_PRECISION of each other. A later transition can overwrite a false result,
                    // and the loop stops at the first true one.
                    if (Math.Abs(X - anl[ind[j]].X) < 10 * VMacro.M_PRECISION || Math.Abs(X - anl[ind[(j + 1) % str_chemFig.Length]].X) < 10 * VMacro.M_PRECISION)
                        figure_fermee = (Math.Abs(anl[ind[j]].X - anl[ind[(j + 1) % str_chemFig.Length]].X) < VMacro.M_PRECISION);
                    if (figure_fermee)
                        break;
                }
            }
            return figure_fermee;
        }

        /// <summary>
        /// num is compared with num1 to num4 in turn, and the first match picks the expected hole
        /// position, with a tolerance of 3*M_PRECISION. For num2 and num4, X is mirrored against
        /// Cam.Shape.Length: with a length of 100, a hole at X 10 matches an X near 90.
        /// </summary>
        private bool Test_Percage_Macro(int num, int num1, int num2, int num3, int num4, double X, double Y, ref double dia)
        {
            CamHole h0 = null;
            bool figure_fermee = false;
            int i = 0;
            for (i = 0; i < Cam.Hole.Count; i++)
            {
                h0 = Cam.Hole[i];
                if (h0.niv != 0)
                    continue;
                if (num == num1)
                {
                    figure_fermee = (Math.Abs(X - h0.X) < 3 * VMacro.M_PRECISION && Math.Abs(Y - h0.Y - Cam.Shape.H) < 3 * VMacro.M_PRECISION);
                }
                else if (num == num2)
                {
                    figure_fermee = (Math.Abs(X + h0.X - Cam.Shape.Length) < 3 * VMacro.M_PRECISION && Math.Abs(Y - h0.Y - Cam.Shape.H) < 3 * VMacro.M_PRECISION);
                }
                else if (num == num3)
                {
                    figure_fermee = (Math.Abs(X - h0.X) < 3 * VMacro.M_PRECISION && Math.Abs(Y + h0.Y) < 3 * VMacro.M_PRECISION);
                }
                else if (num == num4)
                {
                    figure_fermee = (Math.Abs(X + h0.X - Cam.Shape.Length) < 3 * VMacro.M_PRECISION && Math.Abs(Y + h0.Y) < 3 * VMacro.M_PRECISION);
                }
                if (figure_fermee)
                    break;
            }
            // After the break, i still indexes the matching hole. That hole is removed from
            // Cam.Hole and its Dia is written to dia. When no hole matches, dia is left unchanged.
            if (figure_fermee)
            {
                CamHole h1 = Cam.Hole[i];
                Cam.Hole.RemoveAt(i);
                dia = h1.Dia;
            }
            return figure_fermee;
        }

        //GET CHAMFER PROPERTIES BEFORE MACRO ADDITION
        private void GetChamferForG1F61_F(CamMacro macro, int p)
        {
            // Each chamfer type sets only some of alpha, beta, k and l, always as absolute values.
            // Fields a type does not name keep their earlier values, and unknown types change
            // nothing.
            switch (Cam.Outline[p].Chamfer)
            {
                case ContourChamfer.Type1:
                    macro.alpha = Math.Abs(Cam.Outline[p].V0);
                    break;
                case ContourChamfer.Type2:
                    macro.beta = Math.Abs(Cam.Outline[p].V1);
                    break;
                case ContourChamfer.Type3:
                    macro.alpha = Math.Abs(Cam.Outline[p].V0);
                    macro.k = Math.Abs(Cam.Outline[p].V2);
                    break;
                case ContourChamfer.Type4:
                    macro.beta = Math.Abs(Cam.Outline[p].V1);
                    macro.k = Math.Abs(Cam.Outline[p].V2);
                    break;
                case ContourChamfer.Type5:
                    macro.alpha = Math.Abs(Cam.Outline[p].V0);
                    macro.beta = Math.Abs(Cam.Outline[p].V1);
                    macro.l = Math.Abs(Cam.Outline[p].V3);
                    break;
                case ContourChamfer.Type6:
                    macro.alpha = Math.Abs(Cam.Outline[p].V0);
                    macro.beta = Math.Abs(Cam.Outline[p].V1);
                    macro.k = Math.Abs(Cam.Outline[p].V2);
                    macro.l = Math.Abs(Cam.Outline[p].V3);
                    break;
                case ContourChamfer.Type7:
                    macro.alpha = Math.Abs(Cam.Outline[p].V0);
                    macro.beta = Math.Abs(Cam.Outline[p].V1);
                    break;
                default:
                    break;
            }
        }
    }
}
